/*
 * Gives a character a dialogue panel built from a text asset. The text holds an intro, then one
 * '$' per question, each split by '#' into a button label and its answer, and an optional details
 * part after '¤'. Start parses the text and builds a hidden panel under the Canvas. Entering the
 * trigger shows a prompt, and the action key opens the panel. Question clicks show answers in the
 * left pane, and choosing the first question grants some missions' items. Closing the panel
 * restores the intro and hands out mission or encyclopedia rewards through Global flags and the
 * GUI gauges.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class Dialogue : MonoBehaviour {

    public TextAsset file;
    private string text;

    /// <summary>
    /// Text before the first '$'. It is shown on opening and put back on every close.
    /// </summary>
    private string intro;
    protected CustomImage fondDialogue;
    private Texture2D textureFondDialogue, textureBouton;
    /// <summary>
    /// Number of question buttons, one per '$' in the part before '¤'.
    /// </summary>
    private int nbQR;
    /// <summary>
    /// Set by the trigger callbacks; Update opens the panel only while it is true.
    /// </summary>
    private bool dansLaZone = false;
    private GameObject fondRep, textRep, fondSortir, textSortir, fondDetails, textDetails;
    private GameObject fondQuestions;
    private GameObject[] fondQ, textQ;

    public Personnage.NumeroMission numeroMission;

    void Start()
    {
        // For a text shaped like "intro $Q1#A1 $Q2#A2 ¤ details", nbQR is 2.
        text = file.text;
        // Counts the '$' before '¤' only, so a '$' in the details text adds no button.
        nbQR = text.Split('¤')[0].Split('$').Length-1;
        fondQ = new GameObject[nbQR];
        textQ = new GameObject[nbQR];
        intro = text.Split('¤')[0].Split('$')[0].Trim();

        textureFondDialogue = Resources.Load("Images/fondDialogue") as Texture2D;
        textureBouton = Resources.Load("Images/fondBouton") as Texture2D;
        // The panel's name carries the parent object's name, so each character gets its own panel.
        // The panel stretches over the Canvas, inset 171 on the left and right and 79 at the top
        // and bottom.
        fondDialogue = new CustomImage(false, "fondDialogue_"+transform.parent.name, GameObject.Find("Canvas"), textureFondDialogue, new Vector4(-79, -171, 79, 171));

        fondRep = new GameObject("fondRep", typeof(Image));
        fondRep.transform.SetParent(fondDialogue.gameobject.transform, false);
        fondRep.GetComponent<RectTransform>().anchorMax = new Vector2(0.46f, 1);
        fondRep.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        fondRep.GetComponent<RectTransform>().offsetMax = new Vector2(0, -112);
        fondRep.GetComponent<RectTransform>().offsetMin = new Vector2(32, 32);
        // A blank 100×100 texture gives the Image a sprite, and the transparent color below hides
        // it, so only the answer text shows.
        fondRep.GetComponent<Image>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0.0f, 0.0f, 100, 100), new Vector2());
        fondRep.GetComponent<Image>().color = new Color(0, 0, 0, 0);

        textRep = new GameObject("reponse", typeof(Text));
        textRep.transform.SetParent(fondRep.transform, false);
        textRep.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        textRep.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        textRep.GetComponent<RectTransform>().offsetMax = new Vector2(-30, -30);
        textRep.GetComponent<RectTransform>().offsetMin = new Vector2(30, 30);
        Text t = textRep.GetComponent<Text>();
        t.font = Global.fontOpen;
        // Best fit shrinks long answers to fit the pane, up to 20 points.
        t.resizeTextForBestFit=true;
        t.resizeTextMaxSize = 20;
        t.text = intro;
        t.alignment = TextAnchor.UpperLeft;
        t.color = Global.couleur3;


        // Right-hand container for the question buttons, with the same invisible backing as the
        // answer pane.
        fondQuestions = new GameObject("Questions", typeof(Image));
        fondQuestions.transform.SetParent(fondDialogue.gameobject.transform, false);
        fondQuestions.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        fondQuestions.GetComponent<RectTransform>().anchorMin = new Vector2(0.48f, 0);
        fondQuestions.GetComponent<RectTransform>().offsetMax = new Vector2(-28, -43);
        fondQuestions.GetComponent<RectTransform>().offsetMin = new Vector2(-6, 91);
        fondQuestions.GetComponent<Image>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0.0f, 0.0f, 100, 100), new Vector2());
        fondQuestions.GetComponent<Image>().color = new Color(0, 0, 0, 0);

        for (int i = 0; i < nbQR; i++)
        {
            // Copy of the loop index for the closure. A for loop shares one variable across
            // iterations, so capturing i would give every button the final value nbQR.
            int temp = i;
            fondQ[i] = new GameObject("fondQ" + (i + 1), typeof(Button), typeof(Image));
            fondQ[i].transform.SetParent(fondQuestions.transform, false);
            // Each button takes 15% of the container's height, stacked downward from the top: i =
            // 2 spans 0.55 to 0.70.
            fondQ[i].GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.85f - (0.15f * i));
            fondQ[i].GetComponent<RectTransform>().anchorMax = new Vector2(1f, 1 - (0.15f * i));
            fondQ[i].GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
            fondQ[i].GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            fondQ[i].GetComponent<Image>().sprite = Sprite.Create(textureBouton, new Rect(0.0f, 0.0f, textureBouton.width, textureBouton.height), new Vector2());
            fondQ[i].GetComponent<Image>().color = new Color(0, 0, 0, 0.15f);
            fondQ[i].GetComponent<Button>().onClick.AddListener(() => { clickQ(temp); });

            textQ[i] = new GameObject("textQ" + (i + 1), typeof(Text));
            textQ[i].transform.SetParent(fondQ[i].transform, false);
            textQ[i].GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            textQ[i].GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            textQ[i].GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            textQ[i].GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            t = textQ[i].GetComponent<Text>();
            t.font = Global.fontOpen;
            // Segment i+1 is used because segment 0 of the '$' split is the intro. The label is
            // the part before '#'.
            t.text = text.Split('¤')[0].Split('$')[i+1].Split('#')[0].Trim();
            t.alignment = TextAnchor.MiddleCenter;
            t.color = Global.couleur3;
        }

        fondDetails = new GameObject("fondDetails", typeof(Button), typeof(Image));
        fondDetails.transform.SetParent(fondDialogue.transform, false);
        fondDetails.GetComponent<RectTransform>().anchorMin = new Vector2(0.6f, 0);
        fondDetails.GetComponent<RectTransform>().anchorMax = new Vector2(0.8f, 0.1f);
        fondDetails.GetComponent<RectTransform>().offsetMax = new Vector2(-92, 24);
        fondDetails.GetComponent<RectTransform>().offsetMin = new Vector2(-80, 25.5f);
        fondDetails.GetComponent<Image>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0.0f, 0.0f, 100, 100), new Vector2());
        // More than one '¤' piece means a details section exists. In that case the button is made
        // invisible and wired to the reserved index 100.
        if (text.Split('¤').Length != 1)
        {
            fondDetails.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            fondDetails.GetComponent<Button>().onClick.AddListener(() => { clickQ(100); });
        }
        else
        {
            // Without details the button gets no listener and is tinted opaque black.
            fondDetails.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        }

        fondSortir = new GameObject("fondSortir", typeof(Button), typeof(Image));
        fondSortir.transform.SetParent(fondDialogue.transform, false);
        fondSortir.GetComponent<RectTransform>().anchorMin = new Vector2(0.8f, 0);
        fondSortir.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.1f);
        fondSortir.GetComponent<RectTransform>().offsetMax = new Vector2(-113, 24);
        fondSortir.GetComponent<RectTransform>().offsetMin = new Vector2(-92, 32);
        fondSortir.GetComponent<Image>().sprite = Sprite.Create(textureBouton, new Rect(0.0f, 0.0f, textureBouton.width, textureBouton.height), new Vector2());
        fondSortir.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        fondSortir.GetComponent<Button>().onClick.AddListener(() => { sortir(); });
        

        // Stays hidden until the action key is pressed inside the trigger zone.
        fondDialogue.gameobject.SetActive(false);
    }

	void Update ()
    {
        // Opens the panel, shows the cursor for clicking and hides the prompt while the dialogue
        // is up.
        if (Input.GetKeyDown(Global.keyAction) && dansLaZone)
        {
            fondDialogue.gameobject.SetActive(true);
            Move.toggleCursor(true);
            GUI.textAction.SetActive(false);
        }
    }

    /// <summary>
    /// Shows either the answer to question i or, for i = 100, the details text. Question indices
    /// run from 0 to nbQR-1, so 100 only comes from the details button.
    /// </summary>
    public virtual void clickQ(int i)
    {
        if (i == 100)
        {
            // Everything after the first '¤', trimmed.
            textRep.GetComponent<Text>().text = text.Split('¤')[1].Trim();

        }
        else
        {
            // The answer is the part after '#' in question i's segment.
            textRep.GetComponent<Text>().text = text.Split('¤')[0].Split('$')[i+1].Split('#')[1].Trim();
        }
        // Only the first question grants items, and only for these three missions. Each reward
        // sets a Global flag and makes its inventory icon fully opaque.
        if (i == 0)
        {
            if (numeroMission == Personnage.NumeroMission.Mission2Gardien)
            {
                Global.carteElec = true;
                GUI.inventaireCarteElec.image.color = new Color(255, 255, 255, 1);

            }

            if (numeroMission == Personnage.NumeroMission.Mission3Tiny)
            {
                Global.vaisseau = true;
                GUI.inventaireVaisseau.image.color = new Color(255, 255, 255, 1);

            }

            if (numeroMission == Personnage.NumeroMission.Mission8Mouren)
            {
                Global.cleOrdi = true;
                GUI.inventaireCleOrdi.image.color = new Color(255, 255, 255, 1);

            }
        }
	}

    /// <summary>
    /// Closes the panel and resets its state, then hands out mission rewards. The reward checks run
    /// in order on every close, and each mission matches at most one branch.
    /// </summary>
    public virtual void sortir()
    {
        fondDialogue.gameobject.SetActive(false);
        Move.toggleCursor(false);
        GUI.textAction.GetComponent<Text>().text = "Un dialogue est disponible ! Appuyer sur F";
        GUI.textAction.SetActive(true);
        // Reopening therefore starts from the intro again, not from the last answer shown.
        textRep.GetComponent<Text>().text = intro;
        // Fadila's map is set and announced on every close, with no earlier-state check.
        if(numeroMission==Personnage.NumeroMission.Mission1Fadila)
        {
            Global.map = true;
            GUI.inventaireMap.image.color = new Color(255, 255, 255, 1);
            StartCoroutine(affichageReussite());
        }
        // These missions only announce success once clickQ(0) has set their item flag, so closing
        // without choosing the first question gives nothing.
        if (numeroMission == Personnage.NumeroMission.Mission2Gardien && Global.carteElec)
        {
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.Mission3Tiny && Global.vaisseau)

        {
            StartCoroutine(affichageReussite());
        }

        // Mission7Wable grants the items and 10 points to both gauges on the first close only.
        if (numeroMission == Personnage.NumeroMission.Mission7Wable && !Global.projecteurs)
        {
            {
                Global.projecteurs = true;
                GUI.inventaireProjecteurs.image.color = new Color(255, 255, 255, 1);
                Global.casque = true;
                GUI.inventaireCasque.image.color = new Color(255, 255, 255, 1);
                fondDialogue.gameobject.GetComponentInParent<GUI>().updateReparation(10);
                fondDialogue.gameobject.GetComponentInParent<GUI>().updatePilotage(10);
                StartCoroutine(affichageReussite());
            }
        }
        if(numeroMission == Personnage.NumeroMission.Mission8Mouren && Global.cleOrdi)
        {
            StartCoroutine(affichageReussite());
        }

        // Each knowledge mission unlocks its encyclopedia entry once; the debloque flag stops
        // repeats. The GUI component is looked up on the panel or its ancestors, so it must sit on
        // the Canvas or above for these calls to work.
        if (numeroMission == Personnage.NumeroMission.ConnaissancesFournerie && !Global.debloque[Global.encyFournerie])
        {
            Global.debloque[Global.encyFournerie] = true;
            // Integer division: if nbCat were 8, each entry would add 12 and the remainder would
            // be dropped.
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            Global.programme = true;
            GUI.inventaireProgramme.image.color = new Color(255, 255, 255, 1);
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateReparation(10);
            StartCoroutine(affichageReussite());
        }

        if (numeroMission == Personnage.NumeroMission.ConnaissancesLeCadet && !Global.debloque[Global.encyLeCadet])
        {
            Global.debloque[Global.encyLeCadet] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.ConnaissancesHautbois && !Global.debloque[Global.encyHautbois])
        {
            Global.debloque[Global.encyHautbois] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.ConnaissancesClech && !Global.debloque[Global.encyClech])
        {
            Global.debloque[Global.encyClech] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.ConnaissancesPirat && !Global.debloque[Global.encyPirat])
        {
            Global.debloque[Global.encyPirat] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.ConnaissancesLelievre && !Global.debloque[Global.encyLelievre])
        {
            Global.debloque[Global.encyLelievre] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            Global.postIt = true;
            GUI.inventairePostIt.image.color = new Color(255, 255, 255, 1);
            StartCoroutine(affichageReussite());
        }
        if (numeroMission == Personnage.NumeroMission.ConnaissancesRialland && !Global.debloque[Global.encyRialland])
        {
            Global.debloque[Global.encyRialland] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            fondDialogue.gameobject.GetComponentInParent<GUI>().updatePilotage(10);
            StartCoroutine(affichageReussite());
        }
        // Zeh takes the post-it back: the flag is cleared and the icon is dimmed to 0.1 alpha
        // rather than hidden.
        if (numeroMission == Personnage.NumeroMission.ConnaissancesZeh && !Global.debloque[Global.encyZeh])
        {
            Global.debloque[Global.encyZeh] = true;
            fondDialogue.gameobject.GetComponentInParent<GUI>().updateEncy(100 / Encyclopedie.nbCat);
            Global.postIt = false;
            GUI.inventairePostIt.image.color = new Color(255, 255, 255, 0.1f);
            StartCoroutine(affichageReussite());
        }

    }

    /// <summary>
    /// Any collider entering the trigger arms the dialogue, since no object filter is applied.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        dansLaZone = true;
        GUI.textAction.GetComponent<Text>().text = "Un dialogue est disponible ! Appuyer sur F";
        GUI.textAction.SetActive(true);
    }

    /// <summary>
    /// Leaving the zone hides the prompt but does not close a panel that is already open.
    /// </summary>
    void OnTriggerExit(Collider collider)
    {
        dansLaZone = false;
        GUI.textAction.SetActive(false);
    }
    /// <summary>
    /// Shows the reward message for 4 seconds; PasDeMission shows whatever text is already there.
    /// </summary>
    private IEnumerator affichageReussite()
    {
        if (numeroMission == Personnage.NumeroMission.Mission1Fadila)
        {
            GUI.textAction.GetComponent<Text>().text = "Vous avez obtenu la carte de l'IUT";
        }
        else if (numeroMission == Personnage.NumeroMission.Mission2Gardien)
        {
            GUI.textAction.GetComponent<Text>().text = "Vous avez obtenu la carte électronique permettant d'accéder au batiment Bastié !";
        }
        else if (numeroMission == Personnage.NumeroMission.Mission3Tiny)
        {
            GUI.textAction.GetComponent<Text>().text = "Vous avez obtenu un vaisseau à réparer !";
        }
        else if (numeroMission == Personnage.NumeroMission.Mission7Wable)
        {
            GUI.textAction.GetComponent<Text>().text = "Vous avez obtenu des projecteurs, un casque et un micro !";
        }
        else if (numeroMission == Personnage.NumeroMission.Mission8Mouren)
        {
            GUI.textAction.GetComponent<Text>().text = "Vous avez obtenu la clé de la salle de l'ordianteur central !";
        }
        else if(numeroMission!=Personnage.NumeroMission.PasDeMission)
        {
            GUI.textAction.GetComponent<Text>().text = "Votre carnet de bord a été enrichi !";
        }
        GUI.textAction.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        GUI.textAction.SetActive(false);
    }


}
