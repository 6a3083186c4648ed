// Stand-in for the Unity engine (no engine runs here): vectors, rotations about z, colours and the
// engine's maths and random numbers.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }
    }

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

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>A rotation; the game turns things about z only, so that is all it computes.</summary>
    public struct Quaternion
    {
        public float z;
        public float w;

        public static Quaternion Euler(Vector3 euler)
        {
            double half = euler.z * System.Math.PI / 360;
            return new Quaternion { z = (float)System.Math.Sin(half), w = (float)System.Math.Cos(half) };
        }

        /// <summary>The angles in degrees, from 0 up to 360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float angle = (float)(System.Math.Atan2(z, w) * 360 / System.Math.PI);
                return new Vector3(0, 0, angle < 0 ? angle + 360 : angle);
            }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(System.Math.PI / 180);

        public static float Sin(float f)
        {
            return (float)System.Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)System.Math.Cos(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
