// Stand-in for the Unity engine (not Unity itself): objects, components and the transform
// hierarchy, with only the members that the game's scripts and the host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Takes effect at once and sends no OnDisable or OnDestroy, unlike Unity, which destroys
        /// the object after the current Update loop and sends those messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null, original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Activate(copy);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.Objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        /// <summary>Active itself and under active parents; a prefab is never in play.</summary>
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Host.Activate(this);
            else if (was && !activeInHierarchy)
                Host.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Activate(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>The object's own components, then those of its active descendants.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>()
                .Concat(transform.children.Where(c => c.gameObject.active).SelectMany(c => c.gameObject.GetComponentsInChildren<T>()))
                .ToArray();
        }

        /// <summary>The active object of that name, or of a path such as "Parent/Name".</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            return Host.Objects.FirstOrDefault(o =>
            {
                Transform t = o.transform;
                for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                    if (t == null || t.gameObject.name != parts[i])
                        return false;
                return true;
            });
        }

        internal GameObject Copy(Transform parent, string copyName)
        {
            GameObject copy = new GameObject(copyName) { active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components)
            {
                Component cc = c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, child.gameObject.name);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Awake has run; OnEnable has run since the object last became active; Start has run.</summary>
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }
    }

    /// <summary>World position is the parent's position plus localPosition; rotation turns about z.</summary>
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Ignores the parent's rotation and scale, unlike Unity, whose world position applies
            // both.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds only zAngle, straight onto the quaternion's z, and ignores xAngle and yAngle,
            // unlike Unity, which turns the rotation by all three Euler angles.
            rotation.z += zAngle;
        }
    }
}
