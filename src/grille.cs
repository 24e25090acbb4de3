using System;
using UnityEngine;

/// <summary>
/// Owns the board state: status marks walls, obstacles and the fox, statusEau counts water drops
/// per cell, statusFeu marks fires; all arrays are indexed [x, y] with tailleGrille on each side.
/// </summary>
public class grille : MonoBehaviour {
	public static bool inGame = false;

	//prefabs des différent éléments
	public GameObject cube;
	public GameObject feu;

	//tailleGrille contient la dimension de la grille
	public int tailleGrille;
	private int nbObs;		

	//les variables static(donc communes à toutes les instances de la classe) stop, stopGain et stopPerte permettent à toutes les
	//instances de userInterface de savoir si une partie a été gagnée ou perdue et l'interfcae l'affiche en conséquence
	public static bool stop, stopGain, stopPerte;

	//gameObjets Parents qui vont contenir les différents éléments mis en scène
	private GameObject contour, obstacles, feux;
	//pour rendre ces objets accessibles à d'autres classes, ils sont précédés du mot-clé public, mais la balise [HideInInspector]
	//masque ces objets dans la fenêtre d'inspection d'Unity
	[HideInInspector]
	public GameObject eaux, passages;

	//Cubes contients les objets de la grille et toutes les autres tableaux contienent les caractéristiques des objets de la grille
	private GameObject[,] placementGrille;
	public GameObject[,] placementEau, placementFeu;
	public bool[,] status;
	public int[,] statusEau;
	public bool[,] statusFeu;

	//compteur d'images depuis l'apparition du dernier feu
	private int time;

	//on crée le tableau placementGrille, et on met tous les status à false puis on crée tous les parents
	void Start () {
		//on définit les dimensions de nos tableaux
		placementGrille = new GameObject[tailleGrille,tailleGrille];
		placementEau = new GameObject[tailleGrille,tailleGrille];
		placementFeu = new GameObject[tailleGrille,tailleGrille];
		status = new bool[tailleGrille,tailleGrille];
		statusEau = new int[tailleGrille,tailleGrille];
		statusFeu = new bool[tailleGrille,tailleGrille];

		//on initialise nos gameObjets parents
		contour = new GameObject("Contour");
		obstacles = new GameObject("Obstacles");
		eaux = new GameObject("Eaux");
		feux = new GameObject("Feux");
		passages = new GameObject("Passages");

		//on parcourt toutes les cases des tableaux pour les initialiser
		for (int i=0; i<tailleGrille; i++)
		{
			for (int j=0; j<tailleGrille; j++)
			{
				status[i,j] = false;
				statusEau[i,j] = 0;
				statusFeu[i,j] = false;
			}
		}

		//on définit les contenus des gameObjets parents
		contour.transform.SetParent(transform);
		obstacles.transform.SetParent(transform);
		eaux.transform.SetParent(transform);
		feux.transform.SetParent(transform);


		// Reserving the two inner corners before placing obstacles keeps them free of obstacles,
		// since the obstacle test reads status; the fox starts on the far corner.
		status [1, 1] = true;
		status[tailleGrille-2,tailleGrille-2] = true;
		// Caps obstacles at a quarter of (tailleGrille-1) squared, e.g. tailleGrille 10 gives 81/4
		// = 20.
		nbObs = (int)Math.Pow(tailleGrille-1, 2)/4;		//nbObs va vérifier qu'on ne créé pas trop d'obstacles

		//on parcourt le tableau placementGrille et dès qu'on passe sur une case du contour
		//on met le status de la case sur true et on créé un cube à cet endroit précis en le mettant
		//dans l'objet parent contour
		int k = 0;	//compteur d'obstacles créés
		for (int i=0; i<tailleGrille; i++)
		{
			for (int j=0; j<tailleGrille; j++)
			{
				// The border is always filled, so every inner cell has in-range neighbours and the
				// movement checks at x±1, y±1 never leave the array.
				if(i == 0 || i == tailleGrille-1 || j == 0 || j == tailleGrille-1)
				{
					placementGrille [i,j] = Instantiate (cube, new Vector3 (0.5f + j, 0, 0.5f + i), cube.transform.rotation) as GameObject;
			 		placementGrille[i,j].transform.SetParent(contour.transform);
			 		placementGrille[i,j].name = "contour_" + i + "-" + j;
				 	status [i,j] = true;
				}
				//de temps en temps on crée un obstacle à l'endroit actuel du tableau à condition qu'il ne se trouve pas
				//sur une case où il y a déjà le renard ou sur une case adjacente
				else if(k < nbObs && !status [i-1,j-1] && !status [i-1,j] && !status [i,j-1] && !status [i,j] && UnityEngine.Random.value < 0.3f)
				{
					// Obstacles are placed at (i, j) while border cubes use (j, i); the border is
					// symmetric so both match status[i, j].
					placementGrille [i,j] = Instantiate (cube, new Vector3 (0.5f + i, 0, 0.5f + j), cube.transform.rotation) as GameObject;
					placementGrille[i,j].transform.SetParent(obstacles.transform);
					placementGrille[i,j].name = "obstacle_" + i + "-" + j;
					status [i,j] = true;
					k++;
			 	}
			}
		}
	}
	
	//pendant la partie, toutes les 75 images au moins, on tire une case au hasard et on y fait
	//apparaître un feu si elle ne contient ni obstacle, ni eau, ni feu
	void Update(){
		if (inGame && !stop) {
			time++;
			// The counter is reset only when a fire is placed, so after 75 frames a free cell is
			// retried every frame until one is found.
			if (time >= 75) {
				int i = UnityEngine.Random.Range(0, tailleGrille);
				int j = UnityEngine.Random.Range(0, tailleGrille);
				if (!status [i,j] && statusEau[i,j] == 0 && !statusFeu[i,j])
				{
					time = 0;
					placementFeu [i,j] = Instantiate (feu, new Vector3 (0.5f + i, 0, 0.5f + j), feu.transform.rotation) as GameObject;
					placementFeu [i, j].transform.SetParent (feux.transform);
					placementFeu [i, j].name = "feu_" + i + "-" + j;
					statusFeu [i, j] = true;
				}
			}
		}
	}
}
