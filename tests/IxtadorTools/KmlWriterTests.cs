/*
 * Writes one KML file with Kml_Writer under a French culture and reads it back with LINQ to XML.
 * Style colours are expected as aabbggrr hex, so opaque red becomes ff0000ff. Points, lines and
 * polygons become placemarks whose coordinates are written longitude first with a decimal point.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ixtador.Tools;
using Xunit;

namespace ObsaNex.Tests.IxtadorTools
{
    public class KmlWriterTests
    {
        /// <summary>
        /// Every element is looked up in this namespace, so output in another namespace fails the
        /// test.
        /// </summary>
        private static readonly XNamespace Ns = "http://earth.google.com/kml/2.2";

        [Fact]
        public void Writes_styles_and_placemarks_longitude_first_with_aabbggrr_colours()
        {
            string file = Path.GetTempFileName();
            var culture = CultureInfo.CurrentCulture;
            // Under fr-FR the coordinates must still use a point.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                using (var kml = new Kml_Writer(file))
                {
                    kml.WriteHeader("Relevé");
                    kml.WriteStylePoint("pt", Color.Red);
                    // The colour is opaque, so aabbggrr reads ff then 1e 14 0a, with blue before
                    // green before red.
                    kml.WriteStyleLine("ln", Color.FromArgb(10, 20, 30), 3);
                    // Alpha 128 appears as 80 hex on the fill; the second colour and the width go
                    // to the outline.
                    kml.WriteStylePoly("pg", Color.Blue, 128, Color.Lime, 2);
                    // The description contains markup that must come back as plain text.
                    kml.WritePoint("P1", "<b>borne</b>", "pt", 2.35, 48.85, false);
                    // A description of "0" is expected to be left out entirely.
                    kml.WritePoint("P2", "0", "pt", 1, 2, false);
                    kml.WriteStartLine("L1", "", "ln", false);
                    kml.WritePointLine(2.35, 48.85);
                    kml.WritePointLine(2.36, 48.86);
                    kml.WriteEndLine();
                    kml.WriteStartPoly("S1", "pg", false);
                    kml.WritePointPoly(0, 0);
                    kml.WritePointPoly(1, 0);
                    kml.WritePointPoly(0, 1);
                    kml.WriteEndPoly();
                    // With true, the placemark gets its own inline style whose icon ends in
                    // icon46.png; P1, written with false, gets none.
                    kml.WritePoint("Photo", "pt", 3, 4, true);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var doc = XDocument.Load(file).Root.Element(Ns + "Document");
            Assert.Equal("Relevé", doc.Element(Ns + "name").Value);
            XElement Style(string id) => doc.Elements(Ns + "Style").Single(s => (string)s.Attribute("id") == id);
            Assert.Equal("ff0000ff", Style("pt").Element(Ns + "IconStyle").Element(Ns + "color").Value);
            Assert.Equal("ff1e140a", Style("ln").Element(Ns + "LineStyle").Element(Ns + "color").Value);
            Assert.Equal("3", Style("ln").Element(Ns + "LineStyle").Element(Ns + "width").Value);
            Assert.Equal("80ff0000", Style("pg").Element(Ns + "PolyStyle").Element(Ns + "color").Value);
            Assert.Equal("ff00ff00", Style("pg").Element(Ns + "LineStyle").Element(Ns + "color").Value);

            XElement Placemark(string name) => doc.Elements(Ns + "Placemark").Single(p => p.Element(Ns + "name").Value == name);
            Assert.Equal("<b>borne</b>", Placemark("P1").Element(Ns + "description").Value);
            Assert.Equal("#pt", Placemark("P1").Element(Ns + "styleUrl").Value);
            Assert.Equal("2.35,48.85", Placemark("P1").Element(Ns + "Point").Element(Ns + "coordinates").Value);
            Assert.Null(Placemark("P2").Element(Ns + "description"));
            // Trimmed because the coordinates may be padded with whitespace.
            Assert.Equal("2.35,48.85 2.36,48.86", Placemark("L1").Element(Ns + "LineString").Element(Ns + "coordinates").Value.Trim());
            Assert.Equal("0,0 1,0 0,1", Placemark("S1").Descendants(Ns + "LinearRing").Single().Element(Ns + "coordinates").Value.Trim());
            Assert.Null(Placemark("P1").Element(Ns + "Style"));
            Assert.EndsWith("icon46.png", Placemark("Photo").Element(Ns + "Style").Descendants(Ns + "href").Single().Value);
        }
    }
}
