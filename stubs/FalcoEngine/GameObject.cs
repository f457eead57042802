// A stand-in for Falco Engine's scripting API: objects, their transforms and their scripts.
using System.Collections.Generic;

namespace FalcoEngine
{
    public class GameObject
    {
        public string name;
        public bool enabled = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.objects.Add(this);
        }

        // Active when this object and every object above it is enabled.
        public bool activeInHierarchy => enabled && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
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

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Transform
    {
        public GameObject gameObject;
        // The object this one hangs under: it moves and turns with it.
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
        }

        // Objects look along -z: right is +x and up is +y.
        public Vector3 forward => rotation * new Vector3(0, 0, -1);
    }

    public class Component
    {
        public GameObject gameObject;
        public bool enabled = true;

        public Transform transform => gameObject.transform;
        public AudioSource audioSource => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }
}
