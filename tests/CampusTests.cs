/*
 * Runs whole scenes headless through the helpers Jeu and Hote, which start a scene, step frames,
 * press keys, walk, hold input axes and click objects by name. Each test then checks what
 * followed: the active scene, the camera's position and pitch, dialogue and interface texts,
 * rewards kept in Global, and the light's intensity. Scenes, Global, Input and Time are static and
 * shared between tests, and xUnit runs the tests of one class one after another, so they do not
 * race on that state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampusTests
{
    [Fact]
    public void LIntroMeneAMainEtLaVideoNormaleSeCache()
    {
        Jeu.Demarrer("Intro");
        // The scene is still Intro after 170 frames and is Main after 185, so at 60 frames per
        // second the switch comes between about 2.83 and 3.08 seconds.
        Hote.Images(170);
        Assert.Equal("Intro", Jeu.Scene);
        Hote.Images(15);
        Assert.Equal("Main", Jeu.Scene);

        Jeu.Demarrer("Intro");
        Jeu.Touche(KeyCode.Escape);
        Assert.Equal("Main", Jeu.Scene);

        Jeu.Demarrer("BatBleriot");
        Assert.NotNull(GameObject.Find("video"));
        // The video object is there when the scene starts and is gone after 125 frames, about 2.08
        // seconds.
        Hote.Images(125);
        Assert.Null(GameObject.Find("video"));
    }

    [Fact]
    public void LeJoueurMarcheEtRegarde()
    {
        Jeu.Demarrer("Main");
        Jeu.Marcher(1, 30);
        // The third argument is the number of decimal places compared.
        Assert.Equal(5, Jeu.Camera.z, 3);
        Assert.NotNull(GameObject.Find("Bruit_de_Pas"));
        Jeu.Marcher(-1, 6);
        Assert.Equal(4, Jeu.Camera.z, 3);
        Assert.Null(GameObject.Find("Bruit_de_Pas"));

        Hote.Axe("Mouse Y", 1);
        Hote.Images(20);
        Hote.Axe("Mouse Y", 0);
        // Holding Mouse Y at 1 for 20 frames pitches the camera by -60 degrees, 3 per frame, which
        // eulerAngles reports as 360 - 60 = 300.
        Assert.Equal(300, Global.camera.transform.eulerAngles.x, 3);

        // A free cursor is for the interface: the player stays put.
        Move.toggleCursor(true);
        Jeu.Marcher(1, 30);
        // z stays at the 4 reached before, so none of the thirty frames moved the player.
        Assert.Equal(4, Jeu.Camera.z, 3);
    }

    [Fact]
    public void UnePorteMeneAuBatimentEtLeRetourRemetLeJoueurOuIlEtait()
    {
        Jeu.Demarrer("Main");
        // Walking backwards for 28 frames from the start of Main reaches the trigger that loads
        // BatBastie.
        Jeu.Marcher(-1, 28);
        Assert.Equal("BatBastie", Jeu.Scene);
        Hote.Images(130);
        Jeu.Marcher(-1, 28);
        Assert.Equal("Main", Jeu.Scene);

        // The camera goes back to the door it took, only once Global.vitesseTP frames have passed.
        Hote.Images(Global.vitesseTP - 2);
        Assert.Equal(0, Jeu.Camera.z, 3);
        Hote.Images(2);
        Assert.Equal(-4.667, Jeu.Camera.z, 3);
        // Put back inside that door's trigger, it loads nothing while the counter runs.
        Hote.Images(60);
        Assert.Equal("Main", Jeu.Scene);
    }

    [Fact]
    public void LeDialogueMontreReponsesDetailsEtSeFerme()
    {
        Jeu.Demarrer("BatMermoz");
        Assert.Null(Jeu.Texte("textAction"));
        Jeu.Marcher(1, 28);
        // No prompt is shown until the player has walked close enough to the speaker.
        Assert.Equal("Un dialogue est disponible ! Appuyer sur F", Jeu.Texte("textAction"));
        Jeu.Touche(KeyCode.F);
        Assert.Equal("Bonjour, je suis Fournerie, j'enseigne la programmation.", Jeu.Texte("reponse"));
        Assert.Equal("Quel langage ?", Jeu.Texte("textQ2"));
        Hote.Cliquer("fondQ2");
        Assert.Equal("Le C est un bon choix pour commencer.", Jeu.Texte("reponse"));
        Hote.Cliquer("fondDetails");
        Assert.Equal("Tenez, voici un programme à installer sur l'ordinateur central.", Jeu.Texte("reponse"));
        Hote.Cliquer("fondSortir");
        Assert.Null(Jeu.Texte("reponse"));
        Assert.False(Cursor.visible);
        // Pressing F again after leaving opens the dialogue from its greeting.
        Jeu.Touche(KeyCode.F);
        Assert.Equal("Bonjour, je suis Fournerie, j'enseigne la programmation.", Jeu.Texte("reponse"));
    }

    [Fact]
    public void SansPartieDetailsLeBoutonDetailsNeFaitRien()
    {
        Jeu.Parler("Main", new Vector3(6, 1, 5));
        // The button is drawn fully opaque even though this dialogue has no details part.
        Assert.Equal(1, GameObject.Find("fondDetails").GetComponent<Image>().color.a);
        Hote.Cliquer("fondDetails");
        Assert.Equal("Halte ! Je suis le gardien. On n'entre pas à Bastié sans carte.", Jeu.Texte("reponse"));
    }

    [Fact]
    public void LesMissionsDonnentLeurRecompenseUneFois()
    {
        Jeu.Parler("Main", new Vector3(6, 1, 5));
        Hote.Cliquer("fondQ2");
        Assert.False(Global.carteElec);
        // Only the first question's answer gives the card, and its inventory icon becomes opaque.
        Hote.Cliquer("fondQ1");
        Assert.True(Global.carteElec);
        Assert.Equal(1, GUI.inventaireCarteElec.image.color.a);

        Jeu.Parler("BatMermoz", new Vector3(100, 1, 5));
        Hote.Cliquer("fondSortir");
        Assert.Equal("Votre carnet de bord a été enrichi !", Jeu.Texte("textAction"));
        Jeu.Touche(KeyCode.F);
        Hote.Cliquer("fondSortir");
        // Eight categories, of which only the first is unlocked after this mission.
        Assert.Equal(new bool[] { true, false, false, false, false, false, false, false }, Global.debloque);
        // Integer division gives 100 / 8 = 12, which the gauge shows as 12 %.
        Assert.Equal(100 / 8, Global.lvlEncy);
        Assert.Equal(10, Global.lvlReparation);
        Assert.Equal("Encyclopédie : 12 %", Jeu.Texte("jaugeEncyclopedie"));
        Assert.Equal(1, GUI.inventaireProgramme.image.color.a);

        Jeu.Parler("BatBastie", new Vector3(184, 3, 345));
        Hote.Cliquer("fondSortir");
        Jeu.Touche(KeyCode.F);
        Hote.Cliquer("fondSortir");
        Assert.True(Global.casque);
        Assert.Equal(10, Global.lvlPilotage);
        // The repair level is still 10 after a second mission, so it was not raised twice.
        Assert.Equal(10, Global.lvlReparation);
    }

    [Fact]
    public void LeCarnetMontreLesCategoriesDebloquees()
    {
        Jeu.Demarrer("Main");
        Global.debloque[Global.encyHautbois] = true;
        Assert.Null(GameObject.Find("Encyclopedie"));
        Jeu.Touche(KeyCode.E);
        Assert.True(Cursor.visible);
        // Only unlocked categories get a button: the first has none here, while the third shows
        // its title.
        Assert.Null(GameObject.Find("fondCat1"));
        Assert.Equal("Mathématiques", Jeu.Texte("textCat3"));
        Hote.Cliquer("fondCat3");
        Assert.Equal("Les fonctions, les matrices et les probabilités servent partout, du jeu vidéo au son.", Jeu.Texte("texte"));
        Hote.Cliquer("fondSortir");
        Assert.Null(GameObject.Find("Encyclopedie"));
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void EchapQuitteMaslowVersLeBatimentMermoz5e()
    {
        Jeu.Demarrer("Maslow");
        Jeu.Touche(KeyCode.Escape);
        Assert.Equal("BatMermoz5e", Jeu.Scene);
        // Vector3 equality is exact in these stubs, so the camera must sit exactly on this point.
        Assert.Equal(new Vector3(257, 11, 173), Jeu.Camera);
    }

    [Fact]
    public void LeHaloVarieEntre0Et4()
    {
        Jeu.Demarrer("Main");
        Light lumiere = GameObject.Find("Halo").GetComponent<Light>();
        HashSet<float> valeurs = new HashSet<float>();
        for (int i = 0; i < 120; i++)
        {
            Hote.Images(1);
            Assert.InRange(lumiere.intensity, 0, 4);
            valeurs.Add(lumiere.intensity);
        }
        // More than 100 distinct values over 120 frames means the intensity changes on nearly
        // every frame.
        Assert.True(valeurs.Count > 100);
    }
}
