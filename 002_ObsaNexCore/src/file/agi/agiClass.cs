using System.Collections.Generic;
using Ixtador.Tools;

namespace ObsaNex.file.agi
{
    /// <summary>
    /// Type d'un attribut : texte, réel, menu (dimension), fichier (sous-dimension, la photo), date, heure
    /// </summary>
    public enum AttribType
    {
        ac_string,
        ac_real,
        ac_dimension,
        ac_subdimension,
        ac_date,
        ac_time
    }

    public class agiColumn
    {
        public string name;
        public AttribType ac;

        public agiColumn(string name, AttribType ac)
        {
            this.name = name;
            this.ac = ac;
        }
    }

    public class agiColumns : List<agiColumn>
    {
        public void AddColumnIfNew(string name, AttribType ac)
        {
            if (!Exists(c => c.name == name))
                Add(new agiColumn(name, ac));
        }
    }

    /// <summary>
    /// Une classe d'objets du projet (une couche) et ses colonnes d'attributs
    /// </summary>
    public class agiClass
    {
        public string Name;
        public IxtadorShapeType shapeType;
        public agiColumns ListColumn = new agiColumns();

        public agiClass(string name, IxtadorShapeType shapeType)
        {
            Name = name;
            this.shapeType = shapeType;
        }
    }

    public class agiClasses : List<agiClass>
    {
        /// <summary>
        /// Ajoute la classe si aucune ne porte son nom
        /// </summary>
        /// <returns>La classe de la liste qui porte ce nom</returns>
        public agiClass AddIfNew(agiClass cl)
        {
            agiClass old = getClassByName(cl.Name);
            if (old != null)
                return old;
            Add(cl);
            return cl;
        }

        public agiClass getClassByName(string name)
        {
            return Find(c => c.Name == name);
        }
    }
}
