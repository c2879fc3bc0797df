// Stand-in for the Unity engine: vectors, quaternions, colours, Mathf, Random and Rect.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
    public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    /// <summary>
    /// Only Vector3 to Vector2 converts implicitly in this stub; Unity also converts a Vector2 to a
    /// Vector3 implicitly, with z set to 0.
    /// </summary>
    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}

/// <summary>
/// This stub defines no == or != for Vector3, whereas Unity compares two vectors with a small
/// tolerance.
/// </summary>
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public static Vector3 right { get { return new Vector3(1, 0, 0); } }
    public float sqrMagnitude { get { return x * x + y * y + z * z; } }
    public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
    /// <summary>Degrees (0..180) from a to b, negative when a × b points against the axis.</summary>
    public static float SignedAngle(Vector3 a, Vector3 b, Vector3 axis)
    {
        Vector3 c = Cross(a, b);
        float angle = (float)(Math.Atan2(c.magnitude, a.x * b.x + a.y * b.y + a.z * b.z) * 180.0 / Math.PI);
        return c.x * axis.x + c.y * axis.y + c.z * axis.z < 0 ? -angle : angle;
    }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        Vector3 n = axis.normalized;
        float s = (float)Math.Sin(angle * Math.PI / 360.0);
        return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(angle * Math.PI / 360.0));
    }

    /// <summary>Unity's order: z first, then x, then y.</summary>
    public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward); }
    public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

    /// <summary>Degrees in [0, 360), the inverse of Euler.</summary>
    public Vector3 eulerAngles
    {
        get
        {
            float m12 = 2 * (y * z - w * x);
            if (Math.Abs(m12) > 0.99999f) return new Vector3(m12 > 0 ? 270f : 90f, Deg(Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z))), 0);
            return new Vector3(Deg(Math.Asin(-m12)), Deg(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Deg(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
        }
    }
    static float Deg(double r) { float d = (float)(r * 180.0 / Math.PI) % 360f; if (d < 0) d += 360f; return d >= 360f ? 0f : d; }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
        Quaternion r = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        float m = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
        return m < 1e-9f ? identity : new Quaternion(r.x / m, r.y / m, r.z / m, r.w / m);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new Vector3(q.x, q.y, q.z);
        Vector3 t = Vector3.Cross(u, v) * 2f;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white { get { return new Color(1, 1, 1, 1); } }
    public static Color clear { get { return new Color(0, 0, 0, 0); } }
    public static Color Lerp(Color x, Color y, float t)
    {
        t = Mathf.Clamp01(t);
        return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Mathf
{
    public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
    public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
    public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
    public static float Abs(float v) { return Math.Abs(v); }
    public static int Abs(int v) { return Math.Abs(v); }
    public static float MoveTowards(float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta; }
    public static float Sin(float f) { return (float)Math.Sin(f); }
    public static float Cos(float f) { return (float)Math.Cos(f); }
}

public static class Random
{
    static readonly System.Random rng = new System.Random(1);   // a fixed seed, so that a session replays the same way
    /// <summary>max is exclusive; returns min when max &lt;= min.</summary>
    public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    /// <summary>Both ends inclusive.</summary>
    public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
}
