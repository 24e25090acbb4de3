using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts the scenes through the example's builders and drives them with the host's calls.
static class Jeu
{
    static Jeu()
    {
        Scenes.Enregistrer();
    }

    // Global and the games' statics outlive scenes: each test starts from a new game.
    public static void Demarrer(string scene)
    {
        Global.firstLaunch = true;
        Global.lvlPilotage = Global.lvlReparation = Global.lvlEncy = 0;
        Global.carteElec = Global.programme = Global.projecteurs = Global.retourMaslow = Global.retourSpaceEscape = false;
        Repositionnement.compteurTP = 0;
        grille.inGame = grille.stop = grille.stopGain = grille.stopPerte = false;
        Pilotage.launch = false;
        Hote.ChargerScene(scene);
        Hote.Images(1);
    }

    // The key is held for that many frames, then the frame that sees it released runs.
    public static void Touche(KeyCode touche, int images = 1)
    {
        Hote.Appuyer(touche);
        Hote.Images(images);
        Hote.Relacher(touche);
        Hote.Images(1);
    }

    public static void Marcher(float vertical, int images)
    {
        Hote.Axe("Vertical", vertical);
        Hote.Images(images);
        Hote.Axe("Vertical", 0);
    }

    // Puts the player beside a character of the scene and opens the dialogue with F.
    public static void Parler(string scene, Vector3 position)
    {
        Demarrer(scene);
        Global.camera.transform.position = position;
        Hote.Images(1);
        Touche(KeyCode.F);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static Vector3 Camera { get { return Global.camera.transform.position; } }

    public static string Texte(string nom)
    {
        GameObject o = GameObject.Find(nom);
        return o ? o.GetComponent<Text>().text : null;
    }
}
