using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Interface of each campus scene, on the object "Canvas": the action prompt, the inventory icons,
/// the gauges, and the logbook (Encyclopedie) that Global.keyEncyclopedie opens.
/// </summary>
public class GUI : MonoBehaviour
{
    public static GameObject textAction;
    public static CustomImage inventaireMap, inventaireCarteElec, inventaireVaisseau, inventaireCleOrdi, inventaireProjecteurs, inventaireCasque, inventaireProgramme, inventairePostIt;

    // Panneau de l'encyclopedie, enfant du canvas
    public Encyclopedie encyclopedie;
    private Text jaugePilotage, jaugeReparation, jaugeEncy;

    // Built on Awake, so the prompt exists before any script of the scene reads it.
    void Awake()
    {
        textAction = creerTexte("textAction", new Vector2(0.2f, 0.02f), new Vector2(0.8f, 0.12f)).gameObject;
        textAction.SetActive(false);

        // Les objets possédés s'affichent dans chaque scène, les autres restent estompés.
        inventaireMap = creerIcone("inventaireMap", Global.map, 0);
        inventaireCarteElec = creerIcone("inventaireCarteElec", Global.carteElec, 1);
        inventaireVaisseau = creerIcone("inventaireVaisseau", Global.vaisseau, 2);
        inventaireCleOrdi = creerIcone("inventaireCleOrdi", Global.cleOrdi, 3);
        inventaireProjecteurs = creerIcone("inventaireProjecteurs", Global.projecteurs, 4);
        inventaireCasque = creerIcone("inventaireCasque", Global.casque, 5);
        inventaireProgramme = creerIcone("inventaireProgramme", Global.programme, 6);
        inventairePostIt = creerIcone("inventairePostIt", Global.postIt, 7);

        jaugePilotage = creerTexte("jaugePilotage", new Vector2(0.75f, 0.94f), new Vector2(0.98f, 0.99f));
        jaugeReparation = creerTexte("jaugeReparation", new Vector2(0.75f, 0.88f), new Vector2(0.98f, 0.93f));
        jaugeEncy = creerTexte("jaugeEncyclopedie", new Vector2(0.75f, 0.82f), new Vector2(0.98f, 0.87f));
        // The mini-games raise the levels in Global directly, so the gauges start from there.
        updatePilotage(0);
        updateReparation(0);
        updateEncy(0);
    }

    void Update()
    {
        if (Input.GetKeyDown(Global.keyEncyclopedie))
        {
            // The category buttons follow the file's order, as Global.debloque does.
            for (int i = 0; i < encyclopedie.fondCategories.transform.childCount; i++)
            {
                encyclopedie.fondCategories.transform.GetChild(i).gameObject.SetActive(Global.debloque[i]);
            }
            encyclopedie.gameObject.SetActive(true);
            Move.toggleCursor(true);
        }
    }

    public void updatePilotage(int points)
    {
        Global.lvlPilotage += points;
        jaugePilotage.text = "Pilotage : " + Global.lvlPilotage + " %";
    }

    public void updateReparation(int points)
    {
        Global.lvlReparation += points;
        jaugeReparation.text = "Réparation : " + Global.lvlReparation + " %";
    }

    public void updateEncy(int points)
    {
        Global.lvlEncy += points;
        jaugeEncy.text = "Encyclopédie : " + Global.lvlEncy + " %";
    }

    private CustomImage creerIcone(string nom, bool possede, int rang)
    {
        CustomImage icone = new CustomImage(false, nom, gameObject, Resources.Load("Images/" + nom) as Texture2D, new Vector2(0, 1), new Vector2(20 + 60 * rang, -20));
        icone.image.color = new Color(255, 255, 255, possede ? 1 : 0.1f);
        return icone;
    }

    private Text creerTexte(string nom, Vector2 min, Vector2 max)
    {
        GameObject texte = new GameObject(nom, typeof(Text));
        texte.transform.SetParent(transform, false);
        texte.GetComponent<RectTransform>().anchorMin = min;
        texte.GetComponent<RectTransform>().anchorMax = max;
        texte.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        texte.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        Text t = texte.GetComponent<Text>();
        t.font = Global.fontOpen;
        t.alignment = TextAnchor.MiddleCenter;
        t.color = Global.couleur3;
        return t;
    }
}
