/*
 * Reads a DWG or DXF drawing through the Teigha libraries and turns the visible entities of its
 * model space into map features, each paired with a line, area or point style. GetFeatureStyles
 * starts a pass: Dump opens the database, dumpBlocks walks model space and dumpEntity dispatches
 * each entity by class name to a converter. Each converter maps its coordinates through the
 * placement of the enclosing block reference, carried in a DwgDxfCadBlockReferenceAttributes, so
 * block references recurse through dumpEntity with composed scale, rotation, colour and line
 * weight. Geometry goes straight into the shared featureStyles dictionary, while text is queued in
 * texts and turned into glyph polygons only after the walk has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ThinkGeo.MapSuite.Core;
using Teigha.Core;
using Teigha.TD;
using System.Collections.ObjectModel;
using System.Windows;

namespace CadDumper
{
    class DwgDxfCadDumper
    {
        /// <summary>
        /// Path handed to the Teigha reader on every pass; it is set only by the constructor.
        /// </summary>
        private string dwgDxfCadPathFilename;
        /// <summary>
        /// Text entities gathered during the walk, kept apart from featureStyles until
        /// ConverTextToGeometry turns them into polygons at the end of Dump.
        /// </summary>
        private Collection<CadText> texts;
        /// <summary>
        /// Result of the current pass; the converters add to it directly, and Dump replaces it with
        /// a merged copy that also holds the text polygons.
        /// </summary>
        private Dictionary<Feature, Style> featureStyles;
        /// <summary>
        /// The parameterless constructor forwards an empty path and is private, so callers must
        /// supply a file.
        /// </summary>
        private DwgDxfCadDumper()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Symbol size, passed to CreateSimplePointStyle for the diamond that marks a hatch.
        /// </summary>
        private int defatultPointSize = 5;

        public DwgDxfCadDumper(string dwgCadPathFilename)
        {
            dwgDxfCadPathFilename = dwgCadPathFilename;
            featureStyles = new Dictionary<Feature, Style>();
            texts = new Collection<CadText>();
        }

        /// <summary>
        /// Each call clears the previous result and the queued text before dumping, so calling it
        /// twice reads the file twice and returns a fresh dictionary each time.
        /// </summary>
        public Dictionary<Feature, Style> GetFeatureStyles()
        {
            featureStyles = new Dictionary<Feature, Style>();
            texts.Clear();
            Dump();
            return featureStyles;
        }

        /// <summary>
        /// Teigha must be initialised before the file is read and uninitialised afterwards; the
        /// finally block makes sure the uninitialise step runs even when reading or converting
        /// throws.
        /// </summary>
        private void Dump()
        {
            ExSystemServices es = new ExSystemServices();
            TD_Db.odInitialize(es);

            ExHostAppServices appServices = new ExHostAppServices();

            try
            {
                // readFile opens the drawing; the using block disposes the database before the
                // finally block shuts the library down.
                using (OdDbDatabase pDb = appServices.readFile(dwgDxfCadPathFilename))
                {
                    if (pDb != null)
                    {
                        // Field values are evaluated before any entity is read, so text built from
                        // fields shows its computed value.
                        TD_Db.oddbEvaluateFields(pDb, 1);

                        dumpBlocks(pDb);


                        // Text polygons are merged only after the whole model space has been
                        // walked, because dumpText just queues entries in texts; ToDictionary
                        // builds a new dictionary that replaces the field.
                        featureStyles = featureStyles.Concat(ConverTextToGeometry())
                                                    .ToDictionary(x => x.Key, x => x.Value);
                    }
                }               
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                // Collection and finalisation run before odUninitialize, so Teigha wrapper objects
                // still waiting for finalisers are released while the library is still
                // initialised.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                TD_Db.odUninitialize();
            }   
        }

        /// <summary>
        /// Opens one entity and routes it by its runtime class name to the matching converter,
        /// passing on the placement of the enclosing reference; entity types not listed in the
        /// switch produce nothing.
        /// </summary>
        private void dumpEntity(OdDbObjectId id, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            OdDbEntity entity = OdDbEntity.cast(id.openObject());
            
            // Entities on a layer that is switched off and entities marked invisible are skipped
            // together with everything they would produce, including the contents of a skipped
            // block reference.
            if (entity == null ||CheckAssociatedLayerOffOrNot(entity) || entity.visibility() == Teigha.TD.Visibility.kInvisible)
            { return; }
            
            // The class name is upper-cased so the case labels match however the library spells
            // it.
            string typeName = id.openObject().isA().name().ToUpperInvariant();

            switch (typeName)
            {
                case "ACDBPOLYLINE":
                    // Passing true makes arc segments of lightweight polylines come out as runs of
                    // short straight segments.
                    dumpPolyLine((OdDbPolyline)(object)entity, parentAttributes, true);
                    break;

                case "ACDBCIRCLE":
                    dumpCircle((OdDbCircle)(object)entity, parentAttributes);
                    break;
                
                case "ACDB3DPOLYLINE":
                    dump3DPolyLine((OdDb3dPolyline)(object)entity, parentAttributes);
                    break;
                
                case "ACDB2DPOLYLINE":
                    dump2DPolyLine((OdDb2dPolyline)(object)entity, parentAttributes);
                    break;
                
                case "ACDBLINE":
                    dumpLine((OdDbLine)(object)entity, parentAttributes);
                    break;
                
                case "ACDBTEXT":
                    dumpText((OdDbText)(object)entity, parentAttributes);
                    break;
                
                case "ACDBARC":
                    dumpArc((OdDbArc)(object)entity, parentAttributes, true);
                    break;
                
                case "ACDBBLOCKREFERENCE":
                    // Block references recurse: dumpBlockRefence walks the block's own entities
                    // and sends each one back here with a new placement.
                    dumpBlockRefence((OdDbBlockReference)(object)entity, parentAttributes);
                    break;
                
                case "ACDBHATCH":
                    dumpHatch((OdDbHatch)(object)entity, parentAttributes);
                    break;
                
                case "ACDBSPLINE":
                    dumpSpline((OdDbSpline)(object)entity, parentAttributes);
                    break;
               
            }
        }

        /// <summary>
        /// A hatch is shown only as a diamond marker at its first seed point; its boundary and fill
        /// are not drawn, and a hatch without seed points adds nothing.
        /// </summary>
        private void dumpHatch(OdDbHatch hatch, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            GeoColor geoColor = GetColor(hatch, parentAttributes.Color);
            if (hatch.numSeedPoints() > 0)
            {
                OdGePoint2d soureOdGePoint2d = hatch.getSeedPointAt(0);
                PointShape pointShape = new PointShape(GetActualPosition(soureOdGePoint2d.x, soureOdGePoint2d.y, parentAttributes));
                // GetActualPosition only scales and offsets, so the rotation of the enclosing
                // reference is applied here about its position.
                pointShape.Rotate(new PointShape(parentAttributes.Position.x, parentAttributes.Position.y), parentAttributes.Rotation);
                PointStyle pointStyle = PointStyles.CreateSimplePointStyle(PointSymbolType.Diamond2, geoColor, defatultPointSize);
                featureStyles.Add(new Feature(pointShape), pointStyle);
            }
        }

        /// <summary>
        /// The centre is moved into place; the radius is scaled by the absolute x scale alone, so a
        /// reference scaled differently along y still yields a circle and not an ellipse.
        /// </summary>
        private void dumpCircle(OdDbCircle circle, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            Vertex circleCenterVertex = GetActualPosition(circle.center().x, circle.center().y, parentAttributes);
            // The centre is put into a two-vertex line with the parent position so it can be
            // turned with the same Rotate call used for lines; vertex 0 afterwards holds the
            // rotated centre.
            var centerAndParentPositionLineShape = new LineShape(new Collection<Vertex>
                                                                                      { 
                                                                                          circleCenterVertex, 
                                                                                          new Vertex(parentAttributes.Position.x, parentAttributes.Position.y)
                                                                                      });
            centerAndParentPositionLineShape.Rotate(new PointShape(parentAttributes.Position.x,parentAttributes.Position.y), parentAttributes.Rotation);
            EllipseShape ellipseShape = new EllipseShape(new PointShape(centerAndParentPositionLineShape.Vertices[0]), circle.radius() * Math.Abs(parentAttributes.Scale3D.sx));
            float lineWidth = GetLineWeight(circle, parentAttributes.LineWeight);
            var geoPen = new GeoPen(GetColor(circle, parentAttributes.Color), lineWidth);

            // The AreaStyle is built from a pen only, so the circle is drawn as an outline with no
            // fill.
            var areaStyle = new AreaStyle(geoPen);
            featureStyles.Add(new Feature(ellipseShape), areaStyle);
        }

        /// <summary>
        /// Builds the vertex list of a lightweight polyline one segment at a time, where each
        /// segment starts at vertex i; straight and point segments add their start point, and arc
        /// segments may be expanded into many points.
        /// </summary>
        private void dumpPolyLine(OdDbPolyline polyLine, DwgDxfCadBlockReferenceAttributes parentAttributes, bool convertArcToLineSegments)
        {
            Collection<Vertex> vertexs = new Collection<Vertex>();
            for (uint i = 0; i < polyLine.numVerts(); i++)
            {
                OdGePoint3d pt = new OdGePoint3d();
                polyLine.getPointAt(i, pt);
                if (polyLine.segType(i) == OdDbPolyline.SegType.kLine || polyLine.segType(i) == OdDbPolyline.SegType.kPoint)
                {
                    vertexs.Add(GetActualPosition(pt.x, pt.y, parentAttributes));
                }
                else if (polyLine.segType(i) == OdDbPolyline.SegType.kArc)
                {
                    // An arc needs the following vertex as its end, so an arc segment starting at
                    // the last vertex, such as the closing arc of a closed polyline, only adds its
                    // start point.
                    if (convertArcToLineSegments && i + 1 < polyLine.numVerts())
                    {
                        OdGePoint3d ptNext = new OdGePoint3d();
                        polyLine.getPointAt(i + 1, ptNext);
                        Vertex arcStartVertex = GetActualPosition(pt.x, pt.y, parentAttributes);
                        Vertex arcEndVertex = GetActualPosition(ptNext.x, ptNext.y, parentAttributes);
                        // A mirroring parent (sx times sy negative) reverses the direction in
                        // which the arc turns, so the bulge sign is flipped; for example, a bulge
                        // of 0.5 under scale (-1, 1) is passed as -0.5.
                        Collection<Vertex> arcVertexes = ArcToLineSegmentsHelper.ArcToLineSegments(arcStartVertex, arcEndVertex, polyLine.getBulgeAt(i) * Math.Sign(parentAttributes.Scale3D.sx * parentAttributes.Scale3D.sy));
                        foreach (var arcVertex in arcVertexes)
                        {
                            vertexs.Add(arcVertex);
                        }                        
                    }
                    else
                    {
                        vertexs.Add(GetActualPosition(pt.x, pt.y, parentAttributes));
                    }                   
                }
            }

            // A closed polyline repeats its first vertex at the end so the line shape returns to
            // where it began.
            if (polyLine.isClosed() && vertexs.Count > 0)
            {
                vertexs.Add(new Vertex(vertexs[0].X, vertexs[0].Y));
            }

            // DumpPolylineCore applies the parent rotation and styling and drops lists with fewer
            // than two vertices.
            DumpPolylineCore(vertexs, polyLine, parentAttributes);
        }

        /// <summary>
        /// Turns an arc into a polyline, either sampled through the helper from start and end
        /// points, angles and centre, or as a plain chord between its two end points.
        /// </summary>
        private void dumpArc(OdDbArc arc, DwgDxfCadBlockReferenceAttributes parentAttributes, bool convertArcToLineSegments)
        {
            Collection<Vertex> vertexs = new Collection<Vertex>();
            OdGePoint3d arcStartPoint = new OdGePoint3d();
            arc.getStartPoint(arcStartPoint);
            OdGePoint3d arcEndPoint = new OdGePoint3d();
            arc.getEndPoint(arcEndPoint);
            // A mirroring parent turns the arc clockwise, so it is drawn counterclockwise from its
            // end point to its start point.
            if (parentAttributes.Scale3D.sx * parentAttributes.Scale3D.sy < 0)
            {
                arc.getStartPoint(arcEndPoint);
                arc.getEndPoint(arcStartPoint);
            }

            // When start and end coincide no vertices are added, and DumpPolylineCore then adds no
            // feature for this arc.
            if (arcStartPoint.x != arcEndPoint.x || arcStartPoint.y != arcEndPoint.y)
            {
                if (convertArcToLineSegments)
                {
                    vertexs = ArcToLineSegmentsHelper.ArcToLineSegments(GetActualPosition(arcStartPoint.x, arcStartPoint.y, parentAttributes), 
                                                                            GetActualPosition(arcEndPoint.x, arcEndPoint.y, parentAttributes), 
                                                                                arc.startAngle(), arc.endAngle(), 
                                                                                GetActualPosition(arc.center().x, arc.center().y, parentAttributes));                  
                }
                else
                {
                    vertexs.Add(GetActualPosition(arcStartPoint.x, arcStartPoint.y, parentAttributes));
                    vertexs.Add(GetActualPosition(arcEndPoint.x, arcEndPoint.y, parentAttributes));
                }
            }                        

            DumpPolylineCore(vertexs, arc, parentAttributes);
        }
        
        /// <summary>
        /// Collects the x and y of every vertex of a 3D polyline, dropping z, in iterator order,
        /// then repeats the first vertex when the polyline is closed.
        /// </summary>
        private void dump3DPolyLine(OdDb3dPolyline polyline3d, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            Collection<Vertex> vertexs = new Collection<Vertex>();
            OdDbObjectIterator iterator = polyline3d.vertexIterator();
            int index = 0;
            while (!iterator.done())
            {
                // Iterator entries that are not 3D polyline vertices are skipped without adding a
                // point.
                OdDb3dPolylineVertex vertex = iterator.entity() as OdDb3dPolylineVertex;
                if (vertex != null)
                {
                    vertexs.Add(GetActualPosition(vertex.position().x, vertex.position().y, parentAttributes));
                }
                index++;
                iterator.step();
            }
            if (polyline3d.isClosed())
            {
                vertexs.Add(new Vertex(vertexs[0].X, vertexs[0].Y));
            }
            DumpPolylineCore(vertexs, polyline3d, parentAttributes);
        }

        /// <summary>
        /// Same walk as dump3DPolyLine for the older 2D polyline; each vertex keeps only its
        /// position, so bulge values on its vertices do not curve the output.
        /// </summary>
        private void dump2DPolyLine(OdDb2dPolyline polyline2d, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            Collection<Vertex> vertexs = new Collection<Vertex>();
            OdDbObjectIterator iterator = polyline2d.vertexIterator();
            int index = 0;
            while (!iterator.done())
            {
                OdDb2dVertex vertex = iterator.entity() as OdDb2dVertex;
                if (vertex != null)
                {
                    vertexs.Add(GetActualPosition(vertex.position().x, vertex.position().y, parentAttributes));
                }
                index++;
                iterator.step();
            }
            if (polyline2d.isClosed())
            {
                vertexs.Add(new Vertex(vertexs[0].X, vertexs[0].Y));
            }
            DumpPolylineCore(vertexs, polyline2d, parentAttributes);
        }

        /// <summary>
        /// Reads the NURBS data of a spline, but only the control points are used; degree, knots,
        /// weights and tolerances are read and ignored.
        /// </summary>
        private void dumpSpline(OdDbSpline spline, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            LineShape lineShape = new LineShape();
            int degree;
            bool rational, closed, periodic;
            OdGePoint3dArray p3dControlPoints = new OdGePoint3dArray();
            OdGeDoubleArray knots = new OdGeDoubleArray();
            OdGeDoubleArray weights = new OdGeDoubleArray();
            double fitTol, controlPtTol;
            spline.getNurbsData(out degree, out rational,
                                  out closed, out periodic,
                                  p3dControlPoints, knots,
                                  weights, out controlPtTol,
                                  out fitTol);
            // Control points are joined directly, so the drawn line follows the control polygon
            // and not the fitted curve.
            for (int i = 0; i < p3dControlPoints.Count; i++)
            {
                Vertex vertex = GetActualPosition(p3dControlPoints[i].x, p3dControlPoints[i].y, parentAttributes);
                lineShape.Vertices.Add(vertex);
            }
            // A spline with fewer than two control points adds no feature.
            if (lineShape.Vertices.Count > 1)
            {
                // Rotation and styling repeat the steps in DumpPolylineCore.
                lineShape.Rotate(new PointShape(parentAttributes.Position.x, parentAttributes.Position.y), parentAttributes.Rotation);
                float lineWidth = GetLineWeight(spline, parentAttributes.LineWeight);
                LineStyle lineStyle = LineStyles.CreateSimpleLineStyle(GetColor(spline, parentAttributes.Color), lineWidth, GetLineDashStyle(spline), false);
                featureStyles.Add(new Feature(lineShape), lineStyle);
            }
        }

        /// <summary>
        /// A line becomes a two-vertex polyline from its start to its end point, both moved through
        /// the parent placement.
        /// </summary>
        private void dumpLine(OdDbLine line, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            Collection<Vertex> vertexs = new Collection<Vertex>();
            vertexs.Add(GetActualPosition(line.startPoint().x, line.startPoint().y, parentAttributes));
            vertexs.Add(GetActualPosition(line.endPoint().x, line.endPoint().y, parentAttributes));
            DumpPolylineCore(vertexs, line, parentAttributes);
        }

        /// <summary>
        /// Shared last step for every line-like entity: the vertices, already scaled and offset,
        /// are turned about the parent position by the parent rotation and stored with a style
        /// resolved from the entity.
        /// </summary>
        private void DumpPolylineCore(Collection<Vertex> vertexs, OdDbEntity entity, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            LineShape lineShape = new LineShape(vertexs);
            // Fewer than two vertices cannot form a line, so empty or single-point input is
            // dropped silently.
            if (lineShape.Vertices.Count > 1)
            {
                lineShape.Rotate(new PointShape(parentAttributes.Position.x, parentAttributes.Position.y), parentAttributes.Rotation);
                 float lineWidth = GetLineWeight(entity, parentAttributes.LineWeight);
                 LineStyle lineStyle = LineStyles.CreateSimpleLineStyle(GetColor(entity, parentAttributes.Color), lineWidth, GetLineDashStyle(entity), false);
                 featureStyles.Add(new Feature(lineShape), lineStyle);
            }
        }

        /// <summary>
        /// Resolves a line type name to a dash style: a BYLAYER line type is replaced by the name
        /// of the line type record its layer points to, then the names in the switch map to Custom
        /// and every other name, including unknown ones, to Solid.
        /// </summary>
        private LineDashStyle GetLineDashStyle(OdDbEntity line)
        {
            // AutoCAD Line Types
            // http://images.autodesk.com/adsk/files/autocad_2012_pdf_lt_ref_guide_1.pdf
            string lineType = line.linetype().ToString().ToUpperInvariant();
            if (lineType.Equals("BYLAYER"))
            {
                OdDbLayerTableRecord odDb = (OdDbLayerTableRecord)line.layerId().safeOpenObject();
                OdDbLinetypeTableRecord odDbLinetypeTableRecord = (OdDbLinetypeTableRecord)odDb.linetypeObjectId().safeOpenObject();
                lineType = ((OdDbSymbolTableRecord)odDbLinetypeTableRecord).getName().ToString().ToUpperInvariant();
            }
     
            switch (lineType)
            {
                case "DASHED":
                case "DASHED2":
                case "DOT":
                case "HIDDEN2":
                    return LineDashStyle.Custom;

                case "CONTINOUS":
                    return LineDashStyle.Solid;
            }

            return LineDashStyle.Solid;
        }

        /// <summary>
        /// Resolves the entity's line weight, following default, block and layer settings, and
        /// turns it into a width relative to kLnWt025.
        /// </summary>
        private float GetLineWeight(OdDbEntity line, LineWeight weight)
        {
            LineWeight lineWeightSizeInMM = line.lineWeight();

            switch (lineWeightSizeInMM)
            { 
                // The default line weight is taken to be kLnWt025, which gives a width of 1.
                case LineWeight.kLnWtByLwDefault:
                    lineWeightSizeInMM = LineWeight.kLnWt025;
                    break;

                case LineWeight.kLnWtByBlock:
                    // A by-block weight takes the weight carried from the enclosing reference; at
                    // model space level that is kLnWt000, which leads to the 0.1 fallback below.
                    lineWeightSizeInMM = weight;
                    break;

                case LineWeight.kLnWtByLayer:
                    // A by-layer weight reads the layer's own weight, and a layer set to default
                    // is again treated as kLnWt025.
                    OdDbLayerTableRecord odDb = (OdDbLayerTableRecord)line.layerId().safeOpenObject();
                    lineWeightSizeInMM = odDb.lineWeight();

                    if (lineWeightSizeInMM == LineWeight.kLnWtByLwDefault)
                    {
                        lineWeightSizeInMM = LineWeight.kLnWt025;
                    }
                    break;
            }

            // The width is the weight's numeric value divided by that of kLnWt025, so kLnWt025
            // itself gives 1; a zero or negative result, such as kLnWt000 or a special value still
            // unresolved, falls back to 0.1 so the line stays visible.
            float lineWidth = Convert.ToSingle(lineWeightSizeInMM) / Convert.ToSingle(LineWeight.kLnWt025);
            return lineWidth > 0 ? lineWidth : Convert.ToSingle(0.1);
        }

        /// <summary>
        /// A colour inherited from an enclosing block reference wins outright; only when the
        /// inherited colour is the default value is the entity's own colour, or its layer's when
        /// set BYLAYER, read.
        /// </summary>
        private GeoColor GetColor(OdDbEntity entity, GeoColor color)
        {
            // The white-to-black swap below lies inside this branch, so a white colour inherited
            // from a block reference is kept white.
            if (color == default(GeoColor))
            {
                if (entity.color().ToString().ToUpperInvariant().Equals("BYLAYER"))
                {
                    OdDbLayerTableRecord odDb = (OdDbLayerTableRecord)entity.layerId().safeOpenObject();
                    color = new GeoColor(odDb.color().red(), odDb.color().green(), odDb.color().blue());
                }
                else
                {
                    color = new GeoColor(entity.color().red(), entity.color().green(), entity.color().blue());
                }

                // in this case background is white, and white line cannot see it. so convert it to black
                if (color.RedComponent == 255 && color.GreenComponent == 255 && color.BlueComponent == 255)
                {
                    color = new GeoColor(0, 0, 0);
                }
            }
            return color;
        }

        /// <summary>
        /// Decodes the escape codes in a text entity and queues it for conversion to polygons; the
        /// text is trimmed and lower-cased first, so upper-case letters are lost and upper-case
        /// codes such as %%D are matched too.
        /// </summary>
        private void dumpText(OdDbText text, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            if (text != null)
            {
                string textString = text.textString().Trim().ToLowerInvariant();
                if (textString.Contains("%%d"))
                {
                    char degreeChar = '\u00B0';
                    textString = textString.Replace("%%d", degreeChar + "");
                }
                if (textString.Contains("%%p"))
                {
                    char tolerenceSymbol = '\u00B1';
                    textString = textString.Replace("%%p", tolerenceSymbol + "");
                }
                if (textString.Contains("%%c"))
                {
                    char circleChar = '\u2205';
                    textString = textString.Replace("%%c", circleChar + "");
                }
                // This replacement runs after the degree, plus-minus and diameter codes, so a %%%
                // sequence that overlaps one of them is not restored.
                if (textString.Contains("%%%"))
                {
                    textString = textString.Replace("%%%", "%");
                }
                // Text that is empty after trimming is not queued.
                if (!textString.Equals(string.Empty))
                {
                    OdGePoint3d odGePoint = text.position();
                    OdDbTextStyleTableRecord odDbTextStyleTableRecord = (OdDbTextStyleTableRecord)text.textStyle().safeOpenObject();
                    string fontFileName = string.Empty;
                    bool isBold, isItalic;
                    int charset, pitchAndFamilyValue;
                    // The text style record supplies the font file name and flags that the
                    // geometry converter later uses to build the glyph outlines.
                    odDbTextStyleTableRecord.font(ref fontFileName, out isBold, out isItalic, out charset, out pitchAndFamilyValue);
                    CadFontStyle cadFontStyle = new CadFontStyle(fontFileName, isBold, isItalic, charset, pitchAndFamilyValue);
                    // The position is scaled and offset like a vertex and the height follows the y
                    // scale. The parent position and rotation are kept so the finished glyph
                    // polygons can be turned about that point.
                    Vertex textPosition = GetActualPosition(odGePoint.x, odGePoint.y, parentAttributes);
                    // Worked case: a text of height 2.5 inside a reference scaled by (2, -3) is
                    // queued with height 7.5, since the absolute y scale is used; the text's own
                    // rotation is passed unchanged.
                    CadText cadText = new CadText(textString, textPosition.X, textPosition.Y, text.height() * Math.Abs(parentAttributes.Scale3D.sy), text.rotation(), GetColor(text, parentAttributes.Color), cadFontStyle);
                    cadText.ParentX = parentAttributes.Position.x;
                    cadText.ParentY = parentAttributes.Position.y;
                    cadText.ParentRotation = parentAttributes.Rotation;
                    texts.Add(cadText);
                }
            }

        }

        /// <summary>
        /// Explodes multi-line text into single-line pieces and queues each one through dumpText
        /// with the same placement; the cast assumes every piece is an OdDbText.
        /// </summary>
        private void dumpMText(OdDbMText text, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            OdRxObjectPtrArray explodedObj = new OdRxObjectPtrArray();
            text.explodeGeometry(explodedObj);
            for (int i = 0; i < explodedObj.Count; i++)
            {
                OdDbText explodedText = (OdDbText)explodedObj[i];
                dumpText(explodedText, parentAttributes);
            }
        }
        
        /// <summary>
        /// Scales and then offsets a block-local point, without rotating it; callers turn the
        /// result about the parent position afterwards. Example: (2, 3) with scale (2, -1) and
        /// position (10, 5) becomes (14, 2).
        /// </summary>
        private Vertex GetActualPosition(double x, double y, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            return new Vertex(x * parentAttributes.Scale3D.sx + parentAttributes.Position.x, y * parentAttributes.Scale3D.sy + parentAttributes.Position.y);
        }

        /// <summary>
        /// Only the layer's off flag is read; an entity on a layer that is on but frozen is still
        /// returned as visible.
        /// </summary>
        private bool CheckAssociatedLayerOffOrNot(OdDbEntity entity)
        {
            OdDbLayerTableRecord odDb = (OdDbLayerTableRecord)entity.layerId().safeOpenObject();
            return odDb.isOff();
        }

        /// <summary>
        /// Expands a block reference by walking the entities of the block definition it points to
        /// and then its attribute texts.
        /// </summary>
        private void dumpBlockRefence(OdDbBlockReference blockReference, DwgDxfCadBlockReferenceAttributes parentAttributes)
        {
            OdGePoint3d position = blockReference.position();
            // The reference's resolved colour is passed to every child, so with the rule in
            // GetColor the children are drawn in the block's colour rather than their own.
            GeoColor color = GetColor(blockReference, parentAttributes.Color);
          
            OdDbBlockTableRecord modelSpace = blockReference.blockTableRecord().openObject() as OdDbBlockTableRecord;
            // The contents are placed about the point where the block's own (0, 0) lands: the
            // insertion point less the block origin, scaled and turned, then taken through the
            // parent reference as any vertex is.
            OdGeScale3d scale = blockReference.scaleFactors();
            double rotation = ArcToLineSegmentsHelper.RadiusToDegree(blockReference.rotation());
            // Worked case: insertion point (100, 50), block origin (2, 1), scale (2, 2) and no
            // rotation give (96, 48); a child vertex at (2, 1) then maps to (2·2+96, 1·2+48) =
            // (100, 50), so the block origin lands on the insertion point.
            PointShape blockZero = new PointShape(position.x - modelSpace.origin().x * scale.sx, position.y - modelSpace.origin().y * scale.sy);
            blockZero.Rotate(new PointShape(position.x, position.y), rotation);
            blockZero = new PointShape(GetActualPosition(blockZero.X, blockZero.Y, parentAttributes));
            blockZero.Rotate(new PointShape(parentAttributes.Position.x, parentAttributes.Position.y), parentAttributes.Rotation);
            position = new OdGePoint3d(blockZero.X, blockZero.Y, 0);
            OdDbObjectIterator iter = modelSpace.newIterator();
            while (!iter.done())
            {
                // Each child entity inherits that position, the resolved colour and line weight, and
                // this reference's scale and rotation (in degrees) composed with the parent's: scales
                // multiply and rotations add, this one reversed under a mirroring parent.
                // Nested references are reached through dumpEntity, so this recursion has no depth
                // limit.
                dumpEntity(iter.objectId(), new DwgDxfCadBlockReferenceAttributes(position, new OdGeScale3d(scale.sx * parentAttributes.Scale3D.sx, scale.sy * parentAttributes.Scale3D.sy, scale.sz * parentAttributes.Scale3D.sz), color, blockReference.lineWeight(), parentAttributes.Rotation + Math.Sign(parentAttributes.Scale3D.sx * parentAttributes.Scale3D.sy) * rotation));
                iter.step();
            }

            OdDbObjectIterator attributesIterator = blockReference.attributeIterator();
            while (!attributesIterator.done())
            {
                OdDbAttribute odDbAttribute = attributesIterator.entity() as OdDbAttribute;
                if (odDbAttribute != null)
                {
                    // Attributes are placed and turned already in the space holding the reference,
                    // so they get the parent's offset, scale and rotation, and the default colour,
                    // so each one takes its own colour through GetColor instead of the block's.
                    dumpText(odDbAttribute, new DwgDxfCadBlockReferenceAttributes(parentAttributes.Position, parentAttributes.Scale3D, default(GeoColor), blockReference.lineWeight(), parentAttributes.Rotation));

                }
                attributesIterator.step();
            }            
        }

        /// <summary>
        /// Walks the block table and dumps only the model space record; other blocks are reached
        /// only when a reference points to them.
        /// </summary>
        private void dumpBlocks(OdDbDatabase database)
        {
            OdDbBlockTable blockTable = (OdDbBlockTable)database.getBlockTableId().safeOpenObject();
            OdDbSymbolTableIterator iter = blockTable.newIterator();
            for (iter.start(); !iter.done(); iter.step())
            {
                OdDbBlockTableRecord dispRec = (OdDbBlockTableRecord)iter.getRecordId().safeOpenObject();
                if (dispRec.getName().ToUpperInvariant().Equals("*MODEL_SPACE"))
                {
                    OdDbObjectIterator it = dispRec.newIterator();
                    while (!it.done())
                    {
                        // Model space entities start from an identity placement: origin offset,
                        // unit scale, no rotation, the default colour so each entity's own colour
                        // is used, and kLnWt000 as the by-block weight.
                        dumpEntity(it.objectId(), new DwgDxfCadBlockReferenceAttributes(new OdGePoint3d(0, 0, 0), new OdGeScale3d(1.0, 1.0, 1.0), default(GeoColor), LineWeight.kLnWt000, 0));
                        it.step();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the model space walk on an already opened database, without the initialisation and
        /// text merge that Dump performs.
        /// </summary>
        private void dump(OdDbDatabase pDb)
        {
            dumpBlocks(pDb);

        }

        /// <summary>
        /// Walks the extended data chain of a block reference, turning each value into a string
        /// according to its DXF group type, and returns false when any value reads exactly HATCH; a
        /// reference with no extended data returns true.
        /// </summary>
        private bool Display(OdDbBlockReference blockReference)
        {
            bool isDisplay = true;
            OdResBuf res = blockReference.xData();

            if (res != null)
            {
                while (res != null)
                {
                    string s;
                    switch (OdDxfCode._getType(res.restype()))
                    {
                        case OdDxfCode.Type.Name:
                        case OdDxfCode.Type.String:
                        case OdDxfCode.Type.LayerName:
                            s = res.getString();
                            break;
                        case OdDxfCode.Type.Bool: // 1/0 bool
                            s = res.getBool().ToString();
                            break;
                        case OdDxfCode.Type.Integer8: // 8-bit integer
                            s = res.getInt8().ToString();
                            break;
                        case OdDxfCode.Type.Integer16: // 16-bit integer
                            s = res.getInt16().ToString();
                            break;
                        case OdDxfCode.Type.Integer32: // 32-bit integer
                            s = res.getInt32().ToString();
                            break;
                        case OdDxfCode.Type.Double: // double-precision floating-point value
                            s = res.getDouble().ToString();
                            break;
                        case OdDxfCode.Type.Point: // double-precision 3D point value
                            s = res.getPoint3d().ToString();
                            break;
                        case OdDxfCode.Type.BinaryChunk: // array of octets
                            s = "<Binary Data>";
                            break;
                        case OdDxfCode.Type.Handle: // object handle string
                        case OdDxfCode.Type.ObjectId:
                        case OdDxfCode.Type.SoftPointerId:
                        case OdDxfCode.Type.HardPointerId:
                        case OdDxfCode.Type.SoftOwnershipId:
                        case OdDxfCode.Type.HardOwnershipId:
                            s = res.getHandle().ToString();
                            break;
                        case OdDxfCode.Type.Unknown:
                        default:
                            s = "Unknown";
                            break;
                    }

                    if (s == "HATCH")
                    {
                        isDisplay = false;
                    }

                    res = res.next();
                }
            }

            return isDisplay;
        }

        /// <summary>
        /// Turns every queued text into glyph polygons with its own position, height, rotation and
        /// font, then turns the polygons about the enclosing reference's position by that
        /// reference's rotation.
        /// </summary>
        private Dictionary<Feature, Style> ConverTextToGeometry()
        {
            // This local dictionary hides the field of the same name; Dump merges the returned
            // dictionary into the field.
            Dictionary<Feature, Style> featureStyles = new Dictionary<Feature, Style>();
            foreach (var text in texts)
            {
                DwgDxfCadTextToGeometryConverter converter = new DwgDxfCadTextToGeometryConverter(new Point(text.X, text.Y), text.TextString, text.FontStyle, text.Height, text.Rotation);
                MultipolygonShape multipolygonShape = converter.BuildMultiPolygonShape();
                // Text that yields no polygons, such as text made only of characters the font
                // cannot outline, adds no feature.
                if (multipolygonShape.Polygons.Count > 0)
                {
                    multipolygonShape.Rotate(new PointShape(text.ParentX, text.ParentY), Convert.ToSingle(text.ParentRotation));
                    // Glyphs are filled with the text colour through a solid brush and have no
                    // outline pen.
                    AreaStyle areaStyle = new AreaStyle(new GeoSolidBrush(text.Color));
                    featureStyles.Add(new Feature(multipolygonShape), areaStyle);
                }
            }

            return featureStyles;
        }
    }
}
