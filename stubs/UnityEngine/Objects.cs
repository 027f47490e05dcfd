// Stand-in for Unity's engine (UnityEngine): game objects, components and transforms, with only the
// members the scripts call. Unity cannot run here; UnityPlayer.cs runs their frames as its player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Object
    {
        private string mName;
        internal bool destroyed;

        public virtual string name { get { return mName; } set { mName = value; } }

        /// A destroyed object tests false, as in Unity.
        public static implicit operator bool(Object obj)
        {
            // Unity also overloads == so that a destroyed object equals null. This stub has no
            // such operator, so only this conversion sees destruction.
            return (object)obj != null && !obj.destroyed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; any other original throws
            // InvalidCastException, while Unity also clones a component together with its object.
            GameObject clone = UnityPlayer.Clone((GameObject)original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            UnityPlayer.destroyQueue.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        private bool mActive = true;
        internal bool inScene;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            inScene = true;
            UnityPlayer.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return mActive; } }

        public bool activeInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity would also run OnEnable or OnDisable on the components.
            mActive = value;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// As the inspector does, a public GUIStyle field gets a new GUIStyle; Awake runs in the scene.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            foreach (var field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(GUIStyle))
                {
                    field.SetValue(component, new GUIStyle());
                }
            }
            if (inScene && activeInHierarchy)
            {
                UnityPlayer.Call(component, "Awake");
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                UnityPlayer.Call(component, methodName, value);
            }
        }

        /// Active objects only.
        public static GameObject Find(string name)
        {
            return UnityPlayer.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return UnityPlayer.objects.Find(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// World position and rotation only: a child does not follow its parent.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        private Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null) mParent.children.Remove(this);
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// A direct child only.
        public Transform FindChild(string name)
        {
            return children.Find(c => c.name == name);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude == 0) return;
            float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = (float)Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }
}
