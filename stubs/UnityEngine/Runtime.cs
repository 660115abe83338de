// Stand-in for the Unity engine: time, input, logging, the application and the yield instruction
// that the game's scripts use.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame lasts the same 1/60 s.
        /// </summary>
        public static float deltaTime { get { return EngineLoop.deltaTime; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Set by EngineLoop's click and drag, the player's part.
    /// </summary>
    public static class Input
    {
        internal static bool buttonDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDown;
        }
    }

    public static class Application
    {
        /// <summary>
        /// A folder in the user's local application data, made when first read.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DefaultCompany", "Assembly-CSharp");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        /// <summary>
        /// Ends the host after the current command.
        /// </summary>
        public static void Quit()
        {
            EngineLoop.quitRequested = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.Animations
{
    /// <summary>
    /// The scripts only name this namespace; a type must be in it for the name to exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
