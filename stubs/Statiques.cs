// Stand-in for the Unity engine (Input, Time, Random, Mathf, Debug, Cursor, RenderSettings,
// Application, WaitForSeconds, enums and attributes): not the engine, a plain replacement that lets
// the scripts of src/ run headless. The host (Hote) feeds the input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Z, Q, S, D, E, F, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, LeftShift, Mouse0 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> voulues = new HashSet<KeyCode>();
        static HashSet<KeyCode> tenues = new HashSet<KeyCode>(), avant = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        // Turns the keys the host holds into this frame's down / held / up states.
        internal static void NouvelleImage()
        {
            avant = tenues;
            tenues = new HashSet<KeyCode>(voulues);
        }

        public static bool GetKey(KeyCode k) { return tenues.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return tenues.Contains(k) && !avant.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !tenues.Contains(k) && avant.Contains(k); }

        /// <summary>
        /// An axis the host never set reads 0 here, where Unity throws for an axis that is missing
        /// from the input settings.
        /// </summary>
        public static float GetAxis(string nom)
        {
            float v;
            return axes.TryGetValue(nom, out v) ? v : 0;
        }
    }

    public static class Time
    {
        internal static long images;
        /// <summary>
        /// Time here counts frames at a fixed 60 per second, so time is frames / 60 and deltaTime
        /// is always 1/60, where Unity measures real elapsed time.
        /// </summary>
        public static float time { get { return (float)(images / 60.0); } }
        public static float deltaTime { get { return 1 / 60f; } }
    }

    public static class Random
    {
        static readonly System.Random generateur = new System.Random();
        public static float value { get { return (float)generateur.NextDouble(); } }
        // The maximum is left out.
        public static int Range(int min, int max) { return generateur.Next(min, max); }
    }

    public static class Mathf
    {
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }

        // Gradient noise on a square lattice: smooth, 0.5 on the lattice's points, within 0..1.
        public static float PerlinNoise(float x, float y)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            float u = Lisse(fx), v = Lisse(fy);
            float bas = Melange(Pente(x0, y0, fx, fy), Pente(x0 + 1, y0, fx - 1, fy), u);
            float haut = Melange(Pente(x0, y0 + 1, fx, fy - 1), Pente(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
            return Clamp((Melange(bas, haut, v) + 1) / 2, 0, 1);
        }

        static float Lisse(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
        static float Melange(float a, float b, float t) { return a + (b - a) * t; }

        static float Pente(int i, int j, float dx, float dy)
        {
            uint h = (uint)(i * 374761393 + j * 668265263);
            h = (h ^ (h >> 13)) * 1274126177;
            double angle = (h >> 8) * (2 * Math.PI / (1 << 24));
            return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class RenderSettings
    {
        public static Material skybox = new Material();
    }

    public static class Application
    {
        /// <summary>
        /// Only raises the host's flag, where Unity's Quit closes the running application.
        /// </summary>
        public static void Quit() { Hote.quitter = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float secondes;
        public WaitForSeconds(float seconds) { secondes = seconds; }
    }

    public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }

    public class HideInInspector : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active, demandee;
        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static void LoadScene(string name) { demandee = name; }
    }
}
