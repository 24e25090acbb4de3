// Stand-in for the Unity engine (assets, Resources.Load and the engine's own components): not the
// engine, plain replacements that let the scripts of src/ run headless. Nothing is drawn or heard:
// a clip or a movie only keeps its state.
using System;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        internal Texture2D texture;
        internal Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Font : Object { }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> valeurs = new System.Collections.Generic.Dictionary<string, float>();
        public void SetFloat(string nom, float valeur) { valeurs[nom] = valeur; }
    }

    // A clip of a set length: it plays until that length has passed, for ever when it loops.
    public class MovieTexture : Texture
    {
        readonly float duree;
        float debut;
        bool lance;
        public bool loop;
        public AudioClip audioClip = new AudioClip();

        public MovieTexture(float duree) { this.duree = duree; }
        public void Play() { lance = true; debut = Time.time; }
        public void Stop() { lance = false; }
        public bool isPlaying { get { return lance && (loop || Time.time - debut < duree); } }
    }

    public static class Resources
    {
        // Reads the folder Resources/ copied beside the build: a .txt file, then a .png one.
        public static Object Load(string path)
        {
            string chemin = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(chemin + ".txt"))
            {
                return new TextAsset(File.ReadAllText(chemin + ".txt"));
            }
            if (File.Exists(chemin + ".png"))
            {
                byte[] png = File.ReadAllBytes(chemin + ".png");
                return new Texture2D(Entier(png, 16), Entier(png, 20));
            }
            return null;
        }

        static int Entier(byte[] octets, int i)
        {
            return octets[i] << 24 | octets[i + 1] << 16 | octets[i + 2] << 8 | octets[i + 3];
        }
    }

    public class Light : Component
    {
        public float intensity = 1;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        internal bool joue;
        public void Play() { joue = true; }
        public void Stop() { joue = false; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Upright capsule: the frame loop tests overlaps with it.
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        internal bool Touche(CapsuleCollider autre)
        {
            Vector3 a = transform.position + center;
            Vector3 b = autre.transform.position + autre.center;
            float dx = a.x - b.x, dz = a.z - b.z;
            float ecart = Math.Max(0, Math.Abs(a.y - b.y) - Math.Max(0, height / 2 - radius) - Math.Max(0, autre.height / 2 - autre.radius));
            float r = radius + autre.radius;
            return dx * dx + dz * dz + ecart * ecart < r * r;
        }
    }
}
