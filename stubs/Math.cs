// Stands in for the Unity engine: its vectors, rotations, numbers and colours.
using System;
using Num = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 zero => new Vector2(0f, 0f);

    public float sqrMagnitude => x * x + y * y;

    /// <summary>
    /// A zero vector gives NaN components here, unlike Unity, where normalized returns zero for
    /// very short vectors.
    /// </summary>
    public Vector2 normalized => this * (1f / Mathf.Sqrt(sqrMagnitude));

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

    public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;

    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }

    internal Num.Vector3 numeric => new Num.Vector3(x, y, z);

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public static Vector3 down => new Vector3(0f, -1f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public static Vector3 right => new Vector3(1f, 0f, 0f);

    public float sqrMagnitude => Dot(this, this);

    /// <summary>
    /// As with Vector2.normalized, a zero vector becomes NaN here, where Unity would set it to
    /// zero.
    /// </summary>
    public void Normalize() => this = this * (1f / Mathf.Sqrt(sqrMagnitude));

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;

    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public static Vector3 ProjectOnPlane(Vector3 vector, Vector3 planeNormal) => vector - planeNormal * (Dot(vector, planeNormal) / Dot(planeNormal, planeNormal));

    /// <summary>
    /// An angle with a zero vector is NaN here, unlike Unity, which returns 0 when the lengths are
    /// too small.
    /// </summary>
    public static float Angle(Vector3 from, Vector3 to) => MathF.Acos(Math.Clamp(Dot(from, to) / Mathf.Sqrt(from.sqrMagnitude * to.sqrMagnitude), -1f, 1f)) * 180f / MathF.PI;

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    Num.Quaternion value;

    Quaternion(Num.Quaternion value) => this.value = value;

    public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

    // Unity looks down +z, System.Numerics down -z.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => new Quaternion(Num.Quaternion.CreateFromRotationMatrix(Num.Matrix4x4.CreateWorld(Num.Vector3.Zero, -forward.numeric, upwards.numeric)));

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float angle = MathF.Acos(Math.Min(1f, Math.Abs(Num.Quaternion.Dot(from.value, to.value)))) * 360f / MathF.PI;
        return angle == 0f ? to : new Quaternion(Num.Quaternion.Slerp(from.value, to.value, Math.Min(1f, maxDegreesDelta / angle)));
    }

    public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Num.Quaternion.Inverse(rotation.value));

    public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(Num.Vector3.Transform(point.numeric, rotation.value));
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);

    public static float Sqrt(float f) => MathF.Sqrt(f);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

    public static float Max(float a, float b) => Math.Max(a, b);
}

public static class Random
{
    static System.Random random = new System.Random();

    public static void InitState(int seed) => random = new System.Random(seed);

    public static float value => random.Next(16777217) / 16777216f;

    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);

    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public struct LayerMask
{
    int mask;

    public static implicit operator int(LayerMask layerMask) => layerMask.mask;

    public static implicit operator LayerMask(int intVal) => new LayerMask { mask = intVal };
}
