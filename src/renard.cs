using System.Collections;
using UnityEngine;

/// <summary>
/// Fox that takes at most one step per Update cycle, biased by the player's half of the board;
/// positionX and positionY are static, so one fox is assumed.
/// </summary>
public class renard : MonoBehaviour {

	//labyrinth est relié à l'objet Grid Square
	public GameObject labyrinth;
	private bool enDeplacement;
	private float rand;
	public static int positionX, positionY;
	private grille myGrille;
	public move movePerso;		//r'elié au prefab perso
	private float testRand1, testRand2;
	private float attente = 0.1f;
	//start fixe les coordonnées du renard sur le plateau par rapport à la taille du plateau et les transforme en coordonnées 3D

	void Start () {
		myGrille = labyrinth.GetComponent<grille> ();
		positionX = myGrille.tailleGrille - 2;
		positionY = myGrille.tailleGrille - 2;

		iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);
	}

	//Le renard ne bouge pas quand stop est vrai. Il choisit une direction aléatoire, il vérifie dans la grille que
	//la case est disponible pour effectuer le déplacement, il met à jour la nouvelle case choisie et retire le "renard" de l'ancienne
	//il met aussi à reour quelle position par raport à perso il veut aller dans le sens vertical et hoziontal.
	//deplacement est la fonction qui permet de metre à jour la grille et les coordonnées du renards
	void Update () {
		if (grille.inGame && !grille.stop && !enDeplacement) {
			rand = Random.value; 
			//testRand1 et testRand2 vont dire dans quel sens le renard veut aller par raport au joueur(perso)
			if (movePerso.positionX < myGrille.tailleGrille/2)
			{
				testRand1 = 0.05f;
				if(movePerso.positionY < myGrille.tailleGrille /2)
				{
					testRand2 = 0.55f;
				}
				else
				{
					testRand2 = 0.95f;
				}
			}
			else
			{
				testRand1 = 0.45f;
				if(movePerso.positionY < myGrille.tailleGrille /2)
				{
					testRand2 = 0.55f;
				}
				else
				{
					testRand2 = 0.95f;
				}
			}



			// A move is allowed only onto a cell with no wall, obstacle, water or fire; if the
			// chosen direction is blocked the fox waits until the next frame.
			if (rand > testRand2 && !myGrille.status[positionX,positionY+1] && myGrille.statusEau[positionX,positionY+1] == 0 && !myGrille.statusFeu [positionX, positionY + 1]) {
				// Set before the coroutine starts so Update cannot start a second move until
				// attente has passed.
				enDeplacement = true;
				 StartCoroutine(deplacement("z"));

			} else if (rand <testRand2 && rand > 0.5f && !myGrille.status [positionX, positionY - 1] && myGrille.statusEau [positionX, positionY - 1] == 0  && !myGrille.statusFeu [positionX, positionY - 1]) {
				enDeplacement = true;
				 StartCoroutine(deplacement("s"));

			} else if (rand < testRand1 && !myGrille.status [positionX - 1, positionY] && myGrille.statusEau [positionX - 1, positionY] == 0  && !myGrille.statusFeu [positionX - 1, positionY]) {
				enDeplacement = true;
				 StartCoroutine(deplacement("q"));
				
			} else if (rand > testRand1 && rand < 0.5f && !myGrille.status [positionX + 1, positionY] && myGrille.statusEau [positionX + 1, positionY] == 0  && !myGrille.statusFeu [positionX + 1, positionY]) {
				enDeplacement = true;
				 StartCoroutine(deplacement("d"));
				
			}

			 }
	}

	IEnumerator deplacement(string direction){
		if (direction == "z") {
			// The grid is updated at once while the tween runs for 1 s, so the fox's logical cell
			// leads its visible position.
			myGrille.status [positionX, positionY] = false;
			positionY++;
			myGrille.status [positionX, positionY] = true;
			iTween.RotateTo(gameObject, new Vector3(0,0,0),0.5f);
			iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);

			yield return new WaitForSeconds(attente);
			enDeplacement = false;
		}

		else if (direction == "s") {
			myGrille.status [positionX, positionY] = false;
			positionY--;
			myGrille.status [positionX, positionY] = true;
			iTween.RotateTo(gameObject, new Vector3(0,180,0),0.5f);
			iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);

			yield return new WaitForSeconds(attente);
			enDeplacement = false;
		}

		else if (direction == "q") {
			myGrille.status [positionX, positionY] = false;
			positionX--;
			myGrille.status [positionX, positionY] = true;
			iTween.RotateTo(gameObject, new Vector3(0,270,0),0.5f);
			iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);

			yield return new WaitForSeconds(attente);
			enDeplacement = false;
		}

		else if (direction == "d") {
			myGrille.status [positionX, positionY] = false;
			positionX++;
			myGrille.status [positionX, positionY] = true;
			iTween.RotateTo(gameObject, new Vector3(0,90,0),0.5f);
			iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);

			yield return new WaitForSeconds(attente);
			enDeplacement = false;
		}
	}
}
