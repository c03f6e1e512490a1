/*
 * Manages shapefile sets, where a .shp travels with .dbf, .shx and optional .idx/.ids files found
 * by swapping the extension of one base path. Delete and Clone treat those files as one unit, and
 * Clone clears the destination through Delete before copying. getLayerType opens a layer to map
 * its geometry type to IxtadorShapeType. The two As-Multi methods wrap single lines or polygons in
 * multi-part shapes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ThinkGeo.MapSuite.Core;

namespace Ixtador.Tools.Helper
{
    public static class ShapeHelper
    {
        /// <summary>
        /// Permet de formater les noms de colonne
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static string FormatColumnName(string colName)
        {
            string name = colName.Replace(' ', '_').Replace('-', '_');
            // Ten characters is the dBase field-name limit; e.g. "Nom colonne-x" becomes
            // "Nom_colonne_x" and then "Nom_colonn".
            if (name.Length > 10)
            {
                name = name.Substring(0, 10);
            }
            // Trim runs after truncation, so it only strips whitespace other than spaces (already
            // replaced), such as tabs.
            return name.Trim();
        }

        public static void Delete(string ShapeFile)
        {
            if (ShapeFile == null || ShapeFile.Length == 0)
            {
                throw new NullReferenceException();
            }
            // File.Delete ignores missing files and SafeDelete swallows other failures, so each
            // remaining companion is still tried.
            SafeDelete(ShapeFile);
            SafeDelete(Path.ChangeExtension(ShapeFile, ".dbf"));
            SafeDelete(Path.ChangeExtension(ShapeFile, ".shx"));
            SafeDelete(Path.ChangeExtension(ShapeFile, ".idx"));
            SafeDelete(Path.ChangeExtension(ShapeFile, ".ids"));
        }

        private static void SafeDelete(string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch (Exception) { }
        }



        public static void Clone(string srcShpFile, string desShpFile, bool copyIndex)
        {
            if (srcShpFile == null || srcShpFile.Length == 0)
            {
                throw new NullReferenceException();
            }
            if (desShpFile == null || desShpFile.Length == 0)
            {
                throw new NullReferenceException();
            }

            string srcDbfFile = Path.ChangeExtension(srcShpFile, ".dbf");
            string srcShxFile = Path.ChangeExtension(srcShpFile, ".shx");
            string srcIdxFile = Path.ChangeExtension(srcShpFile, ".idx");
            string srcIdsFile = Path.ChangeExtension(srcShpFile, ".ids");

            string desDbfFile = Path.ChangeExtension(desShpFile, ".dbf");
            string desShxFile = Path.ChangeExtension(desShpFile, ".shx");
            string desIdxFile = Path.ChangeExtension(desShpFile, ".idx");
            string desIdsFile = Path.ChangeExtension(desShpFile, ".ids");


            // Clearing every destination companion first is required because the two-argument
            // File.Copy throws when the target exists.
            Delete(desShpFile);
            // The main copies are unguarded: a missing source .dbf or .shx throws after the
            // earlier files are already copied.
            File.Copy(srcShpFile, desShpFile);
            // Resetting attributes to Normal drops a read-only flag inherited from the source so
            // the copies can later be deleted or overwritten.
            File.SetAttributes(desShpFile, FileAttributes.Normal);
            File.Copy(srcDbfFile, desDbfFile);
            File.SetAttributes(desDbfFile, FileAttributes.Normal);
            File.Copy(srcShxFile, desShxFile);
            File.SetAttributes(desShxFile, FileAttributes.Normal);

            if (copyIndex)
            {
                // Index files are optional and failures are ignored, so a failed .ids copy can
                // leave only the .idx behind.
                try
                {
                    File.Copy(srcIdxFile, desIdxFile);
                    File.SetAttributes(desIdxFile, FileAttributes.Normal);
                    File.Copy(srcIdsFile, desIdsFile);
                    File.SetAttributes(desIdsFile, FileAttributes.Normal);
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// permet de Retourner le type de couche 
        /// </summary>
        /// <param name="ShapeFileName"></param>
        /// <returns></returns>
        public static IxtadorShapeType getLayerType(string ShapeFileName)
        {

            IxtadorShapeType ret = IxtadorShapeType.Unknow;
            // RequireIndex = false lets the layer open without .idx/.ids files. Open sits outside
            // the try, so Close is reached only when Open succeeds.
            ShapeFileFeatureLayer shp = new ShapeFileFeatureLayer(ShapeFileName) { RequireIndex = false };
            shp.Open();
            try
            {
                if (shp.GetShapeFileType() == ShapeFileType.Point || shp.GetShapeFileType() == ShapeFileType.PointM || shp.GetShapeFileType() == ShapeFileType.PointZ || shp.GetShapeFileType() == ShapeFileType.Multipoint || shp.GetShapeFileType() == ShapeFileType.MultipointM || shp.GetShapeFileType() == ShapeFileType.MultipointZ)
                {
                    ret = IxtadorShapeType.Point;
                }
                else if (shp.GetShapeFileType() == ShapeFileType.Polyline || shp.GetShapeFileType() == ShapeFileType.PolylineM || shp.GetShapeFileType() == ShapeFileType.PolylineZ)
                {
                    ret = IxtadorShapeType.Line;
                }
                else
                {
                    // Every other type, including polygons and anything not listed above, maps to
                    // Area, so Unknow is never returned once the layer opens.
                    ret = IxtadorShapeType.Area;
                }
            }
            finally
            {
                // The layer is closed even when GetShapeFileType throws.
                shp.Close();
            }

            return ret;
        }

        /// <summary>
        /// permet de transformer pour avoir un multilineShape  
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static MultilineShape LineAsMultiLineShape(BaseShape shape)
        {
     
            // Comparison is by exact runtime type, so subclasses match neither branch and throw; a
            // null shape throws NullReferenceException.
            if (shape.GetType()==((new MultilineShape()).GetType()))
            {
                return shape as MultilineShape; 
            }
            if (shape.GetType() == ((new LineShape()).GetType()))
            { 
                var line = shape as LineShape;
                // The original LineShape instance is added as the only line of a new
                // MultilineShape.
                return new MultilineShape
                {
                    Lines = { line }
                };

            }
             
                 throw new ApplicationException("ShapeType Inconnu, contactez le fournisseur de l'application"); 
        }
        /// <summary>
        /// permet de transformer pour avoir un MultipolygonShape 
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static MultipolygonShape PolygonAsMultiPolygonShape(BaseShape shape)
        {

            // Same exact-type rule as LineAsMultiLineShape; anything but MultipolygonShape or
            // PolygonShape throws ApplicationException.
            if (shape.GetType() == ((new MultipolygonShape()).GetType()))
            {
                return shape as MultipolygonShape;
            }
            if (shape.GetType() == ((new PolygonShape()).GetType()))
            {
                var polygon = shape as PolygonShape;
                return new MultipolygonShape
                {
                    Polygons = { polygon }
                };

            }

            throw new ApplicationException("ShapeType Inconnu, contactez le fournisseur de l'application");
        }
    }

}
