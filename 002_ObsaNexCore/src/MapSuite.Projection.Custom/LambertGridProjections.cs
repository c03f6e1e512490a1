using ThinkGeo.MapSuite.Core;

namespace MapSuite.Projection.Custom
{
    /// <summary>
    /// WGS84 (RGF93) degrees -> NTF Lambert zone, the datum shift taken from the LambertGrid.
    /// </summary>
    public class WGS84_2_LambertGrid_Projection : ManagedProj4Projection
    {
        public WGS84_2_LambertGrid_Projection(LambertEnum lambert) : base(LambertGrid.Ntf, LambertGrid.Proj4(lambert)) { }

        protected override Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y) =>
            LambertGrid.Project(base.ConvertToExternalProjectionCore, LambertGrid.Shift(x, y, true));

        protected override Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y) =>
            LambertGrid.Shift(base.ConvertToInternalProjectionCore(x, y), false);
    }

    /// <summary>
    /// NTF Lambert zone -> WGS84 (RGF93) degrees, the datum shift taken from the LambertGrid.
    /// </summary>
    public class LambertGrid_2_WGS84_Projection : ManagedProj4Projection
    {
        public LambertGrid_2_WGS84_Projection(LambertEnum lambert) : base(LambertGrid.Proj4(lambert), LambertGrid.Ntf) { }

        protected override Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y) =>
            LambertGrid.Shift(base.ConvertToExternalProjectionCore(x, y), false);

        protected override Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y) =>
            LambertGrid.Project(base.ConvertToInternalProjectionCore, LambertGrid.Shift(x, y, true));
    }
}
