// Stand-in for the maker's LotusAPI library (no registry serves it): points, vectors and planes, only the members the programs call.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace LotusAPI.Math
{
    public struct Vector3d
    {
        public double X, Y, Z;
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    /// <summary>Lets a PropertyGrid edit X and Y, or the text "x, y".</summary>
    public class Point2fConverter : ExpandableObjectConverter
    {
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) { return true; }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary values) { return new Point2f((float)values["X"], (float)values["Y"]); }
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type type) { return type == typeof(string) || base.CanConvertFrom(context, type); }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (!(value is string text)) return base.ConvertFrom(context, culture, value);
            var xy = text.Trim('(', ')', ' ').Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Point2f(xy[0], xy[1]);
        }
    }

    [TypeConverter(typeof(Point2fConverter))]
    public struct Point2f
    {
        public float X { get; set; }
        public float Y { get; set; }
        public Point2f(float x, float y) { X = x; Y = y; }
        public Point2f(double x, double y) : this((float)x, (float)y) { }

        public static Point2f operator +(Point2f a, Point2f b) { return new Point2f(a.X + b.X, a.Y + b.Y); }
        public static Point2f operator -(Point2f a, Point2f b) { return new Point2f(a.X - b.X, a.Y - b.Y); }
        public static Point2f operator *(Point2f a, double s) { return new Point2f(a.X * s, a.Y * s); }
        public static Point2f operator /(Point2f a, double s) { return new Point2f(a.X / s, a.Y / s); }
        public static Point2f operator +(Point2f a, Vector2f v) { return new Point2f(a.X + v.X, a.Y + v.Y); }
        public static implicit operator Point2f(PointF p) { return new Point2f(p.X, p.Y); }
        public double Distance(Point2f p) { return System.Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y)); }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", X, Y); }
    }

    public struct Vector2f
    {
        public float X { get; set; }
        public float Y { get; set; }
        public Vector2f(float x, float y) { X = x; Y = y; }
        public Vector2f(double x, double y) : this((float)x, (float)y) { }
        public static Vector2f operator *(Vector2f v, double s) { return new Vector2f(v.X * s, v.Y * s); }
    }

    /// <summary>A line through a point along a direction.</summary>
    public struct Line2f
    {
        public Point2f P { get; set; }
        public Vector2f Direction { get; set; }
        public Line2f(Point2f p, Vector2f direction) { P = p; Direction = direction; }
        public Line2f(Point2f p1, Point2f p2) : this(p1, new Vector2f(p2.X - p1.X, p2.Y - p1.Y)) { }

        /// <summary>Signed cross product of the direction and P to p.</summary>
        public double Side(Point2f p) { return (double)Direction.X * (p.Y - P.Y) - (double)Direction.Y * (p.X - P.X); }

        public Point2f Intersect(Line2f l)
        {
            double den = (double)Direction.X * l.Direction.Y - (double)Direction.Y * l.Direction.X;
            if (den == 0) return new Point2f(-1, -1);
            double t = ((double)(l.P.X - P.X) * l.Direction.Y - (double)(l.P.Y - P.Y) * l.Direction.X) / den;
            return P + Direction * t;
        }
    }

    public struct Point3f
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public Point3f(float x, float y, float z) { X = x; Y = y; Z = z; }
        public Point3f(double x, double y, double z) : this((float)x, (float)y, (float)z) { }
        public double Distance(Point3f p) { return System.Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z)); }
    }

    /// <summary>The plane A x + B y + C z + D = 0 with (A, B, C) a unit normal.</summary>
    public class Plane3f
    {
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; } = 1;
        public double D { get; set; }

        /// <summary>Least-squares plane through the points: normal along the smallest singular vector of the centred points.</summary>
        public static Plane3f Estimate(Point3f[] points)
        {
            if (points.Length < 3) throw new System.Exception("At least 3 points are needed to estimate a plane");
            double cx = points.Average(p => (double)p.X), cy = points.Average(p => (double)p.Y), cz = points.Average(p => (double)p.Z);
            var m = Matrix<double>.Build.Dense(points.Length, 3, (i, j) => j == 0 ? points[i].X - cx : j == 1 ? points[i].Y - cy : points[i].Z - cz);
            var n = m.Svd(true).VT.Row(2);
            return new Plane3f { A = n[0], B = n[1], C = n[2], D = -(n[0] * cx + n[1] * cy + n[2] * cz) };
        }

        public void Write(Json json) { JsonUtils.Write(json, this); }

        public override string ToString() { return $"{A:0.0000}x + {B:0.0000}y + {C:0.0000}z + {D:0.000} = 0"; }
    }
}
