/*
 * Maps each TELTEREXProjectionEnum value to a coordinate system definition and builds opened
 * ManagedProj4Projection converters between two such values. getProjectionString is the central
 * lookup: the Lambert members, WGS84, Google, GCS_S42 and a group of members given literal strings
 * are handled by name, and every other member falls to a branch that uses its enum value as the
 * EPSG code. GetProjection and its two WGS84 wrappers use that lookup for the general case. They
 * switch to dedicated Lambert grid projection classes when converting between WGS84 and the older
 * Lambert zones, and return null when both sides are the same. getProjectionPrjString turns the
 * same definition into .prj text, and getProjectionUnit reports whether a system is measured in
 * degrees or meters.
 */
using System;
using MapSuite.Projection.Custom;
using ThinkGeo.MapSuite.Core;

namespace ObsaNex.Core
{
    public static class ProjectionHelper
    {
        #region Public
        /// <summary>
        /// WGS84, RGF93 and GCS_S42 are the only geographic systems here, so only they use degrees.
        /// Every other value, including Google, None and any unlisted one, falls through to meters.
        /// </summary>
        public static GeographyUnit getProjectionUnit(TELTEREXProjectionEnum Proj)
        {
            switch (Proj)
            {
                case TELTEREXProjectionEnum.WGS84:
                case TELTEREXProjectionEnum.RGF93:
                case TELTEREXProjectionEnum.GCS_S42:
                    return GeographyUnit.DecimalDegree;
                default:
                    return GeographyUnit.Meter;
            }
        }

        /// <summary>
        /// Returns a proj4 definition string. Every member not listed below reaches the default
        /// branch, which treats the enum's integer value itself as the EPSG code. This covers the
        /// UTM83 zones, the GRS80 Spain zones, RGF93 and Lambert_Belge72, so those enum values must
        /// stay equal to the codes they stand for.
        /// </summary>
        private static string getProjectionString(TELTEREXProjectionEnum source)
        {
            switch (source)
            {
                // The Lambert members have enum values 1 to 9, which cannot serve as EPSG codes,
                // so each is mapped to its code explicitly.
                case TELTEREXProjectionEnum.LambertI:
                    return ManagedProj4Projection.GetEpsgParametersString(27561);
                case TELTEREXProjectionEnum.LambertICarto:
                    return ManagedProj4Projection.GetEpsgParametersString(27571);
                case TELTEREXProjectionEnum.LambertII:
                    return ManagedProj4Projection.GetEpsgParametersString(27562); 
                case TELTEREXProjectionEnum.LambertIIe:
                    return ManagedProj4Projection.GetEpsgParametersString(27572); 
                case TELTEREXProjectionEnum.LambertIII:
                    return ManagedProj4Projection.GetEpsgParametersString(27563); 
                case TELTEREXProjectionEnum.LambertIIICarto:
                    return ManagedProj4Projection.GetEpsgParametersString(27573); 
                case TELTEREXProjectionEnum.LambertIV:
                    return ManagedProj4Projection.GetEpsgParametersString(27564); 
                case TELTEREXProjectionEnum.LambertIVCarto:
                    return ManagedProj4Projection.GetEpsgParametersString(27574); 
                case TELTEREXProjectionEnum.Lambert93:
                    return ManagedProj4Projection.GetEpsgParametersString(2154); 
                // WGS84's enum value is 0, so it also needs an explicit code instead of the
                // default branch.
                case TELTEREXProjectionEnum.WGS84:
                    return ManagedProj4Projection.GetEpsgParametersString(4326); 
                // Google's enum value is not used as a code here; the library's Google map preset
                // string is returned instead.
                case TELTEREXProjectionEnum.Google:
                    return ManagedProj4Projection.GetGoogleMapParametersString();
                // Martinique, the CC zones and the ED50 Spain zones return literal proj4 strings,
                // so their enum values are never looked up as codes.
                case TELTEREXProjectionEnum.Martinique_UTM_20N_Fort_Desaix:
                    return "+proj=utm +zone=20 +ellps=intl +towgs84=126.93,547.94,130.41,-2.7867,5.1612,-0.8584,13.8227 +units=m +no_defs";
                // The nine CC strings share one template. For zone N, lat_0 is N, the standard
                // parallels are N-0.75 and N+0.75, and y_0 is (N-41) million plus 200000. For CC46
                // that gives lat_1=45.25, lat_2=46.75 and y_0=5200000.
                case TELTEREXProjectionEnum.CC42:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=42.000000000 +lon_0=3.000000000 +lat_1=41.250000000 +lat_2=42.750000000 +x_0=1700000.000 +y_0=1200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC43:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=43.000000000 +lon_0=3.000000000 +lat_1=42.250000000 +lat_2=43.750000000 +x_0=1700000.000 +y_0=2200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC44:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=44.000000000 +lon_0=3.000000000 +lat_1=43.250000000 +lat_2=44.750000000 +x_0=1700000.000 +y_0=3200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC45:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=45.000000000 +lon_0=3.000000000 +lat_1=44.250000000 +lat_2=45.750000000 +x_0=1700000.000 +y_0=4200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC46:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=46.000000000 +lon_0=3.000000000 +lat_1=45.250000000 +lat_2=46.750000000 +x_0=1700000.000 +y_0=5200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC47:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=47.000000000 +lon_0=3.000000000 +lat_1=46.250000000 +lat_2=47.750000000 +x_0=1700000.000 +y_0=6200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC48:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=48.000000000 +lon_0=3.000000000 +lat_1=47.250000000 +lat_2=48.750000000 +x_0=1700000.000 +y_0=7200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC49:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=49.000000000 +lon_0=3.000000000 +lat_1=48.250000000 +lat_2=49.750000000 +x_0=1700000.000 +y_0=8200000.000 +units=m +no_defs";
                case TELTEREXProjectionEnum.CC50:
                    return "+proj=lcc +towgs84=0.0000,0.0000,0.0000 +a=6378137.0000 +rf=298.2572221010000 +lat_0=50.000000000 +lon_0=3.000000000 +lat_1=49.250000000 +lat_2=50.750000000 +x_0=1700000.000 +y_0=9200000.000 +units=m +no_defs";
                // GCS_S42 is looked up by its enum value in the library's ESRI table rather than
                // the EPSG table.
                case TELTEREXProjectionEnum.GCS_S42:
                    return ManagedProj4Projection.GetEsriParametersString((int)source);
                // The four ED50 strings differ only in the zone number; the same datum shift
                // parameters are repeated in each.
                case TELTEREXProjectionEnum.SPAIN_UTM28N_ED50:
                    return "+proj=utm +zone=28 +ellps=intl +towgs84=-131.0033771,-100.2522,-163.354942,-1.24379989,-0.0195069,-1.14359988,9.39008817 +units=m +no_defs";
                case TELTEREXProjectionEnum.SPAIN_UTM29N_ED50:
                    return "+proj=utm +zone=29 +ellps=intl +towgs84=-131.0033771,-100.2522,-163.354942,-1.24379989,-0.0195069,-1.14359988,9.39008817 +units=m +no_defs";
                case TELTEREXProjectionEnum.SPAIN_UTM30N_ED50:
                    return "+proj=utm +zone=30 +ellps=intl +towgs84=-131.0033771,-100.2522,-163.354942,-1.24379989,-0.0195069,-1.14359988,9.39008817 +units=m +no_defs";
                case TELTEREXProjectionEnum.SPAIN_UTM31N_ED50:
                    return "+proj=utm +zone=31 +ellps=intl +towgs84=-131.0033771,-100.2522,-163.354942,-1.24379989,-0.0195069,-1.14359988,9.39008817 +units=m +no_defs";
                // None has the same value, 2975, as RGR92, so both arrive here and are looked up
                // as code 2975.
                default:
                    return ManagedProj4Projection.GetEpsgParametersString((int)source);
            }
        }

        /// <summary>
        /// Both wrappers fix one side to WGS84, so they inherit GetProjection's null result when
        /// the other side is WGS84 too.
        /// </summary>
        public static ManagedProj4Projection GetProjectionToWGS84(TELTEREXProjectionEnum internalProjection)
        {
            return GetProjection(internalProjection, TELTEREXProjectionEnum.WGS84);
        }
        public static ManagedProj4Projection GetProjectionFromWGS84(TELTEREXProjectionEnum externalProjection)
        {
            return GetProjection(TELTEREXProjectionEnum.WGS84, externalProjection);
        }
        /// <summary>
        /// Builds a converter from internalProjection to externalProjection and hands it back
        /// already opened. Callers must check for null, which is returned whenever both sides are
        /// equal.
        /// </summary>
        public static ManagedProj4Projection GetProjection(TELTEREXProjectionEnum internalProjection, TELTEREXProjectionEnum externalProjection)
        {
            if (internalProjection == externalProjection) 
                return null;

            ManagedProj4Projection result;
            // Grid classes are used only for the eight Lambert zones recognised by getLambertEnum,
            // and only when the other side is WGS84. Lambert93, Lambert-to-Lambert pairs and
            // Lambert-to-other pairs all take the generic proj4 path below.
            if (internalProjection == TELTEREXProjectionEnum.WGS84 && isLambertGrid(externalProjection))
            {
                result = new WGS84_2_LambertGrid_Projection(getLambertEnum(externalProjection));
            }
            else if (isLambertGrid(internalProjection) && externalProjection == TELTEREXProjectionEnum.WGS84)
            {
                result = new LambertGrid_2_WGS84_Projection(getLambertEnum(internalProjection));
            }
            else
            {
                // Generic case: both sides are resolved through getProjectionString, so any member
                // it maps can be paired.
                result = new ManagedProj4Projection(getProjectionString(internalProjection),
                                                    getProjectionString(externalProjection));
            }
            // Open is called on whichever branch produced the result, so the caller can project
            // coordinates without opening it first.
            result.Open();
            return result;
        }

        /// <summary>
        /// Depends on getLambertEnum returning None for every member it does not list.
        /// </summary>
        private static bool isLambertGrid(TELTEREXProjectionEnum projection)
        {
            return getLambertEnum(projection) != LambertEnum.None;
        }
        /// <summary>
        /// Lambert93 is not listed, so it gets None and is treated as an ordinary proj4 system by
        /// GetProjection.
        /// </summary>
        private static LambertEnum getLambertEnum(TELTEREXProjectionEnum projection)
        {
            if (projection == TELTEREXProjectionEnum.LambertI)
                return LambertEnum.Lambert1;
            if (projection == TELTEREXProjectionEnum.LambertICarto)
                return LambertEnum.Lambert1Carto;
            if (projection == TELTEREXProjectionEnum.LambertII)
                return LambertEnum.Lambert2;
            if (projection == TELTEREXProjectionEnum.LambertIIe)
                return LambertEnum.Lambert2e;
            if (projection == TELTEREXProjectionEnum.LambertIII)
                return LambertEnum.Lambert3;
            if (projection == TELTEREXProjectionEnum.LambertIIICarto)
                return LambertEnum.Lambert3Carto;
            if (projection == TELTEREXProjectionEnum.LambertIV)
                return LambertEnum.Lambert4;
            if (projection == TELTEREXProjectionEnum.LambertIVCarto)
                return LambertEnum.Lambert4Carto;
            return LambertEnum.None;
        }

        /// <summary>
        /// Converts the same proj4 definition that GetProjection uses into .prj text, so both stay
        /// consistent for a given member.
        /// </summary>
        public static string getProjectionPrjString(TELTEREXProjectionEnum projection)
        {          
            string result = Proj4Projection.ConvertProj4ToPrj(getProjectionString(projection));
            switch (projection)
            {
                case TELTEREXProjectionEnum.Lambert93:
                    // For Lambert93, the datum name D_unknown in the converted text becomes
                    // D_RGF_1993. If the text holds no D_unknown, Replace leaves it unchanged, and
                    // every other member gets the conversion output as is.
                    result = result.Replace("D_unknown","D_RGF_1993");
                    break;
                default:
                    break;
            }
            return result;
        }
        #endregion
    }
}
