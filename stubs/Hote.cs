// Stand-in for the Unity engine: the few calls by which the host (the example program, the tests)
// drives the frame loop, as the engine's player and its event system would.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Hote
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quitter;

        public static void EnregistrerScene(string nom, Action construire) { scenes[nom] = construire; }
        public static void ChargerScene(string nom) { Moteur.Charger(nom); }

        public static void Images(int nombre)
        {
            for (int i = 0; i < nombre; i++)
            {
                Moteur.Image();
            }
        }

        public static void Appuyer(KeyCode touche) { Input.voulues.Add(touche); }
        public static void Relacher(KeyCode touche) { Input.voulues.Remove(touche); }
        public static void Axe(string nom, float valeur) { Input.axes[nom] = valeur; }
        public static void Souris(float x, float y) { Input.mousePosition = new Vector3(x, y); }

        // Invokes the listeners of the active button of that name, then runs one frame.
        public static bool Cliquer(string nom)
        {
            GameObject o = GameObject.scene.Find(g => g.name == nom && g.activeInHierarchy && g.GetComponent<Button>() != null);
            if (o == null)
            {
                return false;
            }
            o.GetComponent<Button>().onClick.Invoke();
            Images(1);
            return true;
        }

        // An object kept out of the scene, as a prefab is, for Instantiate.
        public static GameObject Prefab(string nom)
        {
            GameObject o = new GameObject(nom);
            GameObject.scene.Remove(o);
            return o;
        }

        // The active objects of the scene, in creation order.
        public static List<GameObject> Objets()
        {
            return GameObject.scene.FindAll(o => o.activeInHierarchy);
        }
    }
}
