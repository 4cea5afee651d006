// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string ownName;
        internal bool dying, dead;

        public virtual string name { get => ownName; set => ownName = value; }

        /// <summary>False once destroyed, from the end of the frame of Destroy on.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.dead;

        /// <summary>
        /// The copy gets Quaternion.identity rather than the original's rotation, as Unity would
        /// give. Anything but a GameObject fails the cast with InvalidCastException, where Unity
        /// also clones components.
        /// </summary>
        public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position, rotation);

        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (GameObject part in g.Tree())
                {
                    part.dying = true;
                    part.components.ForEach(c => c.dying = true);
                }
            }
            else if (o)
            {
                o.dying = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, asset;

        public Transform transform { get; internal set; }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() => components.Where(c => !c.dying).OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>This object and all below it, parents first.</summary>
        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

        /// <summary>"A" anywhere, "A/B" a child by path, "/A" a root object only; active objects alone.</summary>
        public static GameObject Find(string path)
        {
            string[] names = path.TrimStart('/').Split('/');
            foreach (GameObject start in Engine.objects.Where(o => o.name == names[0] && !o.dying && o.activeInHierarchy))
            {
                if (path.StartsWith("/") && start.transform.parent is not null)
                {
                    continue;
                }
                GameObject found = start;
                foreach (string name in names.Skip(1))
                {
                    found = found?.transform.children.Select(t => t.gameObject).FirstOrDefault(c => c.name == name && c.activeSelf && !c.dying);
                }
                if (found is not null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public GUIText guiText => GetComponent<GUIText>();

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() =>
            gameObject.Tree().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c is not null);

        /// <summary>Called on the copy that Instantiate makes, for state that must not be shared.</summary>
        internal virtual void Copied() { }

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>A child keeps its offset from its parent; rotation and scale are its own.</summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Quaternion rotation { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Moves along world axes, whereas Unity's Translate defaults to the object's own rotated
        /// axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }
}
