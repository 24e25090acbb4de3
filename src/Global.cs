using UnityEngine;

/// <summary>
/// State that outlives scene loads: the player's camera, the keys, the texts' font and colours,
/// the items held, the logbook's unlocked categories and the gauges.
/// </summary>
public class Global
{
    // Camera du joueur, donnée par Move.Start
    public static GameObject camera;
    public static KeyCode keyAction = KeyCode.F;
    // Touche qui ouvre l'encyclopedie (GUI)
    public static KeyCode keyEncyclopedie = KeyCode.E;

    public static Font fontOpen = new Font();
    public static Color couleur1 = new Color(0.1f, 0.3f, 0.6f, 1);
    public static Color couleur3 = new Color(1, 1, 1, 1);

    //objets de l'inventaire
    public static bool map, carteElec, vaisseau, cleOrdi, projecteurs, casque, programme, postIt;

    // One flag a logbook category; Encyclopedie sizes it on the first launch.
    public static bool[] debloque;
    public static bool firstLaunch = true;

    // Index of each one's category in Texts/Encyclopedie.
    public static int encyFournerie = 0;
    public static int encyLeCadet = 1;
    public static int encyHautbois = 2;
    public static int encyClech = 3;
    public static int encyPirat = 4;
    public static int encyLelievre = 5;
    public static int encyRialland = 6;
    public static int encyZeh = 7;

    //jauges
    public static int lvlPilotage, lvlReparation, lvlEncy;

    // Flags that Move reads to place the player on the way back from a mini-game.
    public static bool retourSpaceEscape, retourMaslow;

    // Frames after a scene change before Repositionnement puts the camera back: more than a new
    // scene needs to start, fewer than the 120 after which the counter resets.
    public static int vitesseTP = 30;
}
