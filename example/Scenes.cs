using System;
using UnityEngine;
using UnityEngine.UI;
using Mission = Personnage.NumeroMission;

/// <summary>
/// The scenes' contents as the engine's scene files would hold them: objects, components, the
/// values set in the inspector and the prefabs. Each builder is registered under its scene's name.
/// </summary>
public static class Scenes
{
    public static void Enregistrer()
    {
        Hote.EnregistrerScene("Intro", () => Ecran("Canvas", Video.TypeVideo.Intro, 3));
        Hote.EnregistrerScene("Main", () =>
        {
            Campus(new Vector3(0, 1, 0));
            Perso("Fadila", Mission.Mission1Fadila, new Vector3(0, 1, 6));
            Perso("Gardien", Mission.Mission2Gardien, new Vector3(6, 1, 6));
            Perso("Etudiant", Mission.PasDeMission, new Vector3(-6, 1, 6));
            Porte("BatBastie", new Vector3(0, 1, -6));
            Porte("BatMermoz", new Vector3(6, 1, -6));
            Porte("BatBleriot", new Vector3(-6, 1, -6));
            Objet("Halo", new Vector3(0, 5, 0), typeof(Light), typeof(ScriptHalo));
        });
        Hote.EnregistrerScene("BatBastie", () =>
        {
            Campus(new Vector3(189, 3, 345));
            Perso("Tiny", Mission.Mission3Tiny, new Vector3(195, 3, 345));
            Perso("Wable", Mission.Mission7Wable, new Vector3(183, 3, 345));
            Perso("Pirat", Mission.ConnaissancesPirat, new Vector3(195, 3, 353));
            Perso("Lelievre", Mission.ConnaissancesLelievre, new Vector3(183, 3, 353));
            Porte("Main", new Vector3(189, 3, 339));
            // Six steps beyond where Move puts the player back from Pilotage.
            Porte("Pilotage", new Vector3(189, 3, 359));
        });
        Hote.EnregistrerScene("BatMermoz", () =>
        {
            Campus(new Vector3(100, 1, 0));
            Perso("Fournerie", Mission.ConnaissancesFournerie, new Vector3(100, 1, 6));
            Perso("LeCadet", Mission.ConnaissancesLeCadet, new Vector3(106, 1, 6));
            Perso("Lepage", Mission.Lepage, new Vector3(94, 1, 6));
            Porte("Main", new Vector3(100, 1, -6));
            Porte("BatMermoz5e", new Vector3(106, 1, -6));
        });
        Hote.EnregistrerScene("BatMermoz5e", () =>
        {
            Campus(new Vector3(257, 11, 165));
            Perso("Mouren", Mission.Mission8Mouren, new Vector3(263, 11, 173));
            Perso("Rialland", Mission.ConnaissancesRialland, new Vector3(251, 11, 173));
            Porte("BatMermoz", new Vector3(257, 11, 159));
            // Six steps beyond where Move puts the player back from Maslow.
            Porte("Maslow", new Vector3(257, 11, 179));
        });
        Hote.EnregistrerScene("BatBleriot", () =>
        {
            Campus(new Vector3(-100, 1, 0));
            Perso("Hautbois", Mission.ConnaissancesHautbois, new Vector3(-100, 1, 6));
            Perso("Clech", Mission.ConnaissancesClech, new Vector3(-94, 1, 6));
            Perso("Zeh", Mission.ConnaissancesZeh, new Vector3(-106, 1, 6));
            Porte("Main", new Vector3(-100, 1, -6));
            Ecran("Ecran", Video.TypeVideo.Normal, 2);
        });
        Hote.EnregistrerScene("Pilotage", Pilotage);
        Hote.EnregistrerScene("Reparation", Reparation);
        Hote.EnregistrerScene("Renard", Renard);
        Hote.EnregistrerScene("Maslow", () => Objet("Maslow", new Vector3(), typeof(Retour)));
    }

    static GameObject Objet(string nom, Vector3 position, params Type[] composants)
    {
        GameObject o = new GameObject(nom, composants);
        o.transform.localPosition = position;
        return o;
    }

    static GameObject Enfant(GameObject parent, string nom, Vector3 position, params Type[] composants)
    {
        GameObject o = Objet(nom, new Vector3(), composants);
        o.transform.SetParent(parent.transform);
        o.transform.localPosition = position;
        return o;
    }

    // A Text under the canvas, shown or hidden at start.
    static GameObject Texte(GameObject canvas, string nom, string texte, bool actif)
    {
        GameObject o = Enfant(canvas, nom, new Vector3(0, 250), typeof(Text));
        o.GetComponent<Text>().text = texte;
        o.SetActive(actif);
        return o;
    }

    // The canvas sits at the middle of the 1280 x 720 screen.
    static GameObject Canvas(params Type[] composants)
    {
        return Objet("Canvas", new Vector3(640, 360), composants);
    }

    static void Ecran(string nom, Video.TypeVideo type, float secondes)
    {
        Video video = Objet(nom, new Vector3(640, 360)).AddComponent<Video>();
        video.typeVideo = type;
        video.movieTexture = new MovieTexture(secondes);
    }

    // The player's camera, the canvas with its interface and logbook.
    static void Campus(Vector3 depart)
    {
        GameObject camera = Objet("Camera", depart, typeof(CapsuleCollider));
        Move move = camera.AddComponent<Move>();
        move.bruitDePas = new AudioClip[] { new AudioClip(), new AudioClip() };
        move.clic = new AudioClip();
        move.ambiance = new AudioClip();

        GameObject canvas = Canvas();
        GameObject panneau = Enfant(canvas, "Encyclopedie", new Vector3(), typeof(Image));
        panneau.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        panneau.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        panneau.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        panneau.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        Encyclopedie encyclopedie = panneau.AddComponent<Encyclopedie>();
        encyclopedie.textureBouton = Resources.Load("Images/fondBouton") as Texture2D;
        canvas.AddComponent<GUI>().encyclopedie = encyclopedie;
    }

    static void Perso(string nom, Mission mission, Vector3 position)
    {
        GameObject o = Objet(nom, position, typeof(CapsuleCollider));
        o.GetComponent<CapsuleCollider>().radius = 1;
        Personnage personnage = o.AddComponent<Personnage>();
        personnage.file = Resources.Load("Dialogues/" + nom) as TextAsset;
        personnage.numeroMission = mission;
    }

    static void Porte(string scene, Vector3 position)
    {
        GameObject o = Objet("Porte" + scene, position, typeof(CapsuleCollider));
        o.GetComponent<CapsuleCollider>().radius = 1;
        o.GetComponent<CapsuleCollider>().isTrigger = true;
        o.AddComponent<ChangeScene>().sceneSuivante = scene;
    }

    static void Pilotage()
    {
        GameObject canvas = Canvas(typeof(CanvasScaler));
        Pilotage pilotage = canvas.AddComponent<Pilotage>();
        pilotage.fond = Enfant(canvas, "fond", new Vector3(0, 1000), typeof(Image));
        pilotage.vaisseau = Enfant(canvas, "vaisseau", new Vector3(0, -250), typeof(Image));
        pilotage.menu = Texte(canvas, "menu", "Espace pour décoller, puis maintenir Espace pour aller à droite. Echap pour quitter.", true);
        pilotage.finGain = Texte(canvas, "finGain", "Bravo, le vaisseau est arrivé ! Espace pour rejouer, Echap pour quitter.", false);
        pilotage.finPerte = Texte(canvas, "finPerte", "Perdu, le vaisseau est sorti de sa route. Espace pour rejouer.", false);
    }

    static void Reparation()
    {
        GameObject canvas = Canvas(typeof(CanvasScaler));
        RectTransform cible = Enfant(canvas, "cible", new Vector3(300, 0), typeof(Image)).GetComponent<RectTransform>();
        Piece(canvas, "piecePilotage", DragDrop.jaugeAAugmenter.Pilotage, new Vector3(-300, 150), cible);
        Piece(canvas, "pieceReparation", DragDrop.jaugeAAugmenter.Reparation, new Vector3(-300, -150), cible);
    }

    static void Piece(GameObject canvas, string nom, DragDrop.jaugeAAugmenter jauge, Vector3 position, RectTransform cible)
    {
        DragDrop piece = Enfant(canvas, nom, position, typeof(Image)).AddComponent<DragDrop>();
        piece.jauge = jauge;
        piece.pourcentJauge = 10;
        piece.cible = cible;
        piece.message = Texte(canvas, "message_" + nom, "", true);
    }

    static void Renard()
    {
        grille plateau = Objet("Grid", new Vector3()).AddComponent<grille>();
        plateau.tailleGrille = 10;
        plateau.cube = Hote.Prefab("cube");
        plateau.feu = Hote.Prefab("feu");

        GameObject perso = Objet("perso", new Vector3());
        move joueur = perso.AddComponent<move>();
        joueur.mygrille = plateau;
        joueur.maxTuyau = 12;
        joueur.tuyau3D = Hote.Prefab("tuyau");
        rotation lance = Enfant(perso, "lance", new Vector3(), typeof(rotation)).GetComponent<rotation>();
        lance.eau3D = Hote.Prefab("eau");

        renard fox = Objet("renard", new Vector3()).AddComponent<renard>();
        fox.labyrinth = plateau.gameObject;
        fox.movePerso = joueur;

        GameObject canvas = Canvas();
        userInterface ui = canvas.AddComponent<userInterface>();
        ui.move = joueur;
        ui.rotation = lance;
        ui.textReserve = Texte(canvas, "textReserve", "", true).GetComponent<Text>();
        ui.textTuyau = Texte(canvas, "textTuyau", "", true).GetComponent<Text>();
        ui.textTimer = Texte(canvas, "textTimer", "", true).GetComponent<Text>();
        ui.fin = Texte(canvas, "fin", "", false).GetComponent<Text>();
        ui.intro = Enfant(canvas, "intro", new Vector3(), typeof(RawImage));
        ui.intro.GetComponent<RawImage>().texture = new MovieTexture(5);
        ui.quitter = Enfant(canvas, "quitter", new Vector3(0, -300), typeof(Image), typeof(Button)).GetComponent<Button>();
    }
}
