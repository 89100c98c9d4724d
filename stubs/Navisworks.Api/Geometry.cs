// Stand-in for the host viewer's .NET API geometry types (points, vectors, rotations, boxes,
// colours, units) and its camera (Viewpoint), with plain vector and quaternion arithmetic.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api.Interop.ComApi;

namespace Autodesk.Navisworks.Api
{
    public enum Units { Meters, Centimeters, Millimeters, Feet, Inches, Yards, Kilometers, Miles, Micrometers, Microinches, Mils }

    public enum ViewpointProjection { Perspective, Orthographic }

    public class Point3D : NativeHandle
    {
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        internal Vector3D ToVector() => new Vector3D(X, Y, Z);
    }

    public class Vector3D : NativeHandle
    {
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        internal double Length => Math.Sqrt(Dot(this));
        public Vector3D Normalize() { double l = Length; return l == 0 ? this : Scale(1 / l); }
        internal double Dot(Vector3D v) => X * v.X + Y * v.Y + Z * v.Z;
        internal Vector3D Cross(Vector3D v) => new Vector3D(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        internal Vector3D Scale(double s) => new Vector3D(X * s, Y * s, Z * s);
        internal Vector3D Add(Vector3D v) => new Vector3D(X + v.X, Y + v.Y, Z + v.Z);
        internal Point3D ToPoint() => new Point3D(X, Y, Z);
    }

    /// <summary>A rotation as a unit quaternion: A, B, C the vector part, D the scalar part.</summary>
    public class Rotation3D : NativeHandle
    {
        public Rotation3D(double a, double b, double c, double d) { A = a; B = b; C = c; D = d; }
        public double A { get; }
        public double B { get; }
        public double C { get; }
        public double D { get; }
        public Rotation3D Invert() { double n = A * A + B * B + C * C + D * D; return new Rotation3D(-A / n, -B / n, -C / n, D / n); }
        public Rotation3D Normalize() { double n = Math.Sqrt(A * A + B * B + C * C + D * D); return new Rotation3D(A / n, B / n, C / n, D / n); }
        internal Vector3D Apply(Vector3D v)
        {
            var q = new Vector3D(A, B, C);
            var t = q.Cross(v).Scale(2);
            return v.Add(t.Scale(D)).Add(q.Cross(t));
        }
        /// <summary>The rotation taking the camera axes (looking along -Z, up +Y) to the given direction and up.</summary>
        internal static Rotation3D FromFrame(Vector3D dir, Vector3D up)
        {
            var z = dir.Normalize().Scale(-1);
            var x = up.Cross(z);
            if (x.Length < 1e-9) x = (Math.Abs(z.Z) < 0.9 ? new Vector3D(0, 0, 1) : new Vector3D(0, 1, 0)).Cross(z);
            x = x.Normalize();
            var y = z.Cross(x);
            double tr = x.X + y.Y + z.Z, s;
            if (tr > 0) { s = Math.Sqrt(tr + 1) * 2; return new Rotation3D((y.Z - z.Y) / s, (z.X - x.Z) / s, (x.Y - y.X) / s, s / 4); }
            if (x.X > y.Y && x.X > z.Z) { s = Math.Sqrt(1 + x.X - y.Y - z.Z) * 2; return new Rotation3D(s / 4, (y.X + x.Y) / s, (z.X + x.Z) / s, (y.Z - z.Y) / s); }
            if (y.Y > z.Z) { s = Math.Sqrt(1 + y.Y - x.X - z.Z) * 2; return new Rotation3D((y.X + x.Y) / s, s / 4, (z.Y + y.Z) / s, (z.X - x.Z) / s); }
            s = Math.Sqrt(1 + z.Z - x.X - y.Y) * 2; return new Rotation3D((z.X + x.Z) / s, (z.Y + y.Z) / s, s / 4, (x.Y - y.X) / s);
        }
    }

    public class BoundingBox3D : NativeHandle
    {
        internal BoundingBox3D(Point3D min, Point3D max) { Min = min; Max = max; }
        public Point3D Min { get; }
        public Point3D Max { get; }
        public Point3D Center => new Point3D((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);
        internal static BoundingBox3D Union(IEnumerable<BoundingBox3D> boxes)
        {
            var b = boxes.Where(x => x != null).ToList();
            return b.Count == 0 ? null : new BoundingBox3D(new Point3D(b.Min(x => x.Min.X), b.Min(x => x.Min.Y), b.Min(x => x.Min.Z)), new Point3D(b.Max(x => x.Max.X), b.Max(x => x.Max.Y), b.Max(x => x.Max.Z)));
        }
    }

    /// <summary>An RGB colour with components from 0 to 1.</summary>
    public class Color : NativeHandle
    {
        public Color(double r, double g, double b) { R = r; G = g; B = b; }
        public double R { get; }
        public double G { get; }
        public double B { get; }
        public static Color Red => new Color(1, 0, 0);
        public static Color Green => new Color(0, 1, 0);
        public static Color FromByteRGB(byte r, byte g, byte b) => new Color(r / 255.0, g / 255.0, b / 255.0);
        internal System.Drawing.Color ToDrawing(double transparency) =>
            System.Drawing.Color.FromArgb((int)Math.Round(255 * (1 - transparency)), (int)Math.Round(R * 255), (int)Math.Round(G * 255), (int)Math.Round(B * 255));
    }

    public class Point2D : NativeHandle
    {
        public Point2D(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }

    /// <summary>
    /// A camera: position, rotation (looking along its -Z axis, up along its +Y axis), projection,
    /// vertical field of view (perspective, radians) or view height (orthographic). It is also the
    /// COM viewpoint and camera of the same data.
    /// </summary>
    public class Viewpoint : NativeHandle, InwNvViewPoint, InwNvCamera
    {
        public Point3D Position { get; set; } = new Point3D(0, 0, 0);
        public Rotation3D Rotation { get; set; } = new Rotation3D(0, 0, 0, 1);
        public ViewpointProjection Projection { get; set; }
        public double HeightField { get; set; } = Math.PI / 3;
        public double AspectRatio { get; set; } = 4.0 / 3;
        double focal;
        public bool HasFocalDistance { get; private set; }
        public double FocalDistance { get => focal; set { focal = value; HasFocalDistance = true; } }
        internal Vector3D Direction => Rotation.Apply(new Vector3D(0, 0, -1));
        internal Vector3D Up => Rotation.Apply(new Vector3D(0, 1, 0));
        public void PointAt(Point3D target)
        {
            var d = target.ToVector().Add(Position.ToVector().Scale(-1));
            if (d.Length == 0) return;
            Rotation = Rotation3D.FromFrame(d, Up);
            FocalDistance = d.Length;
        }
        public void AlignUp(Vector3D up) => Rotation = Rotation3D.FromFrame(Direction, up);
        public void SetExtentsAtFocalDistance(double width, double height)
        {
            if (!HasFocalDistance) FocalDistance = 1;
            AspectRatio = width / height;
            HeightField = Projection == ViewpointProjection.Orthographic ? height : 2 * Math.Atan(height / 2 / focal);
        }
        /// <summary>Moves the camera back along its direction until the box fills the view.</summary>
        public void ZoomBox(BoundingBox3D box)
        {
            if (box == null) return;
            double r = Math.Max(box.Max.ToVector().Add(box.Min.ToVector().Scale(-1)).Length / 2, 1e-6);
            double fov = Math.Min(HeightField, 2 * Math.Atan(Math.Tan(HeightField / 2) * AspectRatio));
            double dist = Projection == ViewpointProjection.Orthographic ? 2 * r : r / Math.Sin(fov / 2);
            if (Projection == ViewpointProjection.Orthographic) HeightField = 2 * r;
            Position = box.Center.ToVector().Add(Direction.Scale(-dist)).ToPoint();
            FocalDistance = dist;
        }
        public Viewpoint CreateCopy() => (Viewpoint)MemberwiseClone();
        internal void CopyFrom(Viewpoint v)
        {
            Position = v.Position; Rotation = v.Rotation; Projection = v.Projection; HeightField = v.HeightField;
            AspectRatio = v.AspectRatio; focal = v.focal; HasFocalDistance = v.HasFocalDistance;
        }
        InwNvCamera InwNvViewPoint.Camera => this;
        InwLPos3f InwNvCamera.Position => new ComVector(Position.ToVector());
        InwLVec3f InwNvCamera.GetViewDir() => new ComVector(Direction);
        InwLVec3f InwNvCamera.GetUpVector() => new ComVector(Up);
        string InwBase.ObjectName => "nwNvViewPoint";
    }
}
