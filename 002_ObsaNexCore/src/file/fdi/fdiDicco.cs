/*
 * Reads a hand-written XML form file into a list of object classes, each with its attribute
 * definitions, and answers lookups of an attribute by class name and attribute name. load walks
 * the fdi root, turns each class element into an fdiClass (or an fdiClass_Point when its type is
 * Point), and turns each attribute element into an fdiAttribute (or an fdiAttribute_Menu with its
 * items when its type is ac_dimension). Both types are read through AgiDocument.ReadEnum on the
 * element. Any failure while reading makes load return null instead of a partly filled form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Ixtador.Tools;
using ObsaNex.file.agi;

namespace ObsaNex.file.fdi
{
    public class fdiMenuItem
    {
        public string Item;
    }

    public class fdiAttribute
    {
        public string Name;
        /// <summary>
        /// Set only by the constructor and read through getType, so an attribute's type cannot
        /// change after it is built.
        /// </summary>
        private AttribType m_Type;

        public fdiAttribute(string name, AttribType type)
        {
            Name = name;
            m_Type = type;
        }

        public AttribType getType()
        {
            return m_Type;
        }
    }

    /// <summary>
    /// Attribut à choisir dans une liste
    /// </summary>
    public class fdiAttribute_Menu : fdiAttribute
    {
        public List<fdiMenuItem> Items = new List<fdiMenuItem>();

        /// <summary>
        /// A menu attribute always has the type ac_dimension; its choices live in Items.
        /// </summary>
        public fdiAttribute_Menu(string name) : base(name, AttribType.ac_dimension)
        {
        }
    }

    public class fdiClass
    {
        public string Name;
        public IxtadorShapeType Type;
        public Color DefaultColor;
        public List<fdiAttribute> Attributes = new List<fdiAttribute>();
    }

    public class fdiClass_Point : fdiClass
    {
        /// <summary>
        /// Read from the class element's rayon attribute, or 0 when that attribute is absent.
        /// </summary>
        public double Rayon;
    }

    /// <summary>
    /// Un formulaire de saisie (.fdi) : les classes d'objets et leurs attributs. Le fichier est un
    /// XML écrit à la main.
    /// </summary>
    public class fdiDicco
    {
        public List<fdiClass> Classes = new List<fdiClass>();

        /// <returns>Le formulaire, ou null si le fichier ne peut être lu</returns>
        public static fdiDicco load(string path)
        {
            // A missing file, malformed XML, a bad number or colour, or a failing ReadEnum all
            // land in the catch below, so callers get either a whole form or null.
            try
            {
                XElement root = XDocument.Load(path).Root;
                // The root must be an fdi element with no namespace; any other root gives null
                // without an exception.
                if (root.Name != "fdi")
                    return null;
                fdiDicco dico = new fdiDicco();
                foreach (XElement xc in root.Elements("class"))
                {
                    IxtadorShapeType type = AgiDocument.ReadEnum<IxtadorShapeType>(xc);
                    // The nullable cast gives null for a missing rayon attribute, hence 0, but a
                    // non-numeric value throws and makes the whole load return null.
                    fdiClass cl = type == IxtadorShapeType.Point ? new fdiClass_Point { Rayon = (double?)xc.Attribute("rayon") ?? 0 } : new fdiClass();
                    cl.Name = (string)xc.Attribute("name");
                    cl.Type = type;
                    // FromHtml takes forms such as "#FF0000" or a colour name; an unparsable value
                    // throws and the whole load returns null.
                    cl.DefaultColor = ColorTranslator.FromHtml((string)xc.Attribute("color"));
                    foreach (XElement xa in xc.Elements("attribute"))
                    {
                        AttribType at = AgiDocument.ReadEnum<AttribType>(xa);
                        // For a menu, the items are the text of each child item element, in
                        // document order; attributes of any other type keep no item list.
                        cl.Attributes.Add(at == AttribType.ac_dimension
                            ? new fdiAttribute_Menu((string)xa.Attribute("name")) { Items = xa.Elements("item").Select(i => new fdiMenuItem { Item = i.Value }).ToList() }
                            : new fdiAttribute((string)xa.Attribute("name"), at));
                    }
                    dico.Classes.Add(cl);
                }
                return dico;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public fdiAttribute GetAttributeByNames(string className, string attributeName)
        {
            // The first class with that name is used, then its first attribute with that name; for
            // example, ("Borne", "Etat") returns null if no class is named Borne or if Borne has
            // no Etat attribute.
            fdiClass cl = Classes.Find(c => c.Name == className);
            return cl == null ? null : cl.Attributes.Find(a => a.Name == attributeName);
        }
    }
}
