// Stand-in for the ODA Teigha library (Teigha.Core): geometry values, run-time classes and colours, only
// the members DwgDxfCadDumper calls.
using System;
using System.Collections.Generic;

namespace Teigha.Core
{
    public class ExSystemServices
    {
    }

    public class OdGePoint3d
    {
        public double x, y, z;

        public OdGePoint3d()
        {
        }

        public OdGePoint3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class OdGePoint2d
    {
        public double x, y;
    }

    public class OdGeScale3d
    {
        public double sx, sy, sz;

        public OdGeScale3d(double sx, double sy, double sz)
        {
            this.sx = sx;
            this.sy = sy;
            this.sz = sz;
        }
    }

    public class OdGePoint3dArray : List<OdGePoint3d>
    {
    }

    public class OdGeDoubleArray : List<double>
    {
    }

    public class OdRxObjectPtrArray : List<OdRxObject>
    {
    }

    public class OdRxClass
    {
        private readonly string m_Name;

        internal OdRxClass(string name)
        {
            m_Name = name;
        }

        public string name() => m_Name;
    }

    public class OdRxObject
    {
        private readonly string m_ClassName;

        protected OdRxObject(string className)
        {
            m_ClassName = className;
        }

        public OdRxClass isA() => new OdRxClass(m_ClassName);
    }

    /// <summary>AutoCAD colour index: 0 ByBlock, 256 ByLayer, 1 to 255 the standard palette.</summary>
    public class OdCmColor
    {
        private static readonly int[] s_Levels = { 255, 165, 127, 76, 38 };
        private static readonly int[,] s_First = { { 0, 0, 0 }, { 255, 0, 0 }, { 255, 255, 0 }, { 0, 255, 0 }, { 0, 255, 255 }, { 0, 0, 255 }, { 255, 0, 255 }, { 255, 255, 255 }, { 128, 128, 128 }, { 192, 192, 192 } };
        private readonly int m_Index;
        private readonly byte[] m_Rgb = new byte[3];

        public OdCmColor(int index)
        {
            m_Index = index;
            int aci = index == 0 || index == 256 ? 7 : index;
            for (int c = 0; c < 3; c++)
            {
                if (aci < 10)
                    m_Rgb[c] = (byte)s_First[aci, c];
                else if (aci >= 250)
                    m_Rgb[c] = (byte)(51 + (aci - 250) * 204 / 5);
                else
                {
                    // 24 hues 15 degrees apart; in each ten, the level falls every two and odd ones are half saturated.
                    double v = s_Levels[(aci % 10) / 2], min = aci % 2 == 1 ? v / 2 : 0;
                    double h = ((aci / 10 - 1) * 15 + 360 - c * 120) % 360;
                    double t = h <= 60 || h >= 300 ? 1 : h < 120 ? (120 - h) / 60 : h > 240 ? (h - 240) / 60 : 0;
                    m_Rgb[c] = (byte)(min + (v - min) * t);
                }
            }
        }

        public byte red() => m_Rgb[0];
        public byte green() => m_Rgb[1];
        public byte blue() => m_Rgb[2];

        public override string ToString() => m_Index == 256 ? "BYLAYER" : m_Index == 0 ? "BYBLOCK" : m_Index.ToString();
    }

    /// <summary>Extended data; the DXF reader keeps none, so no value is ever built.</summary>
    public class OdResBuf
    {
        public int restype() => throw new NotSupportedException();
        public string getString() => throw new NotSupportedException();
        public bool getBool() => throw new NotSupportedException();
        public sbyte getInt8() => throw new NotSupportedException();
        public short getInt16() => throw new NotSupportedException();
        public int getInt32() => throw new NotSupportedException();
        public double getDouble() => throw new NotSupportedException();
        public OdGePoint3d getPoint3d() => throw new NotSupportedException();
        public ulong getHandle() => throw new NotSupportedException();
        public OdResBuf next() => throw new NotSupportedException();
    }

    public static class OdDxfCode
    {
        public enum Type { Unknown, Name, String, Bool, Integer8, Integer16, Integer32, Double, Point, BinaryChunk, LayerName, Handle, ObjectId, SoftPointerId, HardPointerId, SoftOwnershipId, HardOwnershipId }

        /// <summary>
        /// This stub always throws, while Teigha gives the value type of the group code passed.
        /// </summary>
        public static Type _getType(int code) => throw new NotSupportedException();
    }
}
