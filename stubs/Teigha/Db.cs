// Stand-in for the ODA Teigha library (Teigha.TD): the drawing database and the entities read from an
// ASCII DXF file, only the members DwgDxfCadDumper calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using Teigha.Core;

namespace Teigha.TD
{
    /// <summary>
    /// Only five of Teigha's lineweight values are named here. Any other code from the file, such
    /// as 50, still casts to this enum as an unnamed number.
    /// </summary>
    public enum LineWeight { kLnWt000 = 0, kLnWt025 = 25, kLnWtByLayer = -1, kLnWtByBlock = -2, kLnWtByLwDefault = -3 }

    public enum Visibility { kVisible = 0, kInvisible = 1 }

    public static class TD_Db
    {
        /// <summary>
        /// Does nothing here, whereas Teigha sets up its runtime in this call before any database
        /// can be read.
        /// </summary>
        public static void odInitialize(ExSystemServices services)
        {
        }

        public static void odUninitialize()
        {
        }

        // DXF text entities carry their field values already evaluated.
        public static void oddbEvaluateFields(OdDbDatabase database, int context)
        {
        }
    }

    public class OdDbObjectId
    {
        private readonly Func<OdDbObject> m_Open;

        internal OdDbObjectId(Func<OdDbObject> open)
        {
            m_Open = open;
        }

        public OdDbObject openObject() => m_Open();

        public OdDbObject safeOpenObject() => m_Open() ?? throw new InvalidOperationException("Objet inexistant");
    }

    public class OdDbObject : OdRxObject
    {
        internal OdDbObject(string className) : base(className)
        {
        }

        internal OdDbObjectId Id => new OdDbObjectId(() => this);

        internal static double D(string value) => double.Parse(value, CultureInfo.InvariantCulture);

        internal static int I(string value) => int.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>Takes one group (code, value) of the object's DXF record.</summary>
        internal virtual void Set(int code, string value)
        {
        }

        /// <summary>Sets the x, y or z of point from the codes first, first + 10 and first + 20.</summary>
        internal static bool SetPoint(OdGePoint3d point, int first, int code, string value)
        {
            if (code == first) point.x = D(value);
            else if (code == first + 10) point.y = D(value);
            else if (code == first + 20) point.z = D(value);
            else return false;
            return true;
        }
    }

    public class OdDbObjectIterator
    {
        private readonly List<OdDbEntity> m_Entities;
        private int m_Index;

        internal OdDbObjectIterator(List<OdDbEntity> entities)
        {
            m_Entities = entities;
        }

        public bool done() => m_Index >= m_Entities.Count;
        public void step() => m_Index++;
        public OdDbEntity entity() => m_Entities[m_Index];
        public OdDbObjectId objectId() => m_Entities[m_Index].Id;
    }

    public class OdDbEntity : OdDbObject
    {
        internal OdDbDatabase m_Db;
        internal readonly List<OdDbEntity> m_Children = new List<OdDbEntity>();
        internal bool m_PaperSpace;
        private string m_Layer = "0", m_Linetype = "BYLAYER";
        private OdCmColor m_Color = new OdCmColor(256);
        private LineWeight m_LineWeight = LineWeight.kLnWtByLayer;
        private Visibility m_Visibility;

        internal OdDbEntity(string className) : base(className)
        {
        }

        public static OdDbEntity cast(OdRxObject obj) => obj as OdDbEntity;

        public OdDbObjectId layerId() => m_Db.Layer(m_Layer).Id;
        public OdCmColor color() => m_Color;
        public string linetype() => m_Linetype;
        public LineWeight lineWeight() => m_LineWeight;
        public Visibility visibility() => m_Visibility;

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 8: m_Layer = value; break;
                case 6: m_Linetype = value; break;
                case 62: m_Color = new OdCmColor(I(value)); break;
                case 370: m_LineWeight = (LineWeight)I(value); break;
                case 60: m_Visibility = (Visibility)I(value); break;
                case 67: m_PaperSpace = value == "1"; break;
            }
        }
    }

    public class OdDbLine : OdDbEntity
    {
        private readonly OdGePoint3d m_Start = new OdGePoint3d(), m_End = new OdGePoint3d();

        internal OdDbLine() : base("AcDbLine")
        {
        }

        public OdGePoint3d startPoint() => m_Start;
        public OdGePoint3d endPoint() => m_End;

        internal override void Set(int code, string value)
        {
            if (!SetPoint(m_Start, 10, code, value) && !SetPoint(m_End, 11, code, value))
                base.Set(code, value);
        }
    }

    public class OdDbCircle : OdDbEntity
    {
        private readonly OdGePoint3d m_Center = new OdGePoint3d();
        private double m_Radius;

        internal OdDbCircle(string className = "AcDbCircle") : base(className)
        {
        }

        public OdGePoint3d center() => m_Center;
        public double radius() => m_Radius;

        internal override void Set(int code, string value)
        {
            if (code == 40) m_Radius = D(value);
            else if (!SetPoint(m_Center, 10, code, value)) base.Set(code, value);
        }
    }

    public class OdDbArc : OdDbCircle
    {
        private double m_Start, m_End;

        internal OdDbArc() : base("AcDbArc")
        {
        }

        /// <summary>Angles in radians (degrees in the file).</summary>
        public double startAngle() => m_Start;
        public double endAngle() => m_End;
        public void getStartPoint(OdGePoint3d point) => PointAt(m_Start, point);
        public void getEndPoint(OdGePoint3d point) => PointAt(m_End, point);

        /// <summary>
        /// The extrusion direction (codes 210, 220, 230) is never read, so the centre and end
        /// points stay in the entity's own coordinate system, where Teigha returns world
        /// coordinates. The two agree only for an entity drawn in the XY plane with the default
        /// normal.
        /// </summary>
        private void PointAt(double angle, OdGePoint3d point)
        {
            point.x = center().x + radius() * Math.Cos(angle);
            point.y = center().y + radius() * Math.Sin(angle);
            point.z = center().z;
        }

        internal override void Set(int code, string value)
        {
            if (code == 50) m_Start = D(value) * Math.PI / 180;
            else if (code == 51) m_End = D(value) * Math.PI / 180;
            else base.Set(code, value);
        }
    }

    /// <summary>LWPOLYLINE.</summary>
    public class OdDbPolyline : OdDbEntity
    {
        public enum SegType { kLine, kArc, kPoint }

        private readonly List<OdGePoint3d> m_Points = new List<OdGePoint3d>();
        private readonly List<double> m_Bulges = new List<double>();
        private bool m_Closed;

        internal OdDbPolyline() : base("AcDbPolyline")
        {
        }

        public uint numVerts() => (uint)m_Points.Count;
        public bool isClosed() => m_Closed;
        public double getBulgeAt(uint index) => m_Bulges[(int)index];
        public SegType segType(uint index) => m_Points.Count == 1 ? SegType.kPoint : m_Bulges[(int)index] != 0 ? SegType.kArc : SegType.kLine;

        /// <summary>
        /// Only x and y are written, so z keeps whatever the caller's point held. The elevation
        /// (code 38) and the extrusion are not applied, as Teigha does when it returns the vertex
        /// in world coordinates.
        /// </summary>
        public void getPointAt(uint index, OdGePoint3d point)
        {
            point.x = m_Points[(int)index].x;
            point.y = m_Points[(int)index].y;
        }

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 10: m_Points.Add(new OdGePoint3d(D(value), 0, 0)); m_Bulges.Add(0); break;
                case 20: m_Points[m_Points.Count - 1].y = D(value); break;
                case 42: m_Bulges[m_Bulges.Count - 1] = D(value); break;
                case 70: m_Closed = (I(value) & 1) != 0; break;
                default: base.Set(code, value); break;
            }
        }
    }

    /// <summary>POLYLINE, whose VERTEX records follow it up to SEQEND.</summary>
    public class OdDbPolylineBase : OdDbEntity
    {
        private bool m_Closed;

        internal OdDbPolylineBase(string className) : base(className)
        {
        }

        public bool isClosed() => m_Closed;
        public OdDbObjectIterator vertexIterator() => new OdDbObjectIterator(m_Children);

        internal override void Set(int code, string value)
        {
            if (code == 70) m_Closed = (I(value) & 1) != 0;
            else base.Set(code, value);
        }
    }

    public class OdDb2dPolyline : OdDbPolylineBase
    {
        internal OdDb2dPolyline() : base("AcDb2dPolyline")
        {
        }
    }

    public class OdDb3dPolyline : OdDbPolylineBase
    {
        internal OdDb3dPolyline() : base("AcDb3dPolyline")
        {
        }
    }

    public class OdDbVertexBase : OdDbEntity
    {
        private readonly OdGePoint3d m_Position = new OdGePoint3d();

        internal OdDbVertexBase(string className) : base(className)
        {
        }

        public OdGePoint3d position() => m_Position;

        internal override void Set(int code, string value)
        {
            if (!SetPoint(m_Position, 10, code, value)) base.Set(code, value);
        }
    }

    public class OdDb2dVertex : OdDbVertexBase
    {
        internal OdDb2dVertex() : base("AcDb2dVertex")
        {
        }
    }

    public class OdDb3dPolylineVertex : OdDbVertexBase
    {
        internal OdDb3dPolylineVertex() : base("AcDb3dPolylineVertex")
        {
        }
    }

    public class OdDbSpline : OdDbEntity
    {
        private readonly OdGePoint3dArray m_ControlPoints = new OdGePoint3dArray();
        private readonly OdGeDoubleArray m_Knots = new OdGeDoubleArray(), m_Weights = new OdGeDoubleArray();
        private int m_Degree, m_Flags;
        private double m_KnotTol, m_ControlPtTol;

        internal OdDbSpline() : base("AcDbSpline")
        {
        }

        public void getNurbsData(out int degree, out bool rational, out bool closed, out bool periodic, OdGePoint3dArray controlPoints, OdGeDoubleArray knots, OdGeDoubleArray weights, out double controlPtTol, out double knotTol)
        {
            degree = m_Degree;
            closed = (m_Flags & 1) != 0;
            periodic = (m_Flags & 2) != 0;
            rational = (m_Flags & 4) != 0;
            controlPoints.AddRange(m_ControlPoints);
            knots.AddRange(m_Knots);
            weights.AddRange(m_Weights);
            controlPtTol = m_ControlPtTol;
            knotTol = m_KnotTol;
        }

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 10: m_ControlPoints.Add(new OdGePoint3d(D(value), 0, 0)); break;
                case 20: m_ControlPoints[m_ControlPoints.Count - 1].y = D(value); break;
                case 30: m_ControlPoints[m_ControlPoints.Count - 1].z = D(value); break;
                case 40: m_Knots.Add(D(value)); break;
                case 41: m_Weights.Add(D(value)); break;
                case 42: m_KnotTol = D(value); break;
                case 43: m_ControlPtTol = D(value); break;
                case 70: m_Flags = I(value); break;
                case 71: m_Degree = I(value); break;
                default: base.Set(code, value); break;
            }
        }
    }

    public class OdDbHatch : OdDbEntity
    {
        private readonly List<OdGePoint2d> m_Seeds = new List<OdGePoint2d>();
        private bool m_InSeeds;

        internal OdDbHatch() : base("AcDbHatch")
        {
        }

        public int numSeedPoints() => m_Seeds.Count;
        public OdGePoint2d getSeedPointAt(int index) => m_Seeds[index];

        internal override void Set(int code, string value)
        {
            // The boundary paths also use codes 10 and 20: only those after the seed count (98) are seeds.
            if (code == 98) m_InSeeds = true;
            else if (m_InSeeds && code == 10) m_Seeds.Add(new OdGePoint2d { x = D(value) });
            else if (m_InSeeds && code == 20) m_Seeds[m_Seeds.Count - 1].y = D(value);
            else base.Set(code, value);
        }
    }

    public class OdDbText : OdDbEntity
    {
        private readonly OdGePoint3d m_Position = new OdGePoint3d();
        private string m_Text = string.Empty, m_Style = "STANDARD";
        private double m_Height, m_Rotation;

        internal OdDbText(string className = "AcDbText") : base(className)
        {
        }

        public string textString() => m_Text;
        public OdGePoint3d position() => m_Position;
        public double height() => m_Height;
        /// <summary>Radians (degrees in the file).</summary>
        public double rotation() => m_Rotation;
        public OdDbObjectId textStyle() => m_Db.Style(m_Style).Id;

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 1: m_Text = value; break;
                case 7: m_Style = value; break;
                case 40: m_Height = D(value); break;
                case 50: m_Rotation = D(value) * Math.PI / 180; break;
                default: if (!SetPoint(m_Position, 10, code, value)) base.Set(code, value); break;
            }
        }
    }

    public class OdDbMText : OdDbEntity
    {
        internal OdDbMText() : base("AcDbMText")
        {
        }

        /// <summary>
        /// Throws NotSupportedException, where Teigha fills entitySet with the simpler entities
        /// that make up the MText's geometry.
        /// </summary>
        public void explodeGeometry(OdRxObjectPtrArray entitySet) => throw new NotSupportedException();
    }

    /// <summary>ATTRIB, following its INSERT up to SEQEND.</summary>
    public class OdDbAttribute : OdDbText
    {
        internal OdDbAttribute() : base("AcDbAttribute")
        {
        }
    }

    /// <summary>INSERT.</summary>
    public class OdDbBlockReference : OdDbEntity
    {
        private readonly OdGePoint3d m_Position = new OdGePoint3d();
        private string m_Block;
        private double m_Sx = 1, m_Sy = 1, m_Sz = 1, m_Rotation;

        internal OdDbBlockReference() : base("AcDbBlockReference")
        {
        }

        public OdGePoint3d position() => m_Position;
        public OdGeScale3d scaleFactors() => new OdGeScale3d(m_Sx, m_Sy, m_Sz);
        /// <summary>Radians (degrees in the file).</summary>
        public double rotation() => m_Rotation;
        public OdDbObjectId blockTableRecord() => new OdDbObjectId(() => m_Db.Block(m_Block));
        public OdDbObjectIterator attributeIterator() => new OdDbObjectIterator(m_Children);
        // Extended data is not read.
        public OdResBuf xData() => null;

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 2: m_Block = value; break;
                case 41: m_Sx = D(value); break;
                case 42: m_Sy = D(value); break;
                case 43: m_Sz = D(value); break;
                case 50: m_Rotation = D(value) * Math.PI / 180; break;
                default: if (!SetPoint(m_Position, 10, code, value)) base.Set(code, value); break;
            }
        }
    }
}
