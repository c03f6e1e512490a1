using System.Collections.Generic;
using Ixtador.Tools;

namespace ObsaNex.file.agi
{
    /// <summary>
    /// Un sommet GPS : position, altitudes (ellipsoïde et niveau moyen des mers) et qualité du fix
    /// </summary>
    public class agiPoint
    {
        public double x;
        public double y;
        public float z_hae;
        public float z_msl;
        public string date = "";
        public string time = "";
        public float pdop;
        public int dgps;
        public int sat;
        public float speed;

        public agiPoint(double x, double y, float z_hae, float z_msl)
        {
            this.x = x;
            this.y = y;
            this.z_hae = z_hae;
            this.z_msl = z_msl;
        }
    }

    public class agiPoints : List<agiPoint>
    {
    }

    /// <summary>
    /// Géométrie d'un objet : ses sommets
    /// </summary>
    public abstract class ao_object
    {
        public agiPoints sommet = new agiPoints();
    }

    public class ao_point : ao_object
    {
    }

    public class ao_polyline : ao_object
    {
    }

    public class ao_polygon : ao_object
    {
    }

    /// <summary>
    /// Un objet du projet : sa classe, sa géométrie et ses valeurs d'attributs par nom de colonne
    /// </summary>
    public class agiEntity
    {
        public string classe = "";
        public IxtadorShapeType type;
        public ao_object objGeo;
        public Dictionary<string, object> Attrib = new Dictionary<string, object>();

        public agiEntity(ao_object objGeo)
        {
            this.objGeo = objGeo;
        }
    }
}
