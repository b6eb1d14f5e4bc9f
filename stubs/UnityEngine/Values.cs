// Stands in for the Unity engine's value types and small statics: Vector3, Quaternion, Color, Mathf, Random, Screen.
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

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        //rotates z degrees around z, then x around x, then y around y
        public static Quaternion Euler(float x, float y, float z)
        {
            float toHalfRadians = (float)System.Math.PI / 360;
            float cx = (float)System.Math.Cos(x * toHalfRadians), sx = (float)System.Math.Sin(x * toHalfRadians);
            float cy = (float)System.Math.Cos(y * toHalfRadians), sy = (float)System.Math.Sin(y * toHalfRadians);
            float cz = (float)System.Math.Cos(z * toHalfRadians), sz = (float)System.Math.Sin(z * toHalfRadians);

            Quaternion rotation = new Quaternion();
            rotation.x = cy * sx * cz + sy * cx * sz;
            rotation.y = sy * cx * cz - cy * sx * sz;
            rotation.z = cy * cx * sz - sy * sx * cz;
            rotation.w = cy * cx * cz + sy * sx * sz;
            return rotation;
        }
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

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public static class Mathf
    {
        //clamped Hermite interpolation
        public static float SmoothStep(float from, float to, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }

        public static int Min(int a, int b)
        {
            return System.Math.Min(a, b);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        //max left out
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    //a portrait phone's screen
    public static class Screen
    {
        public static int height
        {
            // Always 1920 in this stub, whatever the window, unlike Unity, where Screen.height
            // gives the current screen or window height in pixels.
            get { return 1920; }
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }
}
