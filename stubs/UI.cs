// Stand-in for the Unity engine's UI (UnityEngine.UI): not the engine, plain components that keep
// their values; nothing is drawn. The host's click invokes a Button's listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class RawImage : Component
    {
        public Texture texture;
        /// <summary>
        /// Stays null when no texture is set, where Unity's RawImage falls back to a white texture.
        /// </summary>
        public Texture mainTexture { get { return texture; } }
    }

    public class Text : Component
    {
        public Font font;
        public string text = "";
        public TextAnchor alignment;
        public Color color = new Color(0, 0, 0, 1);
        public bool resizeTextForBestFit;
        public int resizeTextMaxSize;
    }

    public class Button : Component
    {
        public readonly EvenementClic onClick = new EvenementClic();

        public class EvenementClic
        {
            readonly List<Action> ecouteurs = new List<Action>();
            public void AddListener(Action action) { ecouteurs.Add(action); }
            internal void Invoke() { ecouteurs.ForEach(a => a()); }
        }
    }

    public class CanvasScaler : Component
    {
        public enum ScaleMode { ScaleWithScreenSize }
        public enum ScreenMatchMode { MatchWidthOrHeight }
        public ScaleMode uiScaleMode;
        public Vector2 referenceResolution;
        public ScreenMatchMode screenMatchMode;
        public float matchWidthOrHeight;
    }
}
