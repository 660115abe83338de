// Stand-in for the Unity engine: the engine's loop, this stand-in's own small class. The host
// registers a builder for each scene, runs frames and plays the player's clicks and drags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int resumeFrame;
        }

        internal const float deltaTime = 1f / 60;
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;
        internal static int sceneIndex = -1;
        internal static string pendingScene;

        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Scenes get their build index in the order they are registered.
        /// </summary>
        public static void RegisterScene(string name, Action builder)
        {
            if (!sceneNames.Contains(name))
            {
                sceneNames.Add(name);
            }
            builders[name] = builder;
        }

        /// <summary>
        /// A placeholder that belongs to no scene until Instantiate copies it.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// One frame: a pending scene load, Start, Update, the coroutines whose wait is over, then
        /// the removal of destroyed objects.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (IsLive(behaviour) && !behaviour.started)
                {
                    WakeBehaviour(behaviour);
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (IsLive(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.resumeFrame <= frameCount && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            RemoveDestroyed();
        }

        /// <summary>
        /// A click on a Button selects it and invokes its onClick; on any other object it sends
        /// OnMouseDown and OnMouseUp. Inactive objects cannot be clicked.
        /// </summary>
        public static void Click(GameObject target)
        {
            if (!target.activeInHierarchy)
            {
                return;
            }
            Button button = target.GetComponent<Button>();
            if (button == null)
            {
                Press(target);
                Send(target, "OnMouseUp");
            }
            else if (button.interactable)
            {
                EventSystem.current.SetSelectedGameObject(target);
                try
                {
                    button.onClick.Invoke();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
        }

        /// <summary>
        /// Presses on the object, moves the mouse to x over some frames, and releases.
        /// </summary>
        public static void Drag(GameObject target, float x)
        {
            const int steps = 10;
            Press(target);
            Vector3 start = Input.mousePosition;
            for (int i = 1; i <= steps; i++)
            {
                Input.mousePosition = new Vector3(start.x + (x - start.x) * i / steps, start.y, start.z);
                Frame();
            }
            Send(target, "OnMouseUp");
        }

        static void Press(GameObject target)
        {
            Input.mousePosition = target.transform.position;
            Input.buttonDown = true;
            Send(target, "OnMouseDown");
            Input.buttonDown = false;
        }

        static void Send(GameObject target, string message)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Call(behaviour, message);
                }
            }
        }

        internal static void Add(GameObject created)
        {
            created.sceneIndex = sceneIndex;
            objects.Add(created);
        }

        internal static string SceneName(int index)
        {
            return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "DontDestroyOnLoad";
        }

        internal static GameObject[] FindAll(Predicate<GameObject> match)
        {
            return objects.FindAll(o => !o.destroyed && match(o)).ToArray();
        }

        internal static GameObject[] FindAllActive(Predicate<GameObject> match)
        {
            return FindAll(o => o.activeInHierarchy && match(o));
        }

        internal static GameObject FindActive(Predicate<GameObject> match)
        {
            GameObject[] found = FindAllActive(match);
            return found.Length > 0 ? found[0] : null;
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            foreach (Component component in original.components)
            {
                component.CopyTo(copy);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Awake then OnEnable on each active behaviour of the object and its children.
        /// </summary>
        internal static void Wake(GameObject created)
        {
            foreach (MonoBehaviour behaviour in created.GetComponentsInChildren<MonoBehaviour>())
            {
                WakeBehaviour(behaviour);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Runs the coroutine to its next yield. A wait is counted in whole frames, so coroutines
        /// started on different frames never end on the same one.
        /// </summary>
        static void Step(Routine routine)
        {
            bool more = false;
            try
            {
                more = !routine.owner.gameObject.destroyed && routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            int frames = wait == null ? 1 : (int)Math.Ceiling(wait.seconds / deltaTime - 0.001);
            routine.resumeFrame = frameCount + Math.Max(1, frames);
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes the
        /// new behaviours in creation order.
        /// </summary>
        static void Load(string name)
        {
            pendingScene = null;
            if (!builders.ContainsKey(name))
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (GameObject loaded in objects)
            {
                if (loaded.sceneIndex != -1)
                {
                    loaded.destroyed = true;
                }
            }
            RemoveDestroyed();
            sceneIndex = sceneNames.IndexOf(name);
            builders[name]();
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                WakeBehaviour(behaviour);
            }
        }

        static void RemoveDestroyed()
        {
            foreach (GameObject removed in objects.FindAll(o => o.destroyed))
            {
                removed.transform.parent?.children.Remove(removed.transform);
            }
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject live in FindAllActive(o => true))
            {
                foreach (Component component in live.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        found.Add(behaviour);
                    }
                }
            }
            return found;
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void WakeBehaviour(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
                Call(behaviour, "OnEnable");
            }
        }

        /// <summary>
        /// The scripts' lifecycle and mouse methods are private, so they are found by reflection.
        /// An exception is reported and the frame goes on, as in the engine.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string method)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, method)] = info;
            }
            try
            {
                info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
