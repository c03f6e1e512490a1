namespace Ixtador.Tools
{
    /// <summary>
    /// type de données geomatique
    /// </summary>
    public enum IxtadorShapeType
    {
        /// <summary>
        /// The default value; getLayerType never returns it.
        /// </summary>
        Unknow,
        Image,
        Point,
        Line,
        Area
    }
}
