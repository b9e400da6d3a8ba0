// Stand-in for the Unity engine's math types (UnityEngine): vectors, quaternions and Mathf.
// Quaternion.Euler turns about z, then x, then y, as the engine does; System.Numerics does the work.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);
        /// <summary>
        /// This stub prints up to two decimals and drops trailing zeros, as in (1, 0.5, 0). Unity
        /// prints a fixed number of decimals for each part.
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Quaternion
    {
        private N.Quaternion q;

        private Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(Mathf.Radians(y), Mathf.Radians(x), Mathf.Radians(z)));

        internal static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), Mathf.Radians(angle)));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = N.Vector3.Transform(point.Numerics, rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>Angles in degrees, 0 to 360, that Euler turns back into this rotation.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                var f = this * Vector3.forward;
                var r = this * new Vector3(1, 0, 0);
                var u = this * Vector3.up;
                return new Vector3(Wrap(MathF.Asin(Math.Clamp(-f.y, -1f, 1f))), Wrap(MathF.Atan2(f.x, f.z)), Wrap(MathF.Atan2(r.y, u.y)));
            }
        }

        private static float Wrap(float radians)
        {
            float degrees = (Mathf.Degrees(radians) % 360 + 360) % 360;
            return degrees >= 360 ? 0 : degrees;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }

        internal static float Radians(float degrees) => degrees * MathF.PI / 180;

        internal static float Degrees(float radians) => radians * 180 / MathF.PI;
    }
}
