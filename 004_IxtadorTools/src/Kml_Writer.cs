/*
 * Streams a KML document to a file through an XmlTextWriter, writing each element as soon as a
 * public method is called. WriteHeader comes first and leaves the kml and Document elements open,
 * so the style definitions and placemarks written afterwards nest inside them. Lines and polygons
 * are built in three steps (start, add points, end), and those steps share the sCoord buffer, so
 * only one shape can be open at a time. Colors are converted to KML's hex text and coordinates to
 * text with a dot as the decimal separator.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Ixtador.Tools
{
    public class Kml_Writer : System.IDisposable
    {
        #region Attributs

        /// <summary>
        /// Set to null by Dispose(true), so any write after disposal fails with a null reference.
        /// </summary>
        private XmlTextWriter writerXml;
        /// <summary>
        /// Collects "x,y " pairs between a WriteStart and its matching WriteEnd call. It is reset
        /// on each start and shared by lines and polygons.
        /// </summary>
        private string sCoord = string.Empty;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// The file is opened for UTF-8 output immediately, before any content is written.
        /// </summary>
        public Kml_Writer(String filename)
        {
            writerXml = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Passes false, so the finalizer releases nothing; the file is closed only by an explicit
        /// Dispose.
        /// </summary>
        ~Kml_Writer()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                writerXml.Close();
                writerXml = null;
            }
        }

        #endregion

        #region Google Earth Convertion

        /// <summary>
        /// Builds KML's aabbggrr order: each component becomes lowercase hex padded to two
        /// characters. For example, Color.Red with alpha 255 gives "ff"+"00"+"00"+"ff" =
        /// "ff0000ff". An alpha above 255, such as 256, gives three digits ("100").
        /// </summary>
        private String gColor(Color color, int Alpha)
        {

            return String.Format("{0:x}", Alpha).PadLeft(2, '0') + String.Format("{0:x}", color.B).PadLeft(2, '0') + String.Format("{0:x}", color.G).PadLeft(2, '0') + String.Format("{0:x}", color.R).PadLeft(2, '0');

        }

        /// <summary>
        /// ToString uses the current culture, so a comma-decimal culture yields "2,35". Replacing
        /// ',' with '.' turns it into "2.35", so X=2.35, Y=48.85 gives "2.35,48.85".
        /// </summary>
        private String gPoint(double X, double Y)
        {
            String X2 = X.ToString(), Y2 = Y.ToString();
            return X2.Replace(',', '.') + "," + Y2.Replace(',', '.');
        }
        #endregion

        #region Public

        /// <summary>
        /// Must be the first call. The kml and Document elements stay open for the rest of the
        /// output.
        /// </summary>
        public void WriteHeader(String Name)
        {
            writerXml.WriteStartDocument();
            writerXml.WriteStartElement("kml");
            writerXml.WriteAttributeString("xmlns", "http://earth.google.com/kml/2.2");
            writerXml.WriteStartElement("Document");
            writerXml.WriteElementString("name", Name);
            writerXml.WriteElementString("open", "1");
        }


        /// <summary>
        /// The id is what WriteStyle later points to with "#" + name. All point styles share the
        /// same half-scale icon and differ only by color.
        /// </summary>
        public void WriteStylePoint(String Name, Color color)
        {
            writerXml.WriteStartElement("Style");
            writerXml.WriteAttributeString("id", Name);
            writerXml.WriteStartElement("LabelStyle");
            writerXml.WriteElementString("scale", "0.5");
            writerXml.WriteEndElement();//End LabelStyle
            writerXml.WriteStartElement("IconStyle");
            writerXml.WriteElementString("scale", "0.5");
            writerXml.WriteElementString("color", gColor(color, 255));
            writerXml.WriteStartElement("Icon");
            writerXml.WriteElementString("href", "http://maps.google.com/mapfiles/kml/pal2/icon26.png");
            writerXml.WriteEndElement();//End Icon
            writerXml.WriteEndElement();//End IconStyle
            writerXml.WriteEndElement();//End Style
        }

        public void WriteStyleLine(String Name, Color colorTrait, Int32 EpaisseurTrait)
        {
            writerXml.WriteStartElement("Style");
            writerXml.WriteAttributeString("id", Name);
            writerXml.WriteStartElement("LabelStyle");
            writerXml.WriteElementString("scale", "0.5");
            writerXml.WriteEndElement();//Fin LabelStyle
            writerXml.WriteStartElement("LineStyle");
            writerXml.WriteElementString("color", gColor(colorTrait, 255));
            writerXml.WriteElementString("width", EpaisseurTrait.ToString());
            writerXml.WriteEndElement();//Fin LineStyle
            writerXml.WriteEndElement();//Fin Style
        }

        /// <summary>
        /// AlphaFond applies only to the fill color; the outline is always written fully opaque.
        /// </summary>
        public void WriteStylePoly(String Name, Color colorFond, Int32 AlphaFond, Color colorTrait, Int32 EpaisseurTrait)
        {
            writerXml.WriteStartElement("Style");
            writerXml.WriteAttributeString("id", Name);
            writerXml.WriteStartElement("LabelStyle");
            writerXml.WriteElementString("scale", "0.5");
            writerXml.WriteEndElement();//Fin LabelStyle
            writerXml.WriteStartElement("LineStyle");
            writerXml.WriteElementString("color", gColor(colorTrait, 255));
            writerXml.WriteElementString("width", EpaisseurTrait.ToString());
            writerXml.WriteEndElement();//Fin LineStyle
            writerXml.WriteStartElement("PolyStyle");
            writerXml.WriteElementString("color", gColor(colorFond, AlphaFond));
            writerXml.WriteElementString("fill", "1");
            writerXml.WriteElementString("outline", "1");
            writerXml.WriteEndElement();//Fin PolyStyle
            writerXml.WriteEndElement();//Fin Style
        }

        /// <summary>
        /// Writes a complete Placemark in one call: name, optional description, style reference,
        /// then the coordinates.
        /// </summary>
        public void WritePoint(String Name, String Description, String Style, double X, double Y, bool photo)
        {
            writerXml.WriteStartElement("Placemark");
            writerXml.WriteElementString("name", Name);
            WriteDescription(Description);
            WriteStyle(Style, photo);
            writerXml.WriteStartElement("Point");
            writerXml.WriteElementString("coordinates", gPoint(X, Y));
            writerXml.WriteEndElement();
            writerXml.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing when Description is "0" or empty.
        /// </summary>
        private void WriteDescription(string Description)
        {
            if (Description != "0" && Description != string.Empty)
            {
                writerXml.WriteStartElement("description");
                // The UTF-8 encode/decode round trip returns the same characters, and the count
                // covers all of them. The CDATA block is written raw, so markup in the description
                // is not escaped.
                writerXml.WriteRaw(System.Text.Encoding.UTF8.GetChars(System.Text.Encoding.UTF8.GetBytes("<![CDATA[" + Description + "]]>"))
                , 0, System.Text.Encoding.UTF8.GetCharCount(System.Text.Encoding.UTF8.GetBytes("<![CDATA[" + Description + "]]>")));
                writerXml.WriteEndElement();
            }
        }

        public void WritePoint(String Name, String Style, double X, double Y, bool photo)
        {
            WritePoint(Name, String.Empty, Style, X, Y, photo);
        }
        /// <summary>
        /// Leaves Placemark and LineString open and clears the buffer. Follow it with
        /// WritePointLine calls and close with WriteEndLine.
        /// </summary>
        public void WriteStartLine(String Name, String Description, String Style, bool photo)
        {
            writerXml.WriteStartElement("Placemark");
            writerXml.WriteElementString("name", Name);
            WriteDescription(Description);
            WriteStyle(Style, photo);
            writerXml.WriteStartElement("LineString");
            writerXml.WriteElementString("extrude", "0");
            sCoord = string.Empty;
        }

        public void WritePointLine(double X, double Y)
        {
            // The trailing space separates coordinate tuples, as KML expects whitespace between
            // them.
            sCoord = sCoord + gPoint(X, Y) + " ";
        }

        public void WriteEndLine()
        {
            // With no points added, the coordinates element is written empty.
            writerXml.WriteElementString("coordinates", sCoord);
            writerXml.WriteEndElement();//Fin LineString
            writerXml.WriteEndElement();//Fin Placemark
        }

        /// <summary>
        /// Leaves four elements open (Placemark, Polygon, outerBoundaryIs, LinearRing);
        /// WriteEndPoly closes them in reverse.
        /// </summary>
        public void WriteStartPoly(String Name,String Description, String Style, bool photo)
        {
            writerXml.WriteStartElement("Placemark");
            writerXml.WriteElementString("name", Name);
            WriteDescription(Description);
            WriteStyle(Style, photo); writerXml.WriteStartElement("Polygon");
            writerXml.WriteElementString("extrude", "0");
            writerXml.WriteStartElement("outerBoundaryIs");
            writerXml.WriteStartElement("LinearRing");
            sCoord = string.Empty;
        }

        /// <summary>
        /// Points the placemark at a shared style by id. When photo is true, an inline gray icon
        /// style is also written inside the placemark.
        /// </summary>
        public void WriteStyle(String style, bool photo)
        {
            writerXml.WriteElementString("styleUrl", "#" + style);
            if (photo)
            {
                writerXml.WriteStartElement("Style");
                writerXml.WriteStartElement("IconStyle");
                writerXml.WriteElementString("color", gColor(Color.Gray, 255));
                writerXml.WriteStartElement("Icon");
                writerXml.WriteElementString("href", "http://maps.google.com/mapfiles/kml/pal4/icon46.png");
                writerXml.WriteEndElement();//Fin Icon
                writerXml.WriteEndElement();//Fin IconStyle
                writerXml.WriteEndElement();//Fin Style
            }
        }
        public void WriteStartPoly(String Name, String Style, bool photo)
        {
            WriteStartPoly(Name, string.Empty, Style, photo);
        }

        /// <summary>
        /// Points are written exactly as given; nothing appends the first point again to close the
        /// ring.
        /// </summary>
        public void WritePointPoly(double X, double Y)
        {
            sCoord = sCoord + gPoint(X, Y) + " ";
        }

        /// <summary>
        /// Closes the four elements opened by WriteStartPoly, innermost first.
        /// </summary>
        public void WriteEndPoly()
        {
            writerXml.WriteElementString("coordinates", sCoord);
            writerXml.WriteEndElement();//Fin LinearRing
            writerXml.WriteEndElement();//Fin Boundary
            writerXml.WriteEndElement();//Fin Polygon
            writerXml.WriteEndElement();//Fin Placemark
        }
        #endregion
    }
}
