// Stand-in for the Unity engine: the UI text and button and the event system's selection that the
// game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// A single instance lasts for the whole run, unlike Unity, where current is the active
        /// scene's EventSystem component.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}
