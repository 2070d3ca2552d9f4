// Stand-in for the Unity engine's vector, rotation and colour types, with Unity's math.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Compared exactly, as a record is, unlike Unity's Vector3, whose == counts nearly equal
    /// vectors as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    /// <summary>
    /// Also compared exactly, unlike Unity's Quaternion, whose == accepts rotations whose dot
    /// product is nearly one.
    /// </summary>
    public record struct Quaternion(float x, float y, float z, float w)
    {
        const float Deg = 180 / MathF.PI;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion AngleAxis(float angle, float ax, float ay, float az)
        {
            float half = angle / Deg / 2, s = MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
        }

        /// <summary>Degrees about z, then x, then y, as Unity turns.</summary>
        public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);

        /// <summary>Faces forward with the world's up kept up; a zero vector gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            return length == 0 ? identity : Euler(-MathF.Asin(forward.y / length) * Deg, MathF.Atan2(forward.x, forward.z) * Deg, 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (cos < 0)
            {
                cos = -cos;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            float angle = MathF.Acos(MathF.Min(cos, 1)), sin = MathF.Sin(angle);
            float wa = sin < 1e-5f ? 1 - t : MathF.Sin((1 - t) * angle) / sin, wb = sin < 1e-5f ? t : MathF.Sin(t * angle) / sin;
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public record struct Color32(byte r, byte g, byte b, byte a);
}
