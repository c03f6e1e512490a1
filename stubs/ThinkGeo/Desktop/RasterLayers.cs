// Stand-in for the ThinkGeo raster layers (DesktopEdition): an image placed by the world file beside it.
// GdiPlusRasterLayer draws its image; no served package decodes ECW or JPEG 2000, so EcwRasterLayer and
// Jpeg2000RasterLayer draw nothing and only take their box from a world file when there is one.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.DesktopEdition
{
    public abstract class RasterLayer : Layer
    {
        private readonly string m_File;
        private RectangleShape m_Box;

        protected RasterLayer(string pathFilename) { m_File = pathFilename; }

        internal Image Image { get; set; }

        // The image's size in pixels; 1 x 1 when it cannot be told.
        protected virtual Size OpenImage(string file) => new Size(1, 1);

        // World file: pixel width, two rotation terms (ignored), pixel height (negative), then the
        // centre of the upper-left pixel. Looked for as .tfw for .tif, .jpw then .jgw for .jpg, .eww for .ecw,
        // .jpw then .j2w for .jp2.
        protected override void OpenCore()
        {
            Size size = OpenImage(m_File);
            string ext = Path.GetExtension(m_File).ToLowerInvariant();
            string world = ext.Length != 4 ? null : new[] { ext.Substring(0, 3) + "w", ext.Substring(0, 2) + ext[3] + "w" }
                .Where(w => w != ext).Select(w => Path.ChangeExtension(m_File, w)).FirstOrDefault(File.Exists);
            if (world == null)
                return;
            double[] v = File.ReadAllLines(world).Where(l => l.Trim() != "").Take(6).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
            double left = v[4] - v[0] / 2, top = v[5] - v[3] / 2, right = left + v[0] * size.Width, bottom = top + v[3] * size.Height;
            m_Box = new RectangleShape(Math.Min(left, right), Math.Max(top, bottom), Math.Max(left, right), Math.Min(top, bottom));
        }

        protected override void CloseCore()
        {
            Image?.Dispose();
            Image = null;
        }

        protected override RectangleShape GetBoundingBoxCore() => (RectangleShape)m_Box?.CloneDeep();
    }

    public class GdiPlusRasterLayer : RasterLayer
    {
        public GdiPlusRasterLayer(string imagePathFilename) : base(imagePathFilename) { }

        protected override Size OpenImage(string file) => (Image = Image.FromFile(file)).Size;
    }

    public class EcwRasterLayer : RasterLayer
    {
        public EcwRasterLayer(string imagePathFilename) : base(imagePathFilename) { }
    }

    public class Jpeg2000RasterLayer : RasterLayer
    {
        public Jpeg2000RasterLayer(string imagePathFilename) : base(imagePathFilename) { }

        // The size from the header box "ihdr": height then width, big-endian.
        protected override Size OpenImage(string file)
        {
            byte[] head = new byte[4096];
            using (FileStream fs = File.OpenRead(file))
                fs.Read(head, 0, head.Length);
            int i = System.Text.Encoding.ASCII.GetString(head).IndexOf("ihdr", StringComparison.Ordinal);
            Func<int, int> be = o => head[o] << 24 | head[o + 1] << 16 | head[o + 2] << 8 | head[o + 3];
            return i < 0 || i + 12 > head.Length ? base.OpenImage(file) : new Size(be(i + 8), be(i + 4));
        }
    }
}
