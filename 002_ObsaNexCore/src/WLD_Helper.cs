/*
 * Writes and repairs world files, the six-line text sidecars that place a raster image in map
 * coordinates. Export derives the sidecar name from the image's extension and writes the scale and
 * top-left values. CheckAndFix reads an existing sidecar, normalizes its line breaks and decimal
 * separators, and writes it back only if that changed anything.
 */
using System;
using System.IO;

namespace ObsaNex.Core
{
    public class WLD_Helper
    {
        #region EXEC
        /// <summary>
        /// Exporte les informations de géolocalisation pour les images
        /// </summary>
        /// <returns>Le chemin du fichier .wld nouvellement créé</returns>
        public static string Export(string aImageFileName, double ratioX, double ratioY, double TopLeftX, double TopLeftY)
        {
            // The extension match ignores case, so photo.TIF becomes photo.tfw. Only .jpg, .tif,
            // .png and .ecw are accepted; anything else, such as .jpeg or .tiff, throws before any
            // file is written.
            string wldFile;
            if (Path.GetExtension(aImageFileName).Equals(".jpg", StringComparison.InvariantCultureIgnoreCase))
            {
                wldFile = Path.ChangeExtension(aImageFileName, ".jgw");
            }
            else if (Path.GetExtension(aImageFileName).Equals(".tif", StringComparison.InvariantCultureIgnoreCase))
            {
                wldFile = Path.ChangeExtension(aImageFileName, ".tfw");
            }
            else if (Path.GetExtension(aImageFileName).Equals(".png", StringComparison.InvariantCultureIgnoreCase))
            {
                wldFile = Path.ChangeExtension(aImageFileName, ".pgw");
            }
            else if (Path.GetExtension(aImageFileName).Equals(".ecw", StringComparison.InvariantCultureIgnoreCase))
            {
                wldFile = Path.ChangeExtension(aImageFileName, ".eww");
            }
            else
            {
                throw new ApplicationException("Unsupported .wld file");
            }
            // StreamWriter replaces any existing sidecar of the same name.
            using (StreamWriter sw = new StreamWriter(wldFile))
            {
                // Lines follow world file order: x pixel size, two rotation terms fixed at 0, y
                // pixel size, then top-left X and Y. ratioY is written unchanged, so its sign must
                // already match the image's row direction. Invariant culture writes 0.5 rather
                // than 0,5 on every locale.
                sw.WriteLine(ratioX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine(0);
                sw.WriteLine(0);
                sw.WriteLine(ratioY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine(TopLeftX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine(TopLeftY.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return wldFile;
        }
        /// <summary>
        /// Returns false only when the file does not exist; otherwise it returns true, whether or
        /// not a rewrite happened.
        /// </summary>
        public static bool CheckAndFix(string wldFilePath)
        {
            if (!System.IO.File.Exists(wldFilePath))
            {
                return false;
            }
            string wldContent;
            using (StreamReader sr = new StreamReader(wldFilePath))
            {
                wldContent = sr.ReadToEnd();
            }
            string newWldContent = wldContent;
            // CRLF is first reduced to LF so the next step cannot double it; then each LF becomes
            // Environment.NewLine. For example, "1\r\n0\n" becomes "1\n0\n", which on Windows
            // becomes "1\r\n0\r\n".
            newWldContent = newWldContent.Replace("\r\n", "\n");
            newWldContent = newWldContent.Replace("\n", Environment.NewLine);
            newWldContent = newWldContent.Replace("\r\n\n", Environment.NewLine);
            // Every comma becomes a dot, so a value saved as 0,5 under a comma-decimal locale
            // reads back as 0.5.
            newWldContent = newWldContent.Replace(",", ".");
            // Comparing against the original text skips the write when nothing changed. When it
            // does write, WriteLine adds one more line break after the content.
            if (wldContent != newWldContent)
            {
                using (StreamWriter sw = new StreamWriter(wldFilePath))
                {
                    sw.WriteLine(newWldContent);
                }
            }
            return true;
        }
        #endregion
    }
}
