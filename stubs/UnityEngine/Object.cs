// Stands in for the Unity engine's scene objects (Object, GameObject, Component, MonoBehaviour,
// Transform, RectTransform): only what the game's scripts and the example call, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's scene objects with plain lists, each GameObject holding its components and
    /// joining Host.roots until parented.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A copy of the whole object with its children and components, at the scene's root.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // The copy keeps the original's name, where Unity appends (Clone).
            GameObject copy = original.Copy();
            foreach (Transform child in original.transform) {
                Instantiate(child.gameObject).transform.parent = copy.transform;
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is accepted and it leaves the scene at once; Unity also takes
            // components and destroys after the current frame.
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            Host.roots.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        private List<Component> components = new List<Component>();
        private bool active = true;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            // Every object of this game's scene sits on a Canvas, where Unity gives each a RectTransform.
            AddComponent<RectTransform>();
            Host.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>The object's own components first, then its children's, depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            // Inactive children are included here, while Unity's parameterless form skips them.
            return Tree().SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Host.ActiveObjects().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag matches and an untagged object holds null, where Unity throws for an
            // undefined tag and reports Untagged.
            return Host.ActiveObjects().Where(o => o.tag == tag).ToArray();
        }

        private IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.Tree()));
        }

        /// <summary>This object and its components without its children, added at the scene's root.</summary>
        internal GameObject Copy()
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.Copy(copy)).ToList();
            Host.roots.Add(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        private List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localScale = Vector3.one;

        /// <summary>Moves the object under another, or to the scene's root for null.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform != null) { parentTransform.children.Remove(this); } else { Host.roots.Remove(gameObject); }
                parentTransform = value;
                if (value != null) { value.children.Add(this); } else { Host.roots.Add(gameObject); }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal override Component Copy(GameObject owner)
        {
            Transform copy = (Transform)base.Copy(owner);
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
