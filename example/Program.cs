using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's host part: registers the scenes, starts one, runs the frame loop and reads
/// one command a line from standard input. The game itself runs in src/.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scenes.Enregistrer();
        Hote.ChargerScene(args.Length > 0 ? args[0] : "Intro");
        string ligne;
        while (!Hote.quitter && (ligne = Console.ReadLine()) != null && ligne.Trim() != "quit")
        {
            string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Commande(mots);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + ligne);
            }
        }
    }

    static void Commande(string[] mots)
    {
        switch (mots.Length == 0 ? "" : mots[0])
        {
            case "":
                break;
            case "key":
                Appui(mots[1], 1);
                break;
            case "hold":
                Appui(mots[1], int.Parse(mots[2]));
                break;
            case "axis":
                Hote.Axe(string.Join(" ", mots, 1, mots.Length - 2), Nombre(mots[mots.Length - 1]));
                break;
            case "mouse":
                Hote.Souris(Nombre(mots[1]), Nombre(mots[2]));
                break;
            case "click":
                if (!Hote.Cliquer(mots[1]))
                {
                    Console.WriteLine("no active button " + mots[1]);
                }
                break;
            case "wait":
                Hote.Images(int.Parse(mots[1]));
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                if (Global.camera)
                {
                    Console.WriteLine("camera " + Global.camera.transform.position);
                }
                foreach (GameObject o in Hote.Objets())
                {
                    if (o.GetComponent<Text>() != null)
                    {
                        Console.WriteLine(o.name + ": " + o.GetComponent<Text>().text.Replace("\n", " | "));
                    }
                }
                break;
            case "objects":
                foreach (GameObject o in Hote.Objets())
                {
                    string chemin = o.name;
                    for (Transform t = o.transform.parent; t != null; t = t.parent)
                    {
                        chemin = t.name + "/" + chemin;
                    }
                    string ligne = chemin + " " + o.transform.position;
                    if (o.GetComponent<Image>() != null)
                    {
                        ligne += " alpha " + o.GetComponent<Image>().color.a.ToString(CultureInfo.InvariantCulture);
                    }
                    if (o.GetComponent<Light>() != null)
                    {
                        ligne += " intensity " + o.GetComponent<Light>().intensity.ToString("F3", CultureInfo.InvariantCulture);
                    }
                    Console.WriteLine(ligne);
                }
                break;
            default:
                throw new FormatException();
        }
    }

    // The key is held for that many frames; its release shows in the next frame.
    static void Appui(string nom, int images)
    {
        KeyCode touche = (KeyCode)Enum.Parse(typeof(KeyCode), nom);
        Hote.Appuyer(touche);
        Hote.Images(images);
        Hote.Relacher(touche);
    }

    static float Nombre(string texte)
    {
        return float.Parse(texte, CultureInfo.InvariantCulture);
    }
}
