/*
 * Runs the public library calls in a row: it sorts three point names with AlphanumComparatorFast,
 * writes them as red KML placemarks, projects each WGS84 coordinate to Lambert93 and back, logs
 * every result, and writes the Lambert93 .prj text. The names and coordinates are matched by
 * index, so each step looks up a sorted name in the original array. All files go to the folder
 * given as the first argument.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using Ixtador.Tools;
using ObsaNex.Core;
using ThinkGeo.MapSuite.Core;

namespace ObsaNex.Examples
{
    /// <summary>
    /// Exemple des appels publics des bibliotheques : tri, KML, Lambert93, .prj et journal.
    /// Usage : mono LibrariesExample.exe [dossier de sortie]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // With no argument, the files are written to the current directory.
            string outDir = args.Length > 0 ? args[0] : ".";
            Logger.Init(null, true, null, null, "LibrariesExample");

            string[] names = { "Borne10", "Borne9", "Borne2" };
            // Parallel to names by index; each pair is x then y, meaning longitude then latitude
            // in WGS84.
            double[][] coords = { new[] { 2.3522, 48.8566 }, new[] { 4.8357, 45.7640 }, new[] { -1.5536, 47.2184 } };
            // Only the copy is sorted, so names keeps its order and Array.IndexOf still finds each
            // name's coordinates.
            string[] sorted = (string[])names.Clone();
            Array.Sort(sorted, new AlphanumComparatorFast());
            Logger.Info("Tri", string.Join(", ", sorted));

            string kmlFile = Path.Combine(outDir, "bornes.kml");
            using (Kml_Writer kml = new Kml_Writer(kmlFile))
            {
                kml.WriteHeader("Bornes");
                kml.WriteStylePoint("borne", Color.Red);
                foreach (string name in sorted)
                {
                    double[] c = coords[Array.IndexOf(names, name)];
                    kml.WritePoint(name, "borne", c[0], c[1], false);
                }
            }
            Logger.Info("KML", kmlFile);

            ManagedProj4Projection toLambert93 = ProjectionHelper.GetProjectionFromWGS84(TELTEREXProjectionEnum.Lambert93);
            ManagedProj4Projection toWgs84 = ProjectionHelper.GetProjectionToWGS84(TELTEREXProjectionEnum.Lambert93);
            // Both projections are opened before any ConvertToExternalProjection call.
            toLambert93.Open();
            toWgs84.Open();
            foreach (string name in sorted)
            {
                double[] c = coords[Array.IndexOf(names, name)];
                Vertex l93 = toLambert93.ConvertToExternalProjection(c[0], c[1]);
                // The round trip should give back the starting coordinates, up to rounding, which
                // makes it a quick check of the projection pair.
                Vertex back = toWgs84.ConvertToExternalProjection(l93.X, l93.Y);
                // InvariantCulture keeps a decimal point in the log whatever the machine's locale.
                Logger.Info("Lambert93", name, string.Format(CultureInfo.InvariantCulture, "X={0:F1} Y={1:F1}", l93.X, l93.Y),
                    string.Format(CultureInfo.InvariantCulture, "retour WGS84 {0:F6} {1:F6}", back.X, back.Y));
            }

            string prjFile = Path.Combine(outDir, "bornes.prj");
            // WriteAllText overwrites any earlier bornes.prj in the folder.
            File.WriteAllText(prjFile, ProjectionHelper.getProjectionPrjString(TELTEREXProjectionEnum.Lambert93));
            Logger.Info("PRJ", prjFile);
        }
    }
}
