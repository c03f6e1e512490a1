using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObsaNex.Core
{
    /// <summary>
    /// One entry of the projection list: the projection and the name shown. The entries are
    /// shared, so a list filled from GetListStyle finds the one ProjectionStyleFromEnum returns.
    /// </summary>
    public class TELTEREXProjectionStyle
    {
        private static readonly List<TELTEREXProjectionStyle> m_Styles = typeof(TELTEREXProjectionEnum)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => new TELTEREXProjectionStyle { m_Name = f.Name, MapSuiteProjection = (TELTEREXProjectionEnum)f.GetValue(null) }).ToList();

        private string m_Name;

        public TELTEREXProjectionEnum MapSuiteProjection { get; private set; }

        public static List<TELTEREXProjectionStyle> GetListStyle() => m_Styles;

        public static TELTEREXProjectionStyle ProjectionStyleFromEnum(TELTEREXProjectionEnum projection) =>
            m_Styles.FirstOrDefault(s => s.MapSuiteProjection == projection);

        public override string ToString() => m_Name;
    }
}
