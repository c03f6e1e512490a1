/*
 * Lambert zone choices; LambertGrid.Proj4 picks each EPSG code by member position.
 */
namespace MapSuite.Projection.Custom
{
    public enum LambertEnum
    {
        None,
        Lambert1,
        Lambert1Carto,
        Lambert2,
        Lambert2e,
        Lambert3,
        Lambert3Carto,
        Lambert4,
        Lambert4Carto,
    }
}
