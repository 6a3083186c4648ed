// Stand-in for the Unity engine (no engine runs here): scene objects, components and behaviours,
// with the members the game's scripts call and what the start program needs to build a scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject copies here; Unity's Instantiate also takes a component, cloning
            // its whole object and returning the copy's component.
            return (T)(Object)(original as GameObject).Copy();
        }

        public static void Destroy(Object obj)
        {
            Player.Destroy(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        /// <summary>A new object joins the running scene, as in the engine.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Player.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; Unity also calls OnEnable or OnDisable.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
        }

        /// <summary>Instantiate: the copy's fields that pointed at this object's own parts point at the copy's.</summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            Dictionary<object, object> own = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [this] = copy };
            foreach (Component component in components)
            {
                Component clone = component.Clone();
                own[component] = clone;
                copy.Attach(clone);
            }
            foreach (Component clone in copy.components)
                for (System.Type type = clone.GetType(); type != null; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(clone) is object value && own.TryGetValue(value, out object mine))
                            field.SetValue(clone, mine);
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

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        public void Rotate(Vector3 eulers)
        {
            // Only z turns here; Unity's Rotate turns all three axes.
            rotation = Quaternion.Euler(new Vector3(0, 0, rotation.eulerAngles.z + eulers.z));
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Invoke { behaviour = this, method = methodName, time = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Player.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Player.routines.Add((this, routine));
        }
    }
}
