/*
 * Checks ProjectionHelper's conversions between WGS84 and the enum's projections, its units and
 * PRJ text, the projection style list, and WLD_Helper's world files. Each conversion test first
 * loads the gr3df97a.txt grid with LambertGrid.Load, finding it from this source file's path.
 * World file tests run under a French culture to check that numbers are written with a decimal
 * point.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using MapSuite.Projection.Custom;
using ObsaNex.Core;
using ThinkGeo.MapSuite.Core;
using Xunit;

namespace ObsaNex.Tests.Core
{
    public class ProjectionTests
    {
        static string Grid([CallerFilePath] string src = "") =>
            Path.Combine(Path.GetDirectoryName(src), "..", "..", "001_ObsaNexWindows", "Resources", "gr3df97a.txt");

        /// <summary>
        /// Projected coordinates must match within one metre, and the round trip must return within
        /// 1e-6 degree, about 11 cm of latitude.
        /// </summary>
        [Theory]
        [InlineData(TELTEREXProjectionEnum.Lambert93, 2.3522, 48.8566, 652469, 6862035)]
        [InlineData(TELTEREXProjectionEnum.UTM83_31N, 2.3522, 48.8566, 452482.5, 5411717.2)]
        [InlineData(TELTEREXProjectionEnum.Google, 2.3522, 48.8566, 261845.7, 6250564.3)]
        [InlineData(TELTEREXProjectionEnum.CC46, 4.8357, 45.7640, 1842779.1, 5175416.4)]
        [InlineData(TELTEREXProjectionEnum.LambertIIe, 2.3522, 48.8566, 601152.3, 2428695.9)]
        public void ConvertsFromWgs84AndBack(TELTEREXProjectionEnum projection, double lon, double lat, double x, double y)
        {
            // Load is a static call made in each test so that no test depends on another having
            // run first.
            LambertGrid.Load(Grid());
            ManagedProj4Projection from = ProjectionHelper.GetProjectionFromWGS84(projection);
            PointShape p = (PointShape)from.ConvertToExternalProjection(new PointShape(lon, lat));
            Assert.Equal(x, p.X, 1.0);
            Assert.Equal(y, p.Y, 1.0);

            // GetProjectionToWGS84 gives the reverse conversion, and ConvertToInternalProjection
            // on the forward projection must agree with it.
            PointShape back = (PointShape)ProjectionHelper.GetProjectionToWGS84(projection).ConvertToExternalProjection(p);
            Assert.Equal(lon, back.X, 1e-6);
            Assert.Equal(lat, back.Y, 1e-6);
            Assert.Equal(lon, from.ConvertToInternalProjection(p.X, p.Y).X, 1e-6);
        }

        [Fact]
        public void LambertGridRefusesPointsOutsideTheGrid()
        {
            LambertGrid.Load(Grid());
            ManagedProj4Projection projection = ProjectionHelper.GetProjectionFromWGS84(TELTEREXProjectionEnum.LambertII);
            // A point at longitude 20 is expected to fall outside the grid, and the conversion
            // must throw.
            Assert.Throws<InvalidOperationException>(() => projection.ConvertToExternalProjection(20.0, 48.0));
        }

        /// <summary>
        /// The first case has a bare header; the third writes one value with a decimal comma.
        /// </summary>
        [Theory]
        [InlineData("GR3D\n00001 -5.5 41 -168 -60 320 99 0000\n")]
        [InlineData("GR3D1 -5.5 -4.5 41 42 1 1\n00001 -5.5 41 -168 -60 320 99 0000\n")]
        [InlineData("GR3D1 -5.5 -5.5 41 41 1 1\n00001 -5.5 41 -168,0 -60 320 99 0000\n")]
        public void LambertGridLoadRefusesAMalformedFile(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            // ThrowsAny accepts any exception type, including derived ones.
            Assert.ThrowsAny<Exception>(() => LambertGrid.Load(file));
        }

        [Fact]
        public void SameProjectionNeedsNoConversion()
        {
            // Null signals that no conversion is needed between equal projections.
            Assert.Null(ProjectionHelper.GetProjection(TELTEREXProjectionEnum.Lambert93, TELTEREXProjectionEnum.Lambert93));
        }

        [Theory]
        [InlineData(TELTEREXProjectionEnum.WGS84, GeographyUnit.DecimalDegree)]
        [InlineData(TELTEREXProjectionEnum.RGF93, GeographyUnit.DecimalDegree)]
        [InlineData(TELTEREXProjectionEnum.GCS_S42, GeographyUnit.DecimalDegree)]
        [InlineData(TELTEREXProjectionEnum.Lambert93, GeographyUnit.Meter)]
        [InlineData(TELTEREXProjectionEnum.Google, GeographyUnit.Meter)]
        public void ProjectionUnit(TELTEREXProjectionEnum projection, GeographyUnit unit)
        {
            Assert.Equal(unit, ProjectionHelper.getProjectionUnit(projection));
        }

        [Fact]
        public void PrjStringNamesRgf93ForLambert93Only()
        {
            string prj = ProjectionHelper.getProjectionPrjString(TELTEREXProjectionEnum.Lambert93);
            Assert.StartsWith("PROJCS[", prj);
            Assert.Contains("DATUM[\"D_RGF_1993\"", prj);
            Assert.Contains("PROJECTION[\"Lambert_Conformal_Conic\"]", prj);
            // Other projections are expected to name an unknown datum.
            Assert.Contains("D_unknown", ProjectionHelper.getProjectionPrjString(TELTEREXProjectionEnum.CC46));
        }

        [Fact]
        public void ProjectionStylesCoverTheEnumAndAreFoundByValue()
        {
            // One style per enum member.
            Assert.Equal(Enum.GetNames(typeof(TELTEREXProjectionEnum)).Length, TELTEREXProjectionStyle.GetListStyle().Count);
            TELTEREXProjectionStyle style = TELTEREXProjectionStyle.ProjectionStyleFromEnum(TELTEREXProjectionEnum.Lambert93);
            // Same requires the very instance held in the list, not an equal copy.
            Assert.Same(TELTEREXProjectionStyle.GetListStyle().Single(s => s.ToString() == "Lambert93"), style);
            Assert.Equal(TELTEREXProjectionEnum.Lambert93, style.MapSuiteProjection);
        }

        /// <summary>
        /// The world extension is the first and last letters of the image extension plus "w", in
        /// lower case: .TIF gives .tfw and .ecw gives .eww.
        /// </summary>
        [Theory]
        [InlineData(".jpg", ".jgw")]
        [InlineData(".TIF", ".tfw")]
        [InlineData(".png", ".pgw")]
        [InlineData(".ecw", ".eww")]
        public void WorldFileExportWritesSixInvariantLines(string image, string world)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                string file = Path.ChangeExtension(Path.GetTempFileName(), image);
                // Arguments are the pixel sizes and the upper-left coordinates; the file holds x
                // size, two zero rotations, y size, then x and y, one per line.
                string wld = WLD_Helper.Export(file, 0.5, -0.5, 652000.25, 6862000.75);
                Assert.Equal(Path.ChangeExtension(file, world), wld);
                Assert.Equal(new[] { "0.5", "0", "0", "-0.5", "652000.25", "6862000.75" }, File.ReadAllLines(wld));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WorldFileExportRefusesOtherImages()
        {
            // A four-letter extension such as .jpeg is expected to throw ApplicationException.
            Assert.Throws<ApplicationException>(() => WLD_Helper.Export(Path.Combine(Path.GetTempPath(), "carte.jpeg"), 1, -1, 0, 0));
        }

        [Fact]
        public void CheckAndFixMendsCommasAndLineEndingsOnly()
        {
            string nl = Environment.NewLine, file = Path.GetTempFileName();
            // A comma decimal and CRLF line endings; the fix is expected to write 0.5, use the
            // platform newline and end with an extra empty line.
            File.WriteAllText(file, "0,5\r\n0\r\n");
            Assert.True(WLD_Helper.CheckAndFix(file));
            Assert.Equal("0.5" + nl + "0" + nl + nl, File.ReadAllText(file));

            File.WriteAllText(file, "0.5" + nl + "0" + nl);
            DateTime old = new DateTime(2020, 1, 1);
            // A file that is already correct must not be rewritten, which the unchanged write time
            // shows.
            File.SetLastWriteTime(file, old);
            Assert.True(WLD_Helper.CheckAndFix(file));
            Assert.Equal(old, File.GetLastWriteTime(file));
            Assert.Equal("0.5" + nl + "0" + nl, File.ReadAllText(file));

            // A missing file gives false.
            Assert.False(WLD_Helper.CheckAndFix(file + ".absent"));
        }
    }
}
