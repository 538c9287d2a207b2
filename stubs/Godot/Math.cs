// Stand-in for the Godot engine: its math types, as the game's scripts use them.
using System;

namespace Godot
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero => new Vector2(0, 0);
        public static Vector2 One => new Vector2(1, 1);
        public static Vector2 Right => new Vector2(1, 0);

        public static Vector2 operator +(Vector2 left, Vector2 right) => new Vector2(left.X + right.X, left.Y + right.Y);
        public static Vector2 operator -(Vector2 left, Vector2 right) => new Vector2(left.X - right.X, left.Y - right.Y);
        public static Vector2 operator *(Vector2 vec, float scale) => new Vector2(vec.X * scale, vec.Y * scale);
        public static Vector2 operator /(Vector2 vec, float divisor) => new Vector2(vec.X / divisor, vec.Y / divisor);

        // Compares X, then Y when the X are equal.
        public static bool operator <(Vector2 left, Vector2 right) => left.X == right.X ? left.Y < right.Y : left.X < right.X;
        public static bool operator >(Vector2 left, Vector2 right) => left.X == right.X ? left.Y > right.Y : left.X > right.X;

        public override string ToString() => FormattableString.Invariant($"({X}, {Y})");
    }

    /// <summary>
    /// This stub's Rect2 holds only Size, while Godot's Rect2 also has Position and End.
    /// </summary>
    public struct Rect2
    {
        public Vector2 Size;
    }

    public struct Color
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public Color(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color(Color c, float a) : this(c.R, c.G, c.B, a) { }
    }

    public static class Mathf
    {
        public static float Lerp(float from, float to, float weight) => from + (to - from) * weight;
        public static float Max(float a, float b) => Math.Max(a, b);
        public static double Sin(double s) => Math.Sin(s);
        public static double Cos(double s) => Math.Cos(s);
        public static double Tan(double s) => Math.Tan(s);
    }
}
