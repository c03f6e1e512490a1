// Stand-in for ThinkGeo Map Suite's ManagedProj4Projection and Proj4Projection: the Proj4 definitions are
// read into coordinate systems of the ProjNET package, which does the arithmetic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ThinkGeo.MapSuite.Core
{
    public partial class ManagedProj4Projection : Projection
    {
        private MathTransform m_ToExternal;
        private MathTransform m_ToInternal;

        public ManagedProj4Projection(string internalProjectionParametersString, string externalProjectionParametersString)
        {
            InternalProjectionParametersString = internalProjectionParametersString;
            ExternalProjectionParametersString = externalProjectionParametersString;
        }

        public string InternalProjectionParametersString { get; set; }
        public string ExternalProjectionParametersString { get; set; }

        protected override void OpenCore()
        {
            var systems = new CoordinateSystemFactory();
            var transforms = new CoordinateTransformationFactory();
            CoordinateSystem inner = systems.CreateFromWkt(ToWkt(InternalProjectionParametersString, false));
            CoordinateSystem outer = systems.CreateFromWkt(ToWkt(ExternalProjectionParametersString, false));
            m_ToExternal = transforms.CreateFromCoordinateSystems(inner, outer).MathTransform;
            m_ToInternal = transforms.CreateFromCoordinateSystems(outer, inner).MathTransform;
        }

        protected override Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y) => Convert(m_ToExternal, x, y);

        protected override Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y) => Convert(m_ToInternal, x, y);

        private static Vertex[] Convert(MathTransform transform, double[] x, double[] y)
        {
            var result = new Vertex[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                (double tx, double ty) = transform.Transform(x[i], y[i]);
                result[i] = new Vertex(tx, ty);
            }
            return result;
        }

        private static string Ntf(string lat, string k, string x, string y) =>
            $"+proj=lcc +lat_1={lat} +lat_0={lat} +lon_0=0 +k_0={k} +x_0={x} +y_0={y} +a=6378249.2 +b=6356515 +towgs84=-168,-60,320,0,0,0,0 +pm=paris +units=m +no_defs";

        private static readonly Dictionary<int, string> s_Epsg = new Dictionary<int, string>
        {
            { 27561, Ntf("49.5", "0.999877341", "600000", "200000") },
            { 27562, Ntf("46.8", "0.99987742", "600000", "200000") },
            { 27563, Ntf("44.1", "0.999877499", "600000", "200000") },
            { 27564, Ntf("42.165", "0.99994471", "234.358", "185861.369") },
            { 27571, Ntf("49.5", "0.999877341", "600000", "1200000") },
            { 27572, Ntf("46.8", "0.99987742", "600000", "2200000") },
            { 27573, Ntf("44.1", "0.999877499", "600000", "3200000") },
            { 27574, Ntf("42.165", "0.99994471", "234.358", "4185861.369") },
            { 2154, "+proj=lcc +lat_1=49 +lat_2=44 +lat_0=46.5 +lon_0=3 +x_0=700000 +y_0=6600000 +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs" },
            { 4326, "+proj=longlat +ellps=WGS84 +datum=WGS84 +no_defs" },
            { 4171, "+proj=longlat +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +no_defs" },
            { 4275, "+proj=longlat +a=6378249.2 +b=6356515 +towgs84=-168,-60,320,0,0,0,0 +no_defs" },
            { 4624, "+proj=longlat +ellps=GRS80 +towgs84=2,2,-2,0,0,0,0 +no_defs" },
            { 2975, "+proj=utm +zone=40 +south +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs" },
            { 3163, "+proj=lcc +lat_1=-20.66666666666667 +lat_2=-22.33333333333333 +lat_0=-21.5 +lon_0=166 +x_0=400000 +y_0=300000 +ellps=intl +towgs84=-56.263,16.136,-22.856,0,0,0,0 +units=m +no_defs" },
            { 31370, "+proj=lcc +lat_1=51.16666723333333 +lat_2=49.8333339 +lat_0=90 +lon_0=4.367486666666666 +x_0=150000.013 +y_0=5400088.438 +ellps=intl +towgs84=-106.869,52.2978,-103.724,0.3366,-0.457,1.8422,-1.2747 +units=m +no_defs" },
        };

        public static string GetEpsgParametersString(int epsgCode)
        {
            if (epsgCode >= 25828 && epsgCode <= 25831)
                return $"+proj=utm +zone={epsgCode - 25800} +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs";
            if (epsgCode > 32600 && epsgCode <= 32660 || epsgCode > 32700 && epsgCode <= 32760)
                return $"+proj=utm +zone={epsgCode % 100}{(epsgCode > 32700 ? " +south" : "")} +ellps=WGS84 +datum=WGS84 +units=m +no_defs";
            // Codes outside the UTM ranges and s_Epsg throw KeyNotFoundException here, where the
            // library looks the code up in its full EPSG table.
            return s_Epsg[epsgCode];
        }

        /// <summary>
        /// Only ESRI code 37257 is known here and any other code throws, where the library covers
        /// its ESRI table.
        /// </summary>
        public static string GetEsriParametersString(int esriCode) =>
            esriCode == 37257 ? "+proj=longlat +ellps=krass +no_defs" : throw new KeyNotFoundException(esriCode.ToString());

        public static string GetGoogleMapParametersString() =>
            "+proj=merc +a=6378137 +b=6378137 +lat_ts=0.0 +lon_0=0.0 +x_0=0.0 +y_0=0 +k=1.0 +units=m +nadgrids=@null +no_defs";

        private static readonly Dictionary<string, double[]> s_Ellipsoids = new Dictionary<string, double[]>
        {
            { "WGS84", new[] { 6378137, 298.257223563 } },
            { "GRS80", new[] { 6378137, 298.257222101 } },
            { "intl", new[] { 6378388, 297.0 } },
            { "krass", new[] { 6378245, 298.3 } },
        };

        // The WKT of a Proj4 definition: OGC's for ProjNET (with TOWGS84, the spherical Mercator as
        // ProjNET's pseudo-Mercator on WGS84), ESRI's .prj otherwise. The Paris meridian (+pm) is
        // folded into the central meridian. ProjNET's Lambert ignores the scale factor, so for it
        // the unit of the plane carries that factor.
        internal static string ToWkt(string proj4, bool esri)
        {
            Dictionary<string, string> p = proj4.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.TrimStart('+').Split('=')).ToDictionary(t => t[0], t => t.Length > 1 ? t[1] : "");
            double D(string key, double value) => p.TryGetValue(key, out string s) ? double.Parse(s, CultureInfo.InvariantCulture) : value;
            string S(double value) => value.ToString("R", CultureInfo.InvariantCulture);

            bool wgs84 = p.TryGetValue("datum", out string datum) && datum == "WGS84";
            double[] ellipsoid = s_Ellipsoids[!wgs84 && p.TryGetValue("ellps", out string ellps) ? ellps : "WGS84"];
            double a = D("a", ellipsoid[0]);
            double rf = p.ContainsKey("b") ? (D("b", a) == a ? 0 : a / (a - D("b", a))) : D("rf", ellipsoid[1]);
            bool pseudoMercator = rf == 0 && !esri;
            string towgs84 = p.TryGetValue("towgs84", out string shift) ? shift : wgs84 || pseudoMercator ? "0,0,0" : null;
            string geogcs = $"GEOGCS[\"GCS_unknown\",DATUM[\"{(wgs84 ? "D_WGS_1984" : "D_unknown")}\",SPHEROID[\"unknown\",{S(a)},{S(pseudoMercator ? ellipsoid[1] : rf)}]"
                + (esri || towgs84 == null ? "" : $",TOWGS84[{string.Join(",", towgs84.Split(',').Concat(Enumerable.Repeat("0", 4)).Take(7))}]")
                + "],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]]";
            string proj = p["proj"];
            if (proj == "longlat")
                return geogcs;

            double lat0 = D("lat_0", 0), lon0 = D("lon_0", 0) + (p.ContainsKey("pm") ? 2.3372291666666667 : 0);
            double k = D("k_0", D("k", 1)), x0 = D("x_0", 0), y0 = D("y_0", 0);
            if (proj == "utm")
            {
                lon0 = D("zone", 0) * 6 - 183;
                k = 0.9996;
                x0 = 500000;
                y0 = p.ContainsKey("south") ? 10000000 : 0;
            }
            var parameters = new List<string> { $"\"False_Easting\",{S(x0)}", $"\"False_Northing\",{S(y0)}", $"\"Central_Meridian\",{S(lon0)}" };
            if (proj == "lcc")
            {
                parameters.Add($"\"Standard_Parallel_1\",{S(D("lat_1", lat0))}");
                parameters.Add($"\"Standard_Parallel_2\",{S(D("lat_2", D("lat_1", lat0)))}");
            }
            parameters.Add($"\"Scale_Factor\",{S(k)}");
            parameters.Add($"\"Latitude_Of_Origin\",{S(lat0)}");
            // Any projection other than longlat, lcc and merc is written as Transverse_Mercator,
            // and keys not read above, such as nadgrids or units, are dropped, whereas Proj4
            // itself honours them.
            string name = proj == "lcc" ? "Lambert_Conformal_Conic" : proj == "merc" ? (pseudoMercator ? "Popular_Visualisation_Pseudo-Mercator" : "Mercator") : "Transverse_Mercator";
            return $"PROJCS[\"unknown\",{geogcs},PROJECTION[\"{name}\"],{string.Join(",", parameters.Select(x => "PARAMETER[" + x + "]"))},UNIT[\"Meter\",{S(proj == "lcc" && !esri ? 1 / k : 1)}]]";
        }
    }

    public partial class Proj4Projection
    {
        public static string ConvertProj4ToPrj(string proj4String) => ManagedProj4Projection.ToWkt(proj4String, true);
    }
}
