// Stand-in for the Unity engine (Object, GameObject, Component, MonoBehaviour): not the engine,
// a plain replacement that lets the scripts of src/ run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool detruit;
        public virtual string name { get; set; }

        // As in the engine, a destroyed object counts as null.
        public static implicit operator bool(Object o) { return !EstNul(o); }
        public static bool operator ==(Object a, Object b) { return EstNul(a) ? EstNul(b) : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return (object)this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool EstNul(Object o) { return (object)o == null || o.detruit; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copie = ((GameObject)original).Cloner();
            copie.transform.position = position;
            copie.transform.rotation = rotation;
            return copie;
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                obj.Detruire();
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is Component ? ((Component)obj).transform : ((GameObject)obj).transform;
            while (t.parent != null)
            {
                t = t.parent;
            }
            t.gameObject.garde = true;
        }

        internal virtual void Detruire()
        {
            detruit = true;
        }
    }

    public sealed class GameObject : Object
    {
        // Every GameObject of the scene, in creation order; prefabs made by the host stay out.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> composants = new List<Component>();
        internal bool garde;
        bool actif = true;

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return actif; } }
        internal bool activeInHierarchy { get { return actif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform();
            Attacher(transform);
            scene.Add(this);
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public void SetActive(bool etat)
        {
            actif = etat;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Ajouter(c);
            return c;
        }

        void Ajouter(Component c)
        {
            // Any UI component gives its object a RectTransform, as in the engine.
            if (c.GetType().Namespace == "UnityEngine.UI" && !(transform is RectTransform))
            {
                RectTransform rt = new RectTransform();
                transform.Remplacer(rt);
                composants[0] = rt;
                rt.gameObject = this;
                transform = rt;
            }
            Attacher(c);
            Moteur.Message(c, "Awake");
        }

        void Attacher(Component c)
        {
            c.gameObject = this;
            composants.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in composants)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name && o.activeInHierarchy);
        }

        internal override void Detruire()
        {
            base.Detruire();
            foreach (Transform enfant in transform.enfants.ToArray())
            {
                enfant.gameObject.Detruire();
            }
            foreach (Component c in composants)
            {
                c.detruit = true;
            }
            transform.SetParent(null);
            scene.Remove(this);
        }

        // Copies the object with its components' field values and its children, into the scene.
        internal GameObject Cloner()
        {
            GameObject copie = new GameObject(name);
            copie.actif = actif;
            copie.transform.localPosition = transform.localPosition;
            copie.transform.localRotation = transform.localRotation;
            foreach (Component c in composants)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component n = (Component)Activator.CreateInstance(c.GetType());
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(n, f.GetValue(c));
                    }
                }
                copie.Ajouter(n);
            }
            foreach (Transform enfant in transform.enfants)
            {
                GameObject e = enfant.gameObject.Cloner();
                e.transform.parentT = copie.transform;
                copie.transform.enfants.Add(e.transform);
                e.transform.localPosition = enfant.localPosition;
                e.transform.localRotation = enfant.localRotation;
            }
            return copie;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        internal override void Detruire()
        {
            base.Detruire();
            gameObject.composants.Remove(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool demarre;

        public void StartCoroutine(IEnumerator routine)
        {
            Moteur.Avancer(new Moteur.Routine { proprietaire = this, suite = routine });
        }
    }
}
