// Stand-in for the Unity engine's value types, as far as the game's scripts call them.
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

        public static Vector2 zero => new Vector2(0f, 0f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0f, -1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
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

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);
    }

    /// <summary>A rectangle kept as its center and size.</summary>
    public struct Rect
    {
        /// <summary>
        /// Unity's Rect stores a corner position with width and height and computes center and size
        /// as properties; this stub stores center and size as its fields.
        /// </summary>
        public Vector2 center, size;

        public bool Overlaps(Rect other) =>
            Math.Abs(center.x - other.center.x) * 2 < size.x + other.size.x && Math.Abs(center.y - other.center.y) * 2 < size.y + other.size.y;
    }

    public struct Bounds
    {
        /// <summary>
        /// Unity's Bounds stores center and extents and computes size as twice the extents; this
        /// stub has only a size field.
        /// </summary>
        public Vector3 size;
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

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }
}
