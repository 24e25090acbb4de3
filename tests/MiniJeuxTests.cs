/*
 * Drives three mini-games through Jeu and Hote. The piloting game is lost, replayed, won and quit,
 * and the repair piece is dragged onto its target. The fox board is walked, sprayed and then won,
 * or lost on time. Each test begins with Jeu.Demarrer so the shared statics start from a new game,
 * and each assertion depends on the frames run before it.
 */
using UnityEngine;
using Xunit;

public class MiniJeuxTests
{
    [Fact]
    public void LePilotageSePerdSeRejoueSeGagneEtSeQuitte()
    {
        Jeu.Demarrer("Pilotage");
        // Space starts the flight and removes the menu.
        Jeu.Touche(KeyCode.Space);
        Assert.Null(GameObject.Find("menu"));
        // Left alone the ship drifts 3 a frame and passes -700 while the background is above 0.
        Hote.Images(240);
        Assert.NotNull(GameObject.Find("finPerte"));
        float fond = GameObject.Find("fond").transform.localPosition.y;
        // After a loss the background stops moving, so ten more frames leave its height unchanged.
        Hote.Images(10);
        Assert.Equal(fond, GameObject.Find("fond").transform.localPosition.y);

        // Space after a loss replays, which removes finPerte and puts the background back at 997.
        Jeu.Touche(KeyCode.Space);
        Assert.Null(GameObject.Find("finPerte"));
        Assert.Equal(997, GameObject.Find("fond").transform.localPosition.y);
        // Below 0 too, a ship left to drift loses.
        for (int i = 0; i < 12; i++)
        {
            // One cycle is 30 frames held, the release frame, then 29 frames idle, 61 frames in
            // all; twelve cycles take the background below 0.
            Jeu.Touche(KeyCode.Space, 30);
            Hote.Images(29);
        }
        Assert.True(GameObject.Find("fond").transform.localPosition.y < 0);
        Hote.Images(300);
        Assert.NotNull(GameObject.Find("finPerte"));

        Jeu.Touche(KeyCode.Space);
        // Twenty such cycles from a fresh replay reach the win screen.
        for (int i = 0; i < 20; i++)
        {
            Jeu.Touche(KeyCode.Space, 30);
            Hote.Images(29);
        }
        Assert.NotNull(GameObject.Find("finGain"));
        Assert.Null(GameObject.Find("finPerte"));

        // Escape from the win returns to BatBastie at a fixed camera position, with the piloting
        // level at 10 and its gauge showing it.
        Jeu.Touche(KeyCode.Escape);
        Assert.Equal("BatBastie", Jeu.Scene);
        Assert.Equal(new Vector3(189, 3, 353), Jeu.Camera);
        Assert.Equal(10, Global.lvlPilotage);
        Assert.Equal("Pilotage : 10 %", Jeu.Texte("jaugePilotage"));
    }

    /// <summary>
    /// The button is pressed at (x, y) for one frame, then released while the pointer moves to
    /// (versX, versY) for one more frame.
    /// </summary>
    static void Glisser(float x, float y, float versX, float versY)
    {
        Hote.Souris(x, y);
        Hote.Appuyer(KeyCode.Mouse0);
        Hote.Images(1);
        Hote.Relacher(KeyCode.Mouse0);
        Hote.Souris(versX, versY);
        Hote.Images(1);
    }

    [Fact]
    public void UnePieceSurSaCibleResteEtMonteSaJaugeUneFois()
    {
        Jeu.Demarrer("Reparation");
        Transform piece = GameObject.Find("pieceReparation").transform;
        // A drop away from the target leaves the piece where it started and the level at 0.
        Glisser(340, 210, 600, 100);
        Assert.Equal(new Vector3(340, 210), piece.position);
        Assert.Equal(0, Global.lvlReparation);

        // A drop at (960, 340) snaps the piece to (940, 360) and adds 10.
        Glisser(340, 210, 960, 340);
        Assert.Equal(new Vector3(940, 360), piece.position);
        Assert.Equal(10, Global.lvlReparation);
        Assert.Equal("Vous avez augmenté votre jauge de réparation", Jeu.Texte("message_pieceReparation"));
        // Later drags, off and on the target, neither move the piece nor add a second 10, and
        // piloting stays untouched.
        Glisser(940, 360, 600, 100);
        Glisser(940, 360, 940, 360);
        Assert.Equal(new Vector3(940, 360), piece.position);
        Assert.Equal(10, Global.lvlReparation);
        Assert.Equal(0, Global.lvlPilotage);
    }

    [Fact]
    public void LePlateauDuRenard()
    {
        Jeu.Demarrer("Renard");
        grille g = GameObject.Find("Grid").GetComponent<grille>();
        move joueur = GameObject.Find("perso").GetComponent<move>();
        rotation lance = GameObject.Find("lance").GetComponent<rotation>();
        // A board with no obstacle but the border, the player on [1,1] and the fox on [8,8].
        for (int i = 1; i < 9; i++)
        {
            for (int j = 1; j < 9; j++)
            {
                g.status[i, j] = (i == 1 && j == 1) || (i == 8 && j == 8);
            }
        }
        // While the intro is up, D does not move the player.
        Jeu.Touche(KeyCode.D);
        Assert.Equal(1, joueur.positionX);

        Jeu.Touche(KeyCode.Escape);
        Assert.True(grille.inGame);
        Assert.Null(GameObject.Find("intro"));
        // One step right frees [1,1], marks it with a passage object, occupies [2,1] and shows 11
        // moves left.
        Jeu.Touche(KeyCode.D);
        Assert.Equal(2, joueur.positionX);
        Assert.False(g.status[1, 1]);
        Assert.True(g.status[2, 1]);
        Assert.NotNull(GameObject.Find("passage_1-1"));
        Assert.Equal("Vous pouvez encore vous déplacer de : 11 cases", Jeu.Texte("textTuyau"));

        // Obstacle, water and fire all stop a step.
        g.status[3, 1] = true;
        Jeu.Touche(KeyCode.D);
        g.status[3, 1] = false;
        g.statusEau[3, 1] = 1;
        Jeu.Touche(KeyCode.D);
        g.statusEau[3, 1] = 0;
        g.statusFeu[3, 1] = true;
        g.placementFeu[3, 1] = new GameObject("feu_3-1");
        Jeu.Touche(KeyCode.D);
        // None of the three blocked steps moved the player from column 2.
        Assert.Equal(2, joueur.positionX);

        // Space puts out the fire at [3,1], destroys its object and leaves water there.
        Jeu.Touche(KeyCode.Space);
        Assert.False(g.statusFeu[3, 1]);
        Assert.Null(GameObject.Find("feu_3-1"));
        Assert.Equal(1, g.statusEau[3, 1]);

        // With 50 or less in the reserve when it is checked, a spray does nothing.
        lance.reserve = 49;
        Jeu.Touche(KeyCode.Space);
        Assert.Equal(1, g.statusEau[3, 1]);

        // With the hose at its maximum, Q does not move the player back.
        joueur.tuyau = joueur.maxTuyau;
        Jeu.Touche(KeyCode.Q);
        Assert.Equal(2, joueur.positionX);

        // Z toward the occupied cell [2,2] is refused, so positionY stays 1.
        g.status[2, 2] = true;
        lance.reserve = 500;
        Jeu.Touche(KeyCode.Z);
        Assert.Equal(1, joueur.positionY);
        // With the fox placed on [2,2], Space shows the win text and sets stop.
        renard.positionX = 2;
        renard.positionY = 2;
        Jeu.Touche(KeyCode.Space);
        Assert.Equal("Bravo ! Vous avez gagné !", Jeu.Texte("fin"));
        Assert.True(grille.stop);
    }

    [Fact]
    public void LeTempsEcoulePerdLaPartie()
    {
        Jeu.Demarrer("Renard");
        Jeu.Touche(KeyCode.Escape);
        // Escape starts the timer, and the loss comes between 2990 and 3010 frames later.
        Hote.Images(2990);
        Assert.Null(Jeu.Texte("fin"));
        Hote.Images(20);
        Assert.Equal("Oh non ! Vous avez perdu ! ", Jeu.Texte("fin"));
        Assert.True(grille.stop);
    }
}
