// Stand-in for the Unity engine (Transform, RectTransform): not the engine, a plain replacement
// that lets the scripts of src/ run headless. No scale; a UI element with no UI parent lays out
// against a 1280 x 720 screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> enfants = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentT; } }
        public int childCount { get { return enfants.Count; } }

        public Transform GetChild(int index)
        {
            return enfants[index];
        }

        // Keeps the world position and rotation, as the engine's SetParent does by default.
        public void SetParent(Transform nouveau)
        {
            SetParent(nouveau, true);
        }

        // With false, the local position and rotation are kept.
        public void SetParent(Transform nouveau, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentT != null)
            {
                parentT.enfants.Remove(this);
            }
            parentT = nouveau;
            if (nouveau != null)
            {
                nouveau.enfants.Add(this);
            }
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
            set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void Rotate(Vector3 angles)
        {
            localRotation = localRotation * Quaternion.Euler(angles);
        }

        // Hands this transform's place in the hierarchy to the one that replaces it.
        internal void Remplacer(Transform autre)
        {
            autre.localPosition = localPosition;
            autre.localRotation = localRotation;
            autre.parentT = parentT;
            if (parentT != null)
            {
                parentT.enfants[parentT.enfants.IndexOf(this)] = autre;
            }
            foreach (Transform enfant in enfants)
            {
                enfant.parentT = autre;
                autre.enfants.Add(enfant);
            }
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        Vector2 sizeDelta = new Vector2(100, 100);

        // The parent's size and pivot; the screen's when the parent is no UI element.
        Rect Cadre()
        {
            RectTransform p = parent as RectTransform;
            return p == null ? new Rect(-640, -360, 1280, 720) : p.rect;
        }

        public Rect rect
        {
            get
            {
                // A UI element at the root is a canvas: it covers the screen.
                if (parent == null)
                {
                    return Cadre();
                }
                Rect c = Cadre();
                float w = c.width * (anchorMax.x - anchorMin.x) + sizeDelta.x;
                float h = c.height * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }

        // The pivot's place measured from the anchors' point, itself placed by the pivot.
        Vector2 Ancre()
        {
            Rect c = Cadre();
            return new Vector2(c.x + c.width * (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x),
                c.y + c.height * (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y));
        }

        public Vector2 anchoredPosition
        {
            get { Vector2 a = Ancre(); return new Vector2(localPosition.x - a.x, localPosition.y - a.y); }
            set { Vector2 a = Ancre(); localPosition = new Vector3(a.x + value.x, a.y + value.y, localPosition.z); }
        }

        public Vector2 offsetMin
        {
            get { Vector2 p = anchoredPosition; return new Vector2(p.x - sizeDelta.x * pivot.x, p.y - sizeDelta.y * pivot.y); }
            set
            {
                Vector2 d = value - offsetMin;
                Vector2 p = anchoredPosition;
                sizeDelta = sizeDelta - d;
                anchoredPosition = new Vector2(p.x + d.x * (1 - pivot.x), p.y + d.y * (1 - pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get { Vector2 p = anchoredPosition; return new Vector2(p.x + sizeDelta.x * (1 - pivot.x), p.y + sizeDelta.y * (1 - pivot.y)); }
            set
            {
                Vector2 d = value - offsetMax;
                Vector2 p = anchoredPosition;
                sizeDelta = sizeDelta + d;
                anchoredPosition = new Vector2(p.x + d.x * pivot.x, p.y + d.y * pivot.y);
            }
        }
    }
}
