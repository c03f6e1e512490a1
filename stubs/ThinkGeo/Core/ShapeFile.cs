// Stand-in for ThinkGeo Map Suite: the shapefile layer, reading through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using Esri = NetTopologySuite.IO.Esri;

namespace ThinkGeo.MapSuite.Core
{
    // The values are the shape type codes of the .shp header.
    public enum ShapeFileType
    {
        Null = 0, Point = 1, Polyline = 3, Polygon = 5, Multipoint = 8, PointZ = 11, PolylineZ = 13, PolygonZ = 15,
        MultipointZ = 18, PointM = 21, PolylineM = 23, PolygonM = 25, MultipointM = 28, Multipatch = 31
    }

    public partial class ShapeFileFeatureLayer : FeatureLayer
    {
        public ShapeFileFeatureLayer(string shapePathFilename) { FeatureSource = new ShapeFileFeatureSource(shapePathFilename); }

        public bool RequireIndex
        {
            get => ((ShapeFileFeatureSource)FeatureSource).RequireIndex;
            set => ((ShapeFileFeatureSource)FeatureSource).RequireIndex = value;
        }

        public ShapeFileType GetShapeFileType() => ((ShapeFileFeatureSource)FeatureSource).GetShapeFileType();

        // Writes the index beside the .shp: .idx holds each record's box (minX, minY, maxX, maxY)
        // and .ids its record number, in record order.
        public static void BuildIndexFile(string shapePathFilename)
        {
            // The .idx and .ids written here are flat lists. In this stub nothing reads them;
            // OpenCore only checks that .idx exists. Map Suite's BuildIndexFile writes an R-tree
            // spatial index into these files and uses it for spatial queries.
            var features = ShapeFileFeatureSource.Read(shapePathFilename);
            using (var idx = new BinaryWriter(File.Create(Path.ChangeExtension(shapePathFilename, ".idx"))))
            using (var ids = new BinaryWriter(File.Create(Path.ChangeExtension(shapePathFilename, ".ids"))))
                foreach (var f in features)
                {
                    var box = f.GetShape().GetBoundingBox();
                    foreach (var v in box == null ? new double[4] : new[] { box.UpperLeftPoint.X, box.LowerRightPoint.Y, box.LowerRightPoint.X, box.UpperLeftPoint.Y })
                        idx.Write(v);
                    ids.Write(int.Parse(f.Id));
                }
        }
    }

    public partial class ShapeFileFeatureSource : FeatureSource
    {
        private Collection<Feature> m_Features = new Collection<Feature>();

        public ShapeFileFeatureSource(string shapePathFilename) { ShapePathFilename = shapePathFilename; }

        public string ShapePathFilename { get; }
        public bool RequireIndex { get; set; } = true;

        public ShapeFileType GetShapeFileType() => (ShapeFileType)(int)Esri.Shapefile.GetShapeType(ShapePathFilename);

        protected override void OpenCore()
        {
            if (RequireIndex && !File.Exists(Path.ChangeExtension(ShapePathFilename, ".idx")))
                throw new FileNotFoundException("The index file is missing: build it with BuildIndexFile.", Path.ChangeExtension(ShapePathFilename, ".idx"));
            m_Features = Read(ShapePathFilename);
        }

        protected override void CloseCore() => m_Features = new Collection<Feature>();

        protected override Collection<Feature> GetAllFeaturesCore() => m_Features;

        // Each record becomes a feature whose Id is its record number (from 1) and whose columns
        // are its .dbf attributes as text.
        internal static Collection<Feature> Read(string shapePathFilename)
        {
            var result = new Collection<Feature>();
            int id = 0;
            foreach (var record in Esri.Shapefile.ReadAllFeatures(shapePathFilename))
            {
                id++;
                if (record.Geometry == null || record.Geometry.IsEmpty) continue;
                var shape = ToShape(record.Geometry);
                shape.Id = id.ToString();
                result.Add(new Feature(shape, record.Attributes.GetNames().ToDictionary(n => n, n => Convert.ToString(record.Attributes[n]))));
            }
            return result;
        }

        private static BaseShape ToShape(Geometry geometry)
        {
            switch (geometry)
            {
                case Point p: return new PointShape(p.X, p.Y);
                case MultiPoint mp:
                    var points = new MultipointShape();
                    foreach (Point p in mp.Geometries) points.Points.Add(new PointShape(p.X, p.Y));
                    return points;
                case LineString l: return new LineShape(Vertices(l));
                case MultiLineString ml:
                    var lines = new MultilineShape();
                    foreach (LineString l in ml.Geometries) lines.Lines.Add(new LineShape(Vertices(l)));
                    return lines;
                case Polygon pg: return ToPolygon(pg);
                case MultiPolygon mpg:
                    var polygons = new MultipolygonShape();
                    foreach (Polygon pg in mpg.Geometries) polygons.Polygons.Add(ToPolygon(pg));
                    return polygons;
                default: throw new NotSupportedException(geometry.GeometryType);
            }
        }

        private static PolygonShape ToPolygon(Polygon polygon)
        {
            var shape = new PolygonShape { OuterRing = new RingShape(Vertices(polygon.Shell)) };
            foreach (var hole in polygon.Holes) shape.InnerRings.Add(new RingShape(Vertices(hole)));
            return shape;
        }

        private static Vertex[] Vertices(LineString line) => line.Coordinates.Select(c => new Vertex(c.X, c.Y)).ToArray();
    }
}
