/*
 * Reads the player's keys to turn this model toward one of four directions and, on Space, drops
 * water on the neighbouring cell it faces. The water comes from a reserve that refills by one per
 * frame up to 500. Cell checks and water placement go through the grille held by the parent move
 * component, using the player's cell from move. After a shot, a fire on the target cell is put
 * out; if there is no fire and the target is the fox's cell, a win is flagged for userInterface.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

	void placement(int i, int j){
		// Works from the posX/posY fields set in Update. statusEau counts the water put on a cell,
		// and renard and grille treat any nonzero count as blocked.
		moveParent.mygrille.statusEau[posX,posY] ++;
		moveParent.mygrille.placementEau[posX,posY] = Instantiate (eau3D, new Vector3(0.5f+posX,0,0.5f+posY), eau3D.transform.rotation) as GameObject;
		moveParent.mygrille.placementEau[posX,posY].transform.SetParent (moveParent.mygrille.eaux.transform);
		// The random suffix keeps names apart when several waters land on the same cell.
		moveParent.mygrille.placementEau[posX,posY].name = "eau_" + posX + "-" + posY + "_" + (int)(Random.value * 1000);
		moveParent.mygrille.placementEau [posX, posY].AddComponent<eau> ();
		moveParent.mygrille.placementEau [posX, posY].GetComponent<eau> ().positionX = posX;
		moveParent.mygrille.placementEau [posX, posY].GetComponent<eau> ().positionY = posY;
		reserve -= reserveMoins;
		// Cleared so the next Space press needs a fresh valid target.
		eauOk = false;
	}

	public GameObject eau3D;
	private move moveParent;
	[HideInInspector]
	public int reserve;
	private int reserveMax, reserveMoins;
	private bool eauOk;
	private int posX, posY;
	private char direction = 'z'; // Haut = z, Bas = s, Droite = d, Gauche = q
	void Start () {
	
		moveParent = GetComponentInParent<move> ();
		reserveMax = 500;
		reserve = reserveMax;
		reserveMoins = 50;

	}


	//Update permet des faire différentes rotations en fonction de la touche pressée

	void Update () {
		if(grille.inGame && !grille.stop){
			// Refills by one per frame, so an empty reserve takes 500 frames to fill.
			if (reserve < reserveMax)
				reserve++;
			if ((Input.GetKeyDown (KeyCode.Z) || Input.GetKeyDown(KeyCode.UpArrow)) && direction != 'z') {
					iTween.RotateTo (gameObject, new Vector3 (0, 0, 0), 0.5f);

					direction = 'z';

			}
			else if ((Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) && direction != 's') {
					iTween.RotateTo (gameObject, new Vector3 (0, 180, 0), 0.5f);
					
					direction = 's';

			}
			else if ((Input.GetKeyDown (KeyCode.Q) || Input.GetKeyDown(KeyCode.LeftArrow)) && direction != 'q') {
					iTween.RotateTo (gameObject, new Vector3 (0, 270, 0), 0.5f);
				
					direction = 'q';
			}
			else if ((Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow)) && direction != 'd') {
					iTween.RotateTo (gameObject, new Vector3 (0, 90, 0), 0.5f);
			
					direction = 'd';
			}


			// The test is strict: with a cost of 50, a full 500 allows nine shots in a row with no
			// refill, leaving 50, which is not enough for a tenth.
			if(Input.GetKeyDown(KeyCode.Space) && reserve > reserveMoins )
			{
			if (direction == 'z') {
				// && binds tighter than ||. The fox marks its own cell true in status, so the
				// second test lets water target the fox even though the cell reads as occupied;
				// border and obstacle cells stay refused.
				if (!moveParent.mygrille.status [moveParent.positionX, moveParent.positionY + 1] || moveParent.positionX == renard.positionX && moveParent.positionY + 1 == renard.positionY) {
						posX = moveParent.positionX;
						posY = moveParent.positionY +1;
						eauOk = true;			
				}
			}
			if (direction == 's') {
					if (!moveParent.mygrille.status [moveParent.positionX, moveParent.positionY - 1]  || moveParent.positionX == renard.positionX && moveParent.positionY - 1 == renard.positionY) {						
						posX = moveParent.positionX;
						posY = moveParent.positionY - 1;
						eauOk = true;
					}
				}
				if (direction == 'q') {
					if (!moveParent.mygrille.status [moveParent.positionX - 1, moveParent.positionY] || moveParent.positionX - 1 == renard.positionX && moveParent.positionY == renard.positionY) {

						posX = moveParent.positionX -1;
						posY = moveParent.positionY;
						eauOk = true;
					}
				}
				if (direction == 'd') {
					if (!moveParent.mygrille.status [moveParent.positionX + 1, moveParent.positionY] || moveParent.positionX + 1 == renard.positionX && moveParent.positionY == renard.positionY) {
						posX = moveParent.positionX +1;
						posY = moveParent.positionY;
						eauOk = true;
					}
				}
					
				if (eauOk) {
					placement(posX,posY);
				}
			
				//Si l'eau atteint un feu, le feu s'éteint, sinon si elle atteint le renard, la partie est gagnée
				if(moveParent.mygrille.statusFeu[posX, posY]){
					// Clearing statusFeu also lets grille spawn a fire there again later.
					Destroy(moveParent.mygrille.placementFeu[posX,posY].gameObject);
					moveParent.mygrille.statusFeu[posX,posY] = false;


				}
				else if (posX == renard.positionX && posY == renard.positionY){
					grille.stopGain = true;
				}
			}
		}
	}
}
