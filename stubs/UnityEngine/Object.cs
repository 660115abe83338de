// Stand-in for the Unity engine: objects, components and the transform hierarchy that the game's
// scripts use. Only the members that the scripts and the host call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Copies a GameObject, its components' field values and its children into the current
        /// scene, then wakes the copy's behaviours.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original is handled here, and the rotation is ignored; Unity also
            // accepts a component, copying its whole object and returning the copied component.
            GameObject copy = EngineLoop.Copy(original as GameObject, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            EngineLoop.Wake(copy);
            return copy as T;
        }

        /// <summary>
        /// The object is removed at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject).ForHierarchy(o => o.destroyed = true);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject).ForHierarchy(o => o.sceneIndex = -1);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal int sceneIndex;
        internal bool destroyed;
        internal bool activeSelf = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// An object outside the scene is a prefab: never updated, found or shown.
        /// </summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                EngineLoop.Add(this);
            }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { set { SetActive(value); } }

        public Scene scene { get { return new Scene(sceneIndex); } }

        /// <summary>
        /// Only the flag changes here; Unity also calls the behaviours' OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default;
        }

        /// <summary>
        /// Searches this object, then its active children depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
            {
                ForHierarchy(o =>
                {
                    if (o.activeInHierarchy)
                    {
                        found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)(object)c));
                    }
                });
            }
            return found.ToArray();
        }

        /// <summary>
        /// The name is matched whole here; Unity treats a name containing slashes as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineLoop.FindActive(o => o.name == name);
        }

        /// <summary>
        /// Any tag string is accepted here; Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineLoop.FindActive(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.FindAllActive(o => o.tag == tag);
        }

        internal void ForHierarchy(Action<GameObject> action)
        {
            action(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.ForHierarchy(action);
            }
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

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        /// <summary>
        /// Instantiate's copy of this component's field values onto another object.
        /// </summary>
        internal virtual Component CopyTo(GameObject target)
        {
            // MemberwiseClone is shallow, so a field pointing at the original's own objects or
            // components still points there in the copy, whereas Unity's Instantiate redirects
            // such references to the copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            target.components.Add(copy);
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.StartCoroutine(this, routine);
        }

        internal override Component CopyTo(GameObject target)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(target);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    /// <summary>
    /// Position relative to the parent; rotation and scale are not modelled beyond Rotate's record.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in the engine.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        internal override Component CopyTo(GameObject target)
        {
            target.transform.localPosition = localPosition;
            return target.transform;
        }
    }
}
