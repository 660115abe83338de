// Stand-in for the Unity engine: the built-in components that the game's scripts use. Nothing is
// drawn or heard; each keeps the state that the scripts set and read.
namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>
        /// The active camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

        /// <summary>
        /// Screen and world coordinates are the same here.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    /// <summary>
    /// Nothing is drawn here, so playing, stopping and clearing have no particles to act on.
    /// </summary>
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Clear()
        {
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
