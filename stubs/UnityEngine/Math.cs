// Stand-in for the game engine (UnityEngine): vectors, rotations, rects, colours and random values.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        const float Rad2Deg = 180 / MathF.PI;
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public float magnitude => MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        // In degrees, from 0 to 180.
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            return lengths < 1e-10f ? 0 : MathF.Acos(Math.Clamp(Dot(from, to) / lengths, -1, 1)) * Rad2Deg;
        }

        /// <summary>
        /// Dot and Cross are internal here, while Unity's Vector3.Dot and Vector3.Cross are public.
        /// </summary>
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    // Euler angles in degrees, applied about z, then x, then y, as the engine does.
    public struct Quaternion
    {
        const float Rad2Deg = 180 / MathF.PI;
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var twice = Vector3.Cross(axis, v) * 2;
            return v + twice * q.w + Vector3.Cross(axis, twice);
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var a = axis.normalized;
            float half = angle / Rad2Deg / 2, sin = MathF.Sin(half);
            return new Quaternion(a.x * sin, a.y * sin, a.z * sin, MathF.Cos(half));
        }

        /// <summary>
        /// Euler and AngleAxis are internal here, while Unity's Quaternion.Euler and
        /// Quaternion.AngleAxis are public.
        /// </summary>
        internal static Quaternion Euler(Vector3 e) =>
            AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, Vector3.forward);

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
            Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians)
        {
            float degrees = radians * Rad2Deg % 360;
            return degrees < 0 ? degrees + 360 : degrees;
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            var axis = Vector3.Cross(fromDirection, toDirection);
            // Opposite directions turn half round about any axis across them.
            if (axis.magnitude < 1e-6f)
                axis = Vector3.Cross(fromDirection, MathF.Abs(fromDirection.y) < 0.9f * fromDirection.magnitude ? Vector3.up : Vector3.forward);
            return AngleAxis(Vector3.Angle(fromDirection, toDirection), axis);
        }

        // Faces the direction with the world's up kept up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            return Euler(new Vector3(MathF.Asin(-f.y) * Rad2Deg, MathF.Atan2(f.x, f.z) * Rad2Deg, 0));
        }

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed repeats the same values on every run and after Host.Reset, while Unity
        /// seeds its generator with a random value when the application starts.
        /// </summary>
        internal static System.Random source = new System.Random(1);

        // The maximum is excluded.
        public static int Range(int min, int max) => max > min ? source.Next(min, max) : min;

        static float Value() => (float)source.NextDouble() * 2 - 1;

        public static Quaternion rotation => Quaternion.Euler(new Vector3(Value() * 180, Value() * 180, Value() * 180));

        public static Vector3 insideUnitSphere {
            get {
                Vector3 point;
                do point = new Vector3(Value(), Value(), Value()); while (point.magnitude > 1);
                return point;
            }
        }
    }
}
