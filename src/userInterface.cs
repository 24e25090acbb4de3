/*
 * Shows the intro while no game runs, and the water reserve, remaining moves and a countdown while
 * playing. It also shows the end message once rotation sets stopGain or the countdown sets
 * stopPerte. Setting grille.stop on either outcome freezes this countdown and the other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class userInterface : MonoBehaviour {

	public move move;
	public rotation rotation;
	public Text textReserve, textTuyau;
	public GameObject intro;
	public Text fin, textTimer;
	public Button quitter;
	private string cases;
	/// <summary>
	/// Counts frames, not seconds, and goes down only while playing and not stopped.
	/// </summary>
	private int timer = 3000;


	void Start () {
		textReserve.text = string.Empty;
		textTuyau.text = string.Empty;
		textTimer.text = string.Empty;
		(intro.GetComponent<RawImage> ().mainTexture as MovieTexture).loop = true;
		(intro.GetComponent<RawImage>().mainTexture as MovieTexture).Play ();

		quitter.onClick.AddListener (Quitter);
	}
	

	void Update () {
		if (grille.inGame == false && !grille.stop) {

			intro.SetActive (true);
			quitter.gameObject.SetActive (true);
		} 
		else if (grille.inGame == true && !grille.stop) {
			timer--;
			// Singular "case" when one move or fewer is left.
			if (this.move.maxTuyau - this.move.tuyau <= 1) {
				cases = " case";
			} 
			else {
				cases = " cases";
			}
			textReserve.text = "Reserve d'eau : " + this.rotation.reserve + " / 500";
			textTuyau.text = "Vous pouvez encore vous déplacer de : " + (this.move.maxTuyau - this.move.tuyau) + cases;
			textTimer.text = "Attention au temps !" + "\n" + timer;
			quitter.gameObject.SetActive (false);
			intro.SetActive (false);
		}
	
	if (grille.stopGain) {
			grille.stop = true;
			fin.text = "Bravo ! Vous avez gagné !";
			fin.gameObject.SetActive (true);
			quitter.gameObject.SetActive (true);
		}

		if (grille.stopPerte) {
			grille.stop = true;
			fin.text = "Oh non ! Vous avez perdu ! ";
			fin.gameObject.SetActive (true);
			quitter.gameObject.SetActive (true);
		}

			if (timer <=1)
				grille.stopPerte = true;

		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape toggles play. Going back to not-in-game shows the intro again and pauses the
			// fox, fires and input until pressed again.
			grille.inGame = !grille.inGame;
		}
		            
	}

	void Quitter(){
		Application.Quit();
	}
}
