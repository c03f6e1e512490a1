// Stand-in for ThinkGeo Map Suite: the shapes (geometry of ThinkGeo.MapSuite.Core).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public partial struct Vertex
    {
        public Vertex(double x, double y) { X = x; Y = y; }
        public Vertex(PointShape point) : this(point.X, point.Y) { }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public abstract partial class BaseShape
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();

        // Replaces every vertex of the shape by map(vertex), in place.
        internal abstract void MapVertices(Func<Vertex, Vertex> map);

        public abstract BaseShape CloneDeep();

        public virtual RectangleShape GetBoundingBox()
        {
            var xs = new List<double>();
            var ys = new List<double>();
            MapVertices(v => { xs.Add(v.X); ys.Add(v.Y); return v; });
            return xs.Count == 0 ? null : new RectangleShape(xs.Min(), ys.Max(), xs.Max(), ys.Min());
        }

        // Turns the shape about the pivot, counterclockwise for positive degrees.
        public void Rotate(PointShape pivot, double degrees)
        {
            double a = degrees * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            MapVertices(v => new Vertex(pivot.X + (v.X - pivot.X) * cos - (v.Y - pivot.Y) * sin,
                                        pivot.Y + (v.X - pivot.X) * sin + (v.Y - pivot.Y) * cos));
        }

        internal static Collection<Vertex> Copy(IEnumerable<Vertex> vertices) => new Collection<Vertex>(vertices.ToList());

        internal static void Map(IList<Vertex> vertices, Func<Vertex, Vertex> map)
        {
            for (int i = 0; i < vertices.Count; i++)
                vertices[i] = map(vertices[i]);
        }
    }

    public partial class PointShape : BaseShape
    {
        public PointShape() { }
        public PointShape(double x, double y) { X = x; Y = y; }
        public PointShape(Vertex vertex) : this(vertex.X, vertex.Y) { }
        public double X { get; set; }
        public double Y { get; set; }
        internal override void MapVertices(Func<Vertex, Vertex> map) { var v = map(new Vertex(X, Y)); X = v.X; Y = v.Y; }
        public override BaseShape CloneDeep() => new PointShape(X, Y) { Id = Id };
    }

    public partial class MultipointShape : BaseShape
    {
        public Collection<PointShape> Points { get; } = new Collection<PointShape>();
        internal override void MapVertices(Func<Vertex, Vertex> map) { foreach (var p in Points) p.MapVertices(map); }
        public override BaseShape CloneDeep()
        {
            var copy = new MultipointShape { Id = Id };
            foreach (var p in Points) copy.Points.Add((PointShape)p.CloneDeep());
            return copy;
        }
    }

    public partial class LineShape : BaseShape
    {
        public LineShape() { }
        public LineShape(IEnumerable<Vertex> vertices) { Vertices = Copy(vertices); }
        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();
        internal override void MapVertices(Func<Vertex, Vertex> map) => Map(Vertices, map);
        public override BaseShape CloneDeep() => new LineShape(Vertices) { Id = Id };

        // Planar length in the shape's unit, except for DecimalDegree where each segment is the
        // great-circle distance on a sphere (see EarthMeasure.Distance).
        public double GetLength(GeographyUnit shapeUnit, DistanceUnit returningUnit)
        {
            double meters = 0;
            for (int i = 1; i < Vertices.Count; i++)
                meters += EarthMeasure.Distance(Vertices[i - 1], Vertices[i], shapeUnit);
            return meters / EarthMeasure.Meters(returningUnit);
        }
    }

    public partial class MultilineShape : BaseShape
    {
        public Collection<LineShape> Lines { get; } = new Collection<LineShape>();
        internal override void MapVertices(Func<Vertex, Vertex> map) { foreach (var l in Lines) l.MapVertices(map); }
        public override BaseShape CloneDeep()
        {
            var copy = new MultilineShape { Id = Id };
            foreach (var l in Lines) copy.Lines.Add((LineShape)l.CloneDeep());
            return copy;
        }
    }

    public partial class RingShape : BaseShape
    {
        public RingShape() { }
        public RingShape(IEnumerable<Vertex> vertices) { Vertices = Copy(vertices); }
        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();
        internal override void MapVertices(Func<Vertex, Vertex> map) => Map(Vertices, map);
        public override BaseShape CloneDeep() => new RingShape(Vertices) { Id = Id };
    }

    public partial class PolygonShape : BaseShape
    {
        public RingShape OuterRing { get; set; } = new RingShape();
        public Collection<RingShape> InnerRings { get; } = new Collection<RingShape>();
        internal override void MapVertices(Func<Vertex, Vertex> map)
        {
            OuterRing.MapVertices(map);
            foreach (var r in InnerRings) r.MapVertices(map);
        }
        public override BaseShape CloneDeep()
        {
            var copy = new PolygonShape { Id = Id, OuterRing = (RingShape)OuterRing.CloneDeep() };
            foreach (var r in InnerRings) copy.InnerRings.Add((RingShape)r.CloneDeep());
            return copy;
        }

        // Outer ring minus inner rings; planar in the shape's unit, spherical for DecimalDegree
        // (see EarthMeasure.RingArea).
        public double GetArea(GeographyUnit shapeUnit, AreaUnit returningUnit)
        {
            double m2 = EarthMeasure.RingArea(OuterRing.Vertices, shapeUnit) - InnerRings.Sum(r => EarthMeasure.RingArea(r.Vertices, shapeUnit));
            return m2 / EarthMeasure.SquareMeters(returningUnit);
        }
    }

    public partial class MultipolygonShape : BaseShape
    {
        public Collection<PolygonShape> Polygons { get; } = new Collection<PolygonShape>();
        internal override void MapVertices(Func<Vertex, Vertex> map) { foreach (var p in Polygons) p.MapVertices(map); }
        public override BaseShape CloneDeep()
        {
            var copy = new MultipolygonShape { Id = Id };
            foreach (var p in Polygons) copy.Polygons.Add((PolygonShape)p.CloneDeep());
            return copy;
        }
    }

    public partial class EllipseShape : BaseShape
    {
        public EllipseShape() { }
        public EllipseShape(PointShape center, double radius) { Center = center; Width = Height = 2 * radius; }
        public PointShape Center { get; set; } = new PointShape();
        public double Width { get; set; }
        public double Height { get; set; }
        internal override void MapVertices(Func<Vertex, Vertex> map) => Center.MapVertices(map);
        public override BaseShape CloneDeep() => new EllipseShape { Id = Id, Center = (PointShape)Center.CloneDeep(), Width = Width, Height = Height };
        public override RectangleShape GetBoundingBox() => new RectangleShape(Center.X - Width / 2, Center.Y + Height / 2, Center.X + Width / 2, Center.Y - Height / 2);
    }

    public partial class RectangleShape : BaseShape
    {
        public RectangleShape() { }
        public RectangleShape(PointShape upperLeft, PointShape lowerRight) : this(upperLeft.X, upperLeft.Y, lowerRight.X, lowerRight.Y) { }
        public RectangleShape(double minX, double maxY, double maxX, double minY)
        {
            UpperLeftPoint = new PointShape(minX, maxY);
            LowerRightPoint = new PointShape(maxX, minY);
        }
        public PointShape UpperLeftPoint { get; set; } = new PointShape();
        public PointShape LowerRightPoint { get; set; } = new PointShape();
        public double Width => LowerRightPoint.X - UpperLeftPoint.X;
        public double Height => UpperLeftPoint.Y - LowerRightPoint.Y;

        internal override void MapVertices(Func<Vertex, Vertex> map)
        {
            UpperLeftPoint.MapVertices(map);
            LowerRightPoint.MapVertices(map);
        }
        public override BaseShape CloneDeep() => new RectangleShape(UpperLeftPoint.X, UpperLeftPoint.Y, LowerRightPoint.X, LowerRightPoint.Y) { Id = Id };
        public override RectangleShape GetBoundingBox() => (RectangleShape)CloneDeep();

        // Grows width and height by the percentage, about the centre.
        public void ScaleUp(double percentage) => Scale(1 + percentage / 100);

        // Shrinks width and height by the percentage, about the centre.
        public void ScaleDown(double percentage) => Scale(1 - percentage / 100);

        private void Scale(double factor)
        {
            double cx = (UpperLeftPoint.X + LowerRightPoint.X) / 2, cy = (UpperLeftPoint.Y + LowerRightPoint.Y) / 2;
            double hw = Width * factor / 2, hh = Height * factor / 2;
            UpperLeftPoint = new PointShape(cx - hw, cy + hh);
            LowerRightPoint = new PointShape(cx + hw, cy - hh);
        }

        public void ExpandToInclude(BaseShape shape)
        {
            var box = shape.GetBoundingBox();
            UpperLeftPoint = new PointShape(Math.Min(UpperLeftPoint.X, box.UpperLeftPoint.X), Math.Max(UpperLeftPoint.Y, box.UpperLeftPoint.Y));
            LowerRightPoint = new PointShape(Math.Max(LowerRightPoint.X, box.LowerRightPoint.X), Math.Min(LowerRightPoint.Y, box.LowerRightPoint.Y));
        }

        // True when the shape's bounding box lies inside this box (edges included).
        public bool Contains(BaseShape shape)
        {
            var box = shape.GetBoundingBox();
            return box.UpperLeftPoint.X >= UpperLeftPoint.X && box.LowerRightPoint.X <= LowerRightPoint.X
                && box.UpperLeftPoint.Y <= UpperLeftPoint.Y && box.LowerRightPoint.Y >= LowerRightPoint.Y;
        }
    }
}
