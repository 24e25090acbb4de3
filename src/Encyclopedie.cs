/*
 * Builds an encyclopedia screen from the Texts/Encyclopedie resource. Start splits the text into
 * an intro and '$'-separated categories, then creates a text panel, one button per category and an
 * exit button, and finally hides its own object. Clicking a category button calls clickQ with that
 * button's index, which replaces the panel text with the category body. sortir hides the screen,
 * calls Move.toggleCursor(false) and puts the intro back. The raw text is kept in a field so both
 * handlers can re-split it on each click.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.IO;

public class Encyclopedie : MonoBehaviour
{
	TextAsset file;
	string text;
	string intro;
	public Texture2D textureBouton;

	public static int nbCat;

	GameObject fondText;
	GameObject textText;
	GameObject fondSortir;
	GameObject textSortir;

	public GameObject fondCategories;

	GameObject[] fondCat;
	GameObject[] textCat;

	// Use this for initialization
	void Start ()
	{
		//lecture du fichier texts/filename
		file = Resources.Load ("Texts/Encyclopedie") as TextAsset;
		text = file.text;

		// Counts every '$' in the file: 'intro$A#a$B#b' splits into three parts, giving 2
		// categories.
		nbCat = text.Split ('$').Length-1;


		fondCat = new GameObject[nbCat];
		textCat = new GameObject[nbCat];

		// Unlock flags are allocated only on the first Start, one per category, so later runs of
		// Start keep the existing values.
		if(Global.firstLaunch){
			Global.debloque = new bool[nbCat];
			Global.firstLaunch = false;
		}

		//DECOUPAGE DU TEXTE
		intro = text.Split ('¤') [0].Split ('$') [0].Trim ();

		fondText = new GameObject ("fondText", typeof(Image));
		fondText.transform.SetParent (transform, false);

		fondText.GetComponent<RectTransform>().anchorMax = new Vector2 (0.95f, 0.9f);
		fondText.GetComponent<RectTransform>().anchorMin = new Vector2 (0.41f, 0.17f);
		fondText.GetComponent<RectTransform>().offsetMax = new Vector2 (0f, 0f);
		fondText.GetComponent<RectTransform>().offsetMin = new Vector2 (0f, 0f);

		// A blank 100x100 texture gives the Image a sprite, and the zero alpha below makes the
		// panel invisible, so only its text shows.
		fondText.GetComponent<Image>().sprite = Sprite.Create (new Texture2D(100,100), new Rect (0f, 0f, 100f, 100f), new Vector2());
		fondText.GetComponent<Image>().color = new Color(0f,0f,0f,0f);

		textText = new GameObject ("texte", typeof(Text));
		textText.transform.SetParent (fondText.transform, false);

		textText.GetComponent<RectTransform>().anchorMax = new Vector2 (1f, 1f);
		textText.GetComponent<RectTransform>().anchorMin = new Vector2 (0f, 0f);
		textText.GetComponent<RectTransform>().offsetMax = new Vector2 (-10f, -10f);
		textText.GetComponent<RectTransform>().offsetMin = new Vector2 (10f, 10f);

		Text tText = textText.GetComponent<Text> ();
		tText.font = Global.fontOpen;
		tText.resizeTextForBestFit = true;
		tText.resizeTextMaxSize = 20;
		tText.text = intro;
		tText.alignment = TextAnchor.MiddleLeft;
		tText.color = Global.couleur3;

		fondCategories = new GameObject ("Questions", typeof(Image));
		fondCategories.transform.SetParent (transform, false);
		
		fondCategories.GetComponent<RectTransform>().anchorMax = new Vector2 (0.33f, 0.83f);
		fondCategories.GetComponent<RectTransform>().anchorMin = new Vector2 (0.05f, 0.06f);
		fondCategories.GetComponent<RectTransform>().offsetMax = new Vector2 (0f, 0f);
		fondCategories.GetComponent<RectTransform>().offsetMin = new Vector2 (0f, 0f);

		fondCategories.GetComponent<Image>().sprite = Sprite.Create (new Texture2D(100,100), new Rect (0f, 0f, 100f, 100f), new Vector2());
		fondCategories.GetComponent<Image>().color = new Color(0f,0f,0f,0f);


		for (int i=0; i<nbCat; i++) {
			// Copy of the loop index, so each click handler captures its own value rather than the
			// shared loop variable.
			int j = i;
			//instanciation du fond et mise en place de la boîte
			fondCat [i] =  new GameObject ("fondCat"+(i+1), typeof(Button), typeof(Image));
			fondCat [i].transform.SetParent (fondCategories.transform, false);

			// Rows stack downward by a tenth of the panel each: i = 0 spans 0.9 to 1.0, and i = 3
			// spans 0.6 to 0.7.
			fondCat [i].GetComponent<RectTransform> ().anchorMin = new Vector2 (0f, 0.9f - 0.1f * i);
			fondCat [i].GetComponent<RectTransform> ().anchorMax = new Vector2 (1f, 1f - 0.1f * i);
			fondCat [i].GetComponent<RectTransform> ().offsetMax = new Vector2 (0f, 0f);
			fondCat [i].GetComponent<RectTransform> ().offsetMin = new Vector2 (0f, 0f);

			fondCat[i].GetComponent<Image> ().sprite = Sprite.Create (textureBouton, new Rect (0f, 0f, textureBouton.width, textureBouton.height), new Vector2 ());
			fondCat [i].GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0.15f);

			fondCat [i].GetComponent<Button> ().onClick.AddListener (() => {
				clickQ (j);
			});

			//instanciation du bouton et mise en place de la boîte
			textCat[i] = new GameObject ("textCat"+(i+1), typeof(Text));
			textCat [i].transform.SetParent (fondCat [i].transform, false);
			
			textCat [i].GetComponent<RectTransform> ().anchorMax = new Vector2 (1f, 1f);
			textCat [i].GetComponent<RectTransform> ().anchorMin = new Vector2 (0f, 0f);
			textCat [i].GetComponent<RectTransform> ().offsetMax = new Vector2 (0f, 0f);
			textCat [i].GetComponent<RectTransform> ().offsetMin = new Vector2 (0f, 0f);
			
			Text tCat = textCat[i].GetComponent<Text> ();
			tCat.font = Global.fontOpen;
			// The label is the category segment up to its '#'; index i+1 skips the intro at index
			// 0.
			tCat.text = text.Split ('¤') [0].Split ('$') [i+1].Split('#')[0].Trim ();
			tCat.alignment = TextAnchor.MiddleCenter;
			tCat.color = Global.couleur3;

			// Each category button starts hidden.
			fondCat[i].SetActive(false);
		}

		fondSortir = new GameObject("fondSortir", typeof(Button), typeof(Image));
		fondSortir.transform.SetParent (transform, false);

		fondSortir.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.63f, 0.02f);
		fondSortir.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.98f, 0.11f);
		fondSortir.GetComponent<RectTransform> ().offsetMax = new Vector2 (0f, 0f);
		fondSortir.GetComponent<RectTransform> ().offsetMin = new Vector2 (0f, 0f);
		
		fondSortir.GetComponent<Image> ().sprite = Sprite.Create (textureBouton, new Rect(0f,0f,textureBouton.width,textureBouton.height), new Vector2 ());
		fondSortir.GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		
		fondSortir.GetComponent<Button> ().onClick.AddListener (() => {
			sortir();
		});

		// The screen is built hidden and appears only once something activates this object.
		this.gameObject.SetActive (false);
	}


	public virtual void clickQ(int i){
		// The body is the text after the '#' of the same segment, so every category needs a '#' or
		// this indexing throws IndexOutOfRangeException.
		textText.GetComponent<Text> ().text = text.Split ('¤') [0].Split ('$') [i+1].Split('#')[1].Trim ();
	}

	public virtual void sortir(){
		this.gameObject.SetActive (false);
		Move.toggleCursor(false);
		// Restoring the intro makes the screen reopen on the intro rather than on the last chosen
		// category.
		textText.GetComponent<Text> ().text = intro;
	}

}
