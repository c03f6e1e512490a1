using Teigha.Core;
using Teigha.TD;
using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// What a block reference hands down to the entities of its block.
    /// </summary>
    class DwgDxfCadBlockReferenceAttributes
    {
        public DwgDxfCadBlockReferenceAttributes(OdGePoint3d position, OdGeScale3d scale3D, GeoColor color, LineWeight lineWeight, double rotation)
        {
            Position = position;
            Scale3D = scale3D;
            Color = color;
            LineWeight = lineWeight;
            Rotation = rotation;
        }

        public OdGePoint3d Position { get; }
        public OdGeScale3d Scale3D { get; }
        public GeoColor Color { get; }
        public LineWeight LineWeight { get; }
        /// <summary>Degrees, counterclockwise.</summary>
        public double Rotation { get; }
    }
}
