// Stand-in for Unity's math types (not Unity's code): Vector3, Quaternion, Color, Mathf and Random,
// with Unity's conventions: Euler angles in degrees applied Z, X then Y, clamped Lerp, and == within
// Unity's tolerances.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && v.x == x && v.y == y && v.z == z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Numerics.Quaternion N(Quaternion q) => new Numerics.Quaternion(q.x, q.y, q.z, q.w);
        static Quaternion Q(Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
        static float Radians(float degrees) => degrees * MathF.PI / 180f;

        static float Degrees(float radians)
        {
            float d = radians * 180f / MathF.PI % 360f;
            d = d < 0 ? d + 360f : d;
            return d >= 360f ? d - 360f : d;
        }

        public static Quaternion Euler(float x, float y, float z) =>
            Q(Numerics.Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z)));

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => Q(Numerics.Quaternion.Lerp(N(a), N(b), Math.Clamp(t, 0, 1)));

        public static Quaternion operator *(Quaternion a, Quaternion b) => Q(N(a) * N(b));
        public static bool operator ==(Quaternion a, Quaternion b) => Numerics.Quaternion.Dot(N(a), N(b)) > 1f - 1e-6f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object other) => other is Quaternion q && N(q).Equals(N(this));
        public override int GetHashCode() => N(this).GetHashCode();

        /// <summary>Angles in degrees, each in [0, 360), for the rotation Z, then X, then Y.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
            Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator +(Color p, Color q) => new Color(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a);
        public static Color operator -(Color p, Color q) => new Color(p.r - q.r, p.g - q.g, p.b - q.b, p.a - q.a);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>An int in [minInclusive, maxExclusive), or minInclusive when the range is empty.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
    }
}
