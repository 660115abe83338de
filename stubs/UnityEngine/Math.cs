// Stand-in for the Unity engine: vectors, colours and the random and math helpers that the
// game's scripts use.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        /// <summary>
        /// Moves current at most maxDistanceDelta toward target, never past it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = (float)System.Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }
        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    }

    /// <summary>
    /// Only the identity rotation is used: nothing here is drawn turned.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// The struct has no components, so identity is just its default value; in Unity, identity
        /// is (0, 0, 0, 1), which differs from the default.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color blue { get { return new Color(0, 0, 1, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) { return a < b ? a : b; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// The integer form excludes max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 point = new Vector3(Next(), Next(), Next());
                    if (point.x * point.x + point.y * point.y + point.z * point.z <= 1)
                    {
                        return point;
                    }
                }
            }
        }

        static float Next()
        {
            return (float)(generator.NextDouble() * 2 - 1);
        }
    }
}
