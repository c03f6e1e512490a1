/*
 * Turns a parsed AGI document into map layers: for each AGI class it adds one in-memory feature
 * layer to the overlay (point, line or area, by the class's shape type) and fills it with the
 * vertices of that class's entities. Colour and point size come from the matching class of an FDI
 * dictionary when one is found, otherwise the colour is random and the size is 10. Vertices
 * rejected by isValid are dropped. Line and area layers carry text labels bound to the "_long_"
 * and "_area_" columns, and when displayUnits is true FeatureSource_CustomColumnFetch fills those
 * columns with length in metres or area in hectares.
 */
using ObsaNex.file.agi;
using ObsaNex.file.fdi;
using Ixtador.Tools;
using System;
using System.IO;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;

namespace ObsaNex.Windows
{
    public static class ImporterAGI
    {
        public static void Process(AgiDocument agi,LayerOverlay overlay, ManagedProj4Projection projection,bool displayUnits)
        {
            fdiDicco fdi = null;
            string path;
            // The dictionary is loaded only when dicName is non-empty and the file exists; the
            // extension is swapped, so "sites.dic" looks for "sites.fdi" under
            // UserSettings.DiccoPath. Otherwise fdi stays null and every class keeps its random
            // colour and size 10.
            if (agi.dicName != string.Empty)
            {
                path = Path.Combine(UserSettings.DiccoPath, Path.ChangeExtension(agi.dicName, ".fdi")); 
                if (File.Exists(path))
                    fdi = fdiDicco.load(path);
            }

            foreach (agiClass cls in agi.ListClass)
            {
                // Defaults are picked per class, so each class without a dictionary match gets its
                // own random colour.
                GeoColor color =GeoColor.GetRandomGeoColor(RandomColorType.All);
                int symbolSize=10;
                if(fdi!=null)
                    foreach(fdiClass myClass in fdi.Classes)
                    {
                        // The first class whose name matches ignoring case wins, and break stops
                        // the scan there.
                        if(myClass.Name.Equals(cls.Name,StringComparison.InvariantCultureIgnoreCase))
                        {
                            color = GeoColor.FromArgb(myClass.DefaultColor.A, myClass.DefaultColor.R, myClass.DefaultColor.G, myClass.DefaultColor.B);
                            // The cast relies on a Point-type class being an fdiClass_Point; the
                            // default 10 is replaced only when the truncated Rayon is above 0.
                            if (myClass.Type == IxtadorShapeType.Point)
                                if ((int)((fdiClass_Point)myClass).Rayon > 0)
                                    symbolSize = (int)((fdiClass_Point)myClass).Rayon;
                            break;
                        }
                    }

                // Shape types other than Point, Line and Area fall through the switch, so such
                // classes get no layer at all.
                switch((int)cls.shapeType)
                {
                    case (int)IxtadorShapeType.Point:
                        InMemoryFeatureLayer pointLayer = new InMemoryFeatureLayer();
                         pointLayer.IsVisible = true;

                         // The layer is registered under the class name before it is filled; all
                         // edits below go through the same object.
                         overlay.Layers.Add(cls.Name, pointLayer);
                         PointStyle  pointStyle = new PointStyle();
                         pointStyle.PointType = PointType.Symbol;
                         pointStyle.SymbolType = PointSymbolType.Circle;
                         pointStyle.SymbolSolidBrush = new GeoSolidBrush(color);
                         pointStyle.SymbolPen = new GeoPen(GeoColor.SimpleColors.Black, 1f);
                         pointStyle.SymbolSize = (float)symbolSize;
                         pointLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(pointStyle);
                         // The styles added to ZoomLevel01 are extended through zoom level 20, so
                         // the layer is drawn with them at every level from 1 to 20.
                         pointLayer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20; 
                         // The layer is opened before EditTools is used; adds are batched in one
                         // transaction, committed, and the layer closed again.
                         pointLayer.Open();
                         pointLayer.EditTools.BeginTransaction();
                            foreach(agiEntity entity in agi.entities)
                            {
                                // Entities are matched to the class with a case-sensitive ==,
                                // unlike the dictionary lookup. Each valid vertex becomes its own
                                // point feature, so an entity with three vertices yields three
                                // points.
                                if (entity.classe == cls.Name && entity.objGeo!=null && entity.objGeo.sommet!=null)
                                    foreach (agiPoint point in entity.objGeo.sommet)
                                    {
                                        if (isValid(point))
                                        {
                                            PointShape pointShape = new PointShape();
                                            pointShape.X = point.x;
                                            pointShape.Y = point.y;
                                            pointLayer.EditTools.Add(pointShape);
                                        }
                                    }
                            }
                         pointLayer.EditTools.CommitTransaction();
                         pointLayer.Close();

                        // The projection is set on the feature source only after the features are
                        // committed and the layer is closed.
                        pointLayer.FeatureSource.Projection = projection;
                        break;

                    case (int)IxtadorShapeType.Line:
                        InMemoryFeatureLayer lineLayer = new InMemoryFeatureLayer();
                        
                        lineLayer.IsVisible = true;

                        overlay.Layers.Add(cls.Name, lineLayer);

                        LineStyle lineStyle = new LineStyle();
                        lineStyle.OuterPen = new GeoPen(color, 1.0f);
                        lineLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(lineStyle);

                        // The label text of each line comes from the "_long_" column, which only
                        // the CustomColumnFetch handler supplies.
                        TextStyle lineTextStyle = TextStyles.CreateSimpleTextStyle("_long_", "Arial", 8f, DrawingFontStyles.Bold,
                                        GeoColor.StandardColors.Black, GeoColor.StandardColors.White, 2f, -10f, 0f);
                        lineTextStyle.PointPlacement = ThinkGeo.MapSuite.Core.PointPlacement.UpperCenter;
                        lineTextStyle.YOffsetInPixel = 7f;
                        lineTextStyle.AllowLineCarriage = true;
                        lineTextStyle.SplineType = SplineType.StandardSplining;
                        lineLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(lineTextStyle);

                        lineLayer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
                        // The same handler serves line and area layers and is attached only when
                        // displayUnits is true.
                        if (displayUnits)
                            lineLayer.FeatureSource.CustomColumnFetch += FeatureSource_CustomColumnFetch;

                        lineLayer.Open();
                        lineLayer.EditTools.BeginTransaction();
                        foreach (agiEntity entity in agi.entities)
                        {
                            if (entity.classe == cls.Name && entity.objGeo != null && entity.objGeo.sommet != null)
                            {
                                // One LineShape per entity: invalid vertices are skipped, and a
                                // line left with no vertices is not added.
                                LineShape lineShape = new LineShape();
                                foreach (agiPoint point in entity.objGeo.sommet)
                                {
                                    if (isValid(point))
                                        lineShape.Vertices.Add(new Vertex(point.x, point.y));
                                }
                                if (lineShape.Vertices.Count>0)
                                    lineLayer.EditTools.Add(lineShape);
                            }
                        }
                        lineLayer.EditTools.CommitTransaction();
                        lineLayer.Close();
 
                        lineLayer.FeatureSource.Projection = projection;
                        break;

                    case (int)IxtadorShapeType.Area:
                        InMemoryFeatureLayer polygonLayer = new InMemoryFeatureLayer();

                        polygonLayer.IsVisible = true;
                        overlay.Layers.Add(cls.Name, polygonLayer);

                        AreaStyle areaStyle = new AreaStyle();
                        areaStyle.FillSolidBrush = new GeoSolidBrush(color);
                        areaStyle.OutlinePen = new GeoPen(GeoColor.SimpleColors.Black, 1f);
                        polygonLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(areaStyle);
                        TextStyle areaTextStyle = TextStyles.CreateSimpleTextStyle("_area_", "Arial", 8f, DrawingFontStyles.Bold,
                                        GeoColor.StandardColors.Black, GeoColor.StandardColors.White, 2f, -10f, 0f);
                        areaTextStyle.PointPlacement = PointPlacement.Center;
                        polygonLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(areaTextStyle);

                        polygonLayer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
                        if (displayUnits)
                            polygonLayer.FeatureSource.CustomColumnFetch += FeatureSource_CustomColumnFetch;

                        polygonLayer.Open();
                        polygonLayer.EditTools.BeginTransaction();
                        foreach (agiEntity entity in agi.entities)
                        {
                            if (entity.classe == cls.Name && entity.objGeo != null && entity.objGeo.sommet != null)
                            {
                                PolygonShape polygonShape = new PolygonShape();
                                foreach (agiPoint point in entity.objGeo.sommet)
                                {
                                    if (isValid(point))
                                        polygonShape.OuterRing.Vertices.Add(new Vertex(point.x, point.y));
                                }
                                if (polygonShape.OuterRing.Vertices.Count>0)
                                {
                                    // The ring is closed by repeating its first vertex, so valid
                                    // vertices A, B, C are stored as A, B, C, A.
                                    polygonShape.OuterRing.Vertices.Add(polygonShape.OuterRing.Vertices[0]);
                                    polygonLayer.EditTools.Add(polygonShape);
                                }
                            }
                        }
                        polygonLayer.EditTools.CommitTransaction();
                        polygonLayer.Close();
                        polygonLayer.FeatureSource.Projection = projection;
                    break;
                }
            }
        }

        /// <summary>
        /// Test si un point AGI n'est pas vide
        /// </summary>
        /// <param name="p">Le point AGI </param>
        /// <returns>true si le point AGI n'est pas vide</returns>
        private static bool isValid(agiPoint p)
        {
            // A point counts as empty when its y is exactly 0 or exactly 90; x is not checked.
            return !(p.y==0 || p.y==90);
        }
 
        /// <summary>
        /// Gère les colonnes custom des couches des polygones/lignes
        /// </summary>
        /// <param name="sender">Evenement</param>
        /// <param name="e">Parametre de l'evenement</param>
        private static void FeatureSource_CustomColumnFetch(object sender, CustomColumnFetchEventArgs e)
        {
            try
            {
                // The feature is fetched by e.Id from the sender's InternalFeatures, and its
                // length is measured treating coordinates as decimal degrees. N1 keeps one decimal
                // in the current culture, so 1234.56 metres shows as "1,234.6 m" under en-US.
                if (e.ColumnName == "_long_")
                {
                    LineShape line= (sender as InMemoryFeatureSource).InternalFeatures[e.Id].GetShape() as LineShape;
                    if (line != null)
                        e.ColumnValue = string.Format("{0:N1} m", line.GetLength(GeographyUnit.DecimalDegree,DistanceUnit.Meter));
                }
                else if (e.ColumnName == "_area_")
                {
                    // The same lookup applies to area columns, with the result in hectares, so
                    // 2.345 ha shows as "2.3 ha" under en-US.
                    PolygonShape line = (sender as InMemoryFeatureSource).InternalFeatures[e.Id].GetShape() as PolygonShape;
                    if (line != null)
                        e.ColumnValue = string.Format("{0:N1} ha", line.GetArea(GeographyUnit.DecimalDegree, AreaUnit.Hectares));

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
