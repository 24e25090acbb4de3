using UnityEngine;

/// <summary>
/// Player of the fox game: steps one cell a key while the hose lasts, leaving a hose segment on
/// the cell it leaves. The water is sprayed by rotation, on its child.
/// </summary>
public class move : MonoBehaviour {

	//la grille du plateau
	public grille mygrille;
	//le joueur part du coin [1,1], en face du renard
	public int positionX = 1, positionY = 1;
	//longueur du tuyau en cases, et cases déjà utilisées
	public int maxTuyau, tuyau;
	//prefab d'un morceau de tuyau
	public GameObject tuyau3D;

	void Start () {
		iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);
	}

	//z est +y, s est -y, q est -x, d est +x, comme dans rotation
	void Update () {
		if (grille.inGame && !grille.stop) {
			if (Input.GetKeyDown (KeyCode.Z) || Input.GetKeyDown (KeyCode.UpArrow)) {
				deplacement (0, 1);
			} else if (Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.DownArrow)) {
				deplacement (0, -1);
			} else if (Input.GetKeyDown (KeyCode.Q) || Input.GetKeyDown (KeyCode.LeftArrow)) {
				deplacement (-1, 0);
			} else if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow)) {
				deplacement (1, 0);
			}
		}
	}

	// Same test as the fox's: no wall, obstacle, fox, water or fire on the cell.
	void deplacement (int dx, int dy) {
		int x = positionX + dx;
		int y = positionY + dy;
		if (tuyau < maxTuyau && !mygrille.status [x, y] && mygrille.statusEau [x, y] == 0 && !mygrille.statusFeu [x, y]) {
			GameObject passage = Instantiate (tuyau3D, new Vector3 (positionX + 0.5f, 0, positionY + 0.5f), tuyau3D.transform.rotation) as GameObject;
			passage.transform.SetParent (mygrille.passages.transform);
			passage.name = "passage_" + positionX + "-" + positionY;
			mygrille.status [positionX, positionY] = false;
			positionX = x;
			positionY = y;
			mygrille.status [positionX, positionY] = true;
			tuyau++;
			iTween.MoveTo (gameObject, new Vector3 (positionX + 0.5f, transform.localPosition.y, positionY + 0.5f), 1f);
		}
	}
}
