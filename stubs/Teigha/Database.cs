// Stand-in for the ODA Teigha library (Teigha.TD): symbol tables, the database and the ASCII DXF reader.
// A DWG (or binary DXF) file is refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Teigha.Core;

namespace Teigha.TD
{
    public class OdDbSymbolTableRecord : OdDbObject
    {
        private string m_Name;

        internal OdDbSymbolTableRecord(string className, string name) : base(className)
        {
            m_Name = name;
        }

        public string getName() => m_Name;

        internal override void Set(int code, string value)
        {
            if (code == 2) m_Name = value;
        }
    }

    public class OdDbLinetypeTableRecord : OdDbSymbolTableRecord
    {
        internal OdDbLinetypeTableRecord(string name) : base("AcDbLinetypeTableRecord", name)
        {
        }
    }

    public class OdDbLayerTableRecord : OdDbSymbolTableRecord
    {
        internal OdDbDatabase m_Db;
        private int m_Color = 7;
        private string m_Linetype = "CONTINUOUS";
        private LineWeight m_LineWeight = LineWeight.kLnWtByLwDefault;

        internal OdDbLayerTableRecord(string name) : base("AcDbLayerTableRecord", name)
        {
        }

        /// <summary>A layer is off when its colour number is negative.</summary>
        public bool isOff() => m_Color < 0;
        public OdCmColor color() => new OdCmColor(Math.Abs(m_Color));
        public LineWeight lineWeight() => m_LineWeight;
        public OdDbObjectId linetypeObjectId() => m_Db.Linetype(m_Linetype).Id;

        internal override void Set(int code, string value)
        {
            switch (code)
            {
                case 62: m_Color = I(value); break;
                case 6: m_Linetype = value; break;
                case 370: m_LineWeight = (LineWeight)I(value); break;
                default: base.Set(code, value); break;
            }
        }
    }

    public class OdDbTextStyleTableRecord : OdDbSymbolTableRecord
    {
        private string m_FontFile = string.Empty;

        internal OdDbTextStyleTableRecord(string name) : base("AcDbTextStyleTableRecord", name)
        {
        }

        /// <summary>Gives the style's font file (code 3); the file carries no bold, italic, charset or pitch.</summary>
        public void font(ref string typeface, out bool bold, out bool italic, out int charset, out int pitchAndFamily)
        {
            typeface = m_FontFile;
            bold = italic = false;
            charset = pitchAndFamily = 0;
        }

        internal override void Set(int code, string value)
        {
            if (code == 3) m_FontFile = value;
            else base.Set(code, value);
        }
    }

    public class OdDbBlockTableRecord : OdDbSymbolTableRecord
    {
        internal readonly List<OdDbEntity> m_Entities = new List<OdDbEntity>();
        private readonly OdGePoint3d m_Origin = new OdGePoint3d();

        internal OdDbBlockTableRecord(string name) : base("AcDbBlockTableRecord", name)
        {
        }

        public OdGePoint3d origin() => m_Origin;
        public OdDbObjectIterator newIterator() => new OdDbObjectIterator(m_Entities);

        internal override void Set(int code, string value)
        {
            if (!SetPoint(m_Origin, 10, code, value)) base.Set(code, value);
        }
    }

    public class OdDbSymbolTableIterator
    {
        private readonly List<OdDbBlockTableRecord> m_Records;
        private int m_Index;

        internal OdDbSymbolTableIterator(IEnumerable<OdDbBlockTableRecord> records)
        {
            m_Records = records.ToList();
        }

        public void start() => m_Index = 0;
        public bool done() => m_Index >= m_Records.Count;
        public void step() => m_Index++;
        public OdDbObjectId getRecordId() => m_Records[m_Index].Id;
    }

    public class OdDbBlockTable : OdDbObject
    {
        private readonly OdDbDatabase m_Db;

        internal OdDbBlockTable(OdDbDatabase db) : base("AcDbBlockTable")
        {
            m_Db = db;
        }

        public OdDbSymbolTableIterator newIterator() => new OdDbSymbolTableIterator(m_Db.m_Blocks.Values);
    }

    public class OdDbDatabase : OdRxObject, IDisposable
    {
        internal readonly Dictionary<string, OdDbBlockTableRecord> m_Blocks = new Dictionary<string, OdDbBlockTableRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, OdDbLayerTableRecord> m_Layers = new Dictionary<string, OdDbLayerTableRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, OdDbLinetypeTableRecord> m_Linetypes = new Dictionary<string, OdDbLinetypeTableRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, OdDbTextStyleTableRecord> m_Styles = new Dictionary<string, OdDbTextStyleTableRecord>(StringComparer.OrdinalIgnoreCase);

        internal OdDbDatabase() : base("AcDbDatabase")
        {
        }

        public OdDbObjectId getBlockTableId() => new OdDbBlockTable(this).Id;

        public void Dispose()
        {
        }

        // Each table record is made on first use, with the defaults of a record the file does not list.
        internal OdDbBlockTableRecord Block(string name) => Record(m_Blocks, name, n => new OdDbBlockTableRecord(n));
        internal OdDbLayerTableRecord Layer(string name) => Record(m_Layers, name, n => new OdDbLayerTableRecord(n) { m_Db = this });
        internal OdDbLinetypeTableRecord Linetype(string name) => Record(m_Linetypes, name, n => new OdDbLinetypeTableRecord(n));
        internal OdDbTextStyleTableRecord Style(string name) => Record(m_Styles, name, n => new OdDbTextStyleTableRecord(n));

        private static T Record<T>(Dictionary<string, T> table, string name, Func<string, T> create)
        {
            if (!table.TryGetValue(name, out T record))
                table.Add(name, record = create(name));
            return record;
        }

        /// <summary>Reads an ASCII DXF text: its layer, linetype and text style tables, its blocks and its entities.</summary>
        internal static OdDbDatabase ReadDxf(string text)
        {
            // Only the LAYER, LTYPE and STYLE tables, the BLOCK records and the entities are kept.
            // The HEADER, CLASSES and OBJECTS sections and every other table are passed over,
            // unlike Teigha, which loads the whole drawing.
            OdDbDatabase db = new OdDbDatabase();
            string[] lines = text.Split('\n');
            string section = null;
            List<OdDbEntity> container = null;
            OdDbEntity last = null;
            for (int i = 0; i + 1 < lines.Length;)
            {
                string type = lines[i + 1].Trim();
                List<KeyValuePair<int, string>> groups = new List<KeyValuePair<int, string>>();
                for (i += 2; i + 1 < lines.Length && lines[i].Trim() != "0"; i += 2)
                    groups.Add(new KeyValuePair<int, string>(OdDbObject.I(lines[i].Trim()), lines[i + 1].Trim()));
                string name = groups.FirstOrDefault(g => g.Key == 2).Value;

                OdDbObject record = null;
                if (type == "SECTION")
                    section = name;
                else if (section == "TABLES" && type == "LAYER")
                    record = db.Layer(name);
                else if (section == "TABLES" && type == "LTYPE")
                    record = db.Linetype(name);
                else if (section == "TABLES" && type == "STYLE")
                    record = db.Style(name);
                else if (section == "BLOCKS" && type == "BLOCK")
                {
                    OdDbBlockTableRecord block = db.Block(name);
                    container = block.m_Entities;
                    record = block;
                }
                else if (type == "ENDBLK" || type == "ENDSEC")
                    container = null;
                else if (section == "BLOCKS" || section == "ENTITIES")
                {
                    OdDbEntity entity = CreateEntity(type, groups, last);
                    entity.m_Db = db;
                    foreach (var g in groups)
                        entity.Set(g.Key, g.Value);
                    if (type == "VERTEX" || type == "ATTRIB")
                        last.m_Children.Add(entity);
                    else if (type != "SEQEND")
                        (container ?? db.Block(entity.m_PaperSpace ? "*Paper_Space" : "*Model_Space").m_Entities).Add(last = entity);
                }
                if (record != null)
                    foreach (var g in groups)
                        record.Set(g.Key, g.Value);
            }
            return db;
        }

        private static OdDbEntity CreateEntity(string type, List<KeyValuePair<int, string>> groups, OdDbEntity last)
        {
            switch (type)
            {
                case "LINE": return new OdDbLine();
                case "LWPOLYLINE": return new OdDbPolyline();
                case "CIRCLE": return new OdDbCircle();
                case "ARC": return new OdDbArc();
                case "TEXT": return new OdDbText();
                case "MTEXT": return new OdDbMText();
                case "ATTRIB": return new OdDbAttribute();
                case "INSERT": return new OdDbBlockReference();
                case "HATCH": return new OdDbHatch();
                case "SPLINE": return new OdDbSpline();
                case "VERTEX": return last is OdDb3dPolyline ? new OdDb3dPolylineVertex() : (OdDbEntity)new OdDb2dVertex();
                case "POLYLINE":
                    // Flags: 8 a 3D polyline, 16 a polygon mesh, 64 a polyface mesh.
                    int flags = groups.Where(g => g.Key == 70).Select(g => OdDbObject.I(g.Value)).FirstOrDefault();
                    return (flags & 8) != 0 ? new OdDb3dPolyline() : (flags & 80) != 0 ? new OdDbEntity("AcDbPolygonMesh") : (OdDbEntity)new OdDb2dPolyline();
                // Any other type, like a polygon or polyface mesh above, becomes a plain
                // OdDbEntity that holds only the common properties. Teigha builds the matching
                // class with its geometry.
                default: return new OdDbEntity("AcDb" + type);
            }
        }
    }

    public class ExHostAppServices
    {
        public OdDbDatabase readFile(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 22));
            // A file that begins with AC (a DWG version string) or with the binary DXF sentinel is
            // refused with NotSupportedException. Teigha's readFile reads DWG and binary DXF as
            // well as ASCII DXF.
            if (head.StartsWith("AC") || head.StartsWith("AutoCAD Binary DXF"))
                throw new NotSupportedException("Ce fichier n'est pas un DXF texte : les fichiers DWG et DXF binaires ne peuvent pas être lus, enregistrez le dessin au format DXF ASCII. (" + fileName + ")");
            string text;
            // The bytes are read as UTF-8 and, only if they are not valid UTF-8, as Windows-1252.
            // The $DWGCODEPAGE header variable, which Teigha uses for the text of older files, is
            // not read.
            try
            {
                text = new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                text = Encoding.GetEncoding(1252).GetString(bytes);
            }
            return OdDbDatabase.ReadDxf(text);
        }
    }
}
