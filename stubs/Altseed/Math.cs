// Stand-in for the Altseed engine (namespace asd): only the members this project calls.
using System;

namespace asd
{
    public struct Vector2DF
    {
        public float X;
        public float Y;

        public Vector2DF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float SquaredLength => X * X + Y * Y;

        public float Length
        {
            get { return (float)Math.Sqrt(SquaredLength); }
            set { this = Normal * value; }
        }

        /// <summary>
        /// X軸からの角度 (度)。設定すると長さを保ったまま回転する。
        /// </summary>
        public float Degree
        {
            get { return (float)(Math.Atan2(Y, X) * 180 / Math.PI); }
            set
            {
                var length = Length;
                var radian = value * Math.PI / 180;
                X = (float)(Math.Cos(radian) * length);
                Y = (float)(Math.Sin(radian) * length);
            }
        }

        public Vector2DF Normal => this / Length;

        public static Vector2DF operator +(Vector2DF a, Vector2DF b) => new Vector2DF(a.X + b.X, a.Y + b.Y);
        public static Vector2DF operator -(Vector2DF a, Vector2DF b) => new Vector2DF(a.X - b.X, a.Y - b.Y);
        public static Vector2DF operator *(Vector2DF v, float scalar) => new Vector2DF(v.X * scalar, v.Y * scalar);
        public static Vector2DF operator /(Vector2DF v, float scalar) => new Vector2DF(v.X / scalar, v.Y / scalar);
    }

    public struct Vector2DI
    {
        public int X;
        public int Y;

        public Vector2DI(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }
    }
}
