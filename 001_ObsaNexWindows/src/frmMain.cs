/*
 * Main ribbon window of a GPS field-capture tool: it shows a map with background data, the open
 * project and a live GPS marker, and records GPS vertices into new project features. A project is
 * an AgiDocument held in m_Agi; the feature being recorded is m_ae, and a non-modal frmMagneto
 * window controls recording through OnMagnetoChange. The one-second timer enables the ribbon
 * commands from the project state and calls FillVertex, which adds at most one vertex per tick
 * while recording is started and the GPS fix passes the quality filter. GPS change events update
 * the status bar and move the position marker; InitCarto must run before any drawing, since it
 * creates the overlays and layers the other methods use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ObsaNex.Core;
using ObsaNex.file.agi;
using ObsaNex.file.fdi;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Ixtador.Tools;
using MapSuite.Projection.Custom;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;
using CadDumper;

namespace ObsaNex.Windows
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region attribute

        /// <summary>
        /// Name of the single string column on the GPS position layer; AddGpsLayers declares it and
        /// keys the value style on it, and CreateGpsFeature and MoveGpsFeature write "OK" or "KO"
        /// into it.
        /// </summary>
        private const string Dynamic_Column_Value = "value";
        /// <summary>
        /// Open project, or null when none is open; timer1_Tick reads it to enable or disable the
        /// project commands, and OnMagnetoChange replaces it with a freshly reloaded copy after
        /// each saved feature.
        /// </summary>
        private AgiDocument m_Agi;
        /// <summary>
        /// Feature being recorded; set by cmCreateFeature_ItemClick after both dialogs succeed and
        /// reset to null on stop, project change or cancel, so FillVertex only adds vertices while
        /// it is non-null.
        /// </summary>
        private agiEntity m_ae;
        /// <summary>
        /// Recording control window; null whenever no feature is being recorded, and StopMagneto
        /// closes it and clears this field.
        /// </summary>
        private frmMagneto frm_Magneto;
        /// <summary>
        /// Interactive overlay set as the map's extent overlay; its MapMode switches between
        /// panning and box zoom-in from the ribbon buttons.
        /// </summary>
        private CustomExtentInteractiveOverlay customExtentInteractiveOverlay;
        /// <summary>
        /// Holds the background layers opened by the user; static, so it belongs to the type rather
        /// than to one form instance.
        /// </summary>
        private static LayerOverlay m_BackgroundOverlay;
        /// <summary>
        /// Holds the layers drawn from the open project; DisplayProject empties and refills it.
        /// </summary>
        private static LayerOverlay m_ProjectOverlay;
        /// <summary>
        /// Holds the live GPS position marker and the point and line layers that show the vertices
        /// recorded so far; refreshed on its own so GPS moves avoid redrawing the whole map.
        /// </summary>
        private static LayerOverlay m_GpsImpactOverlay;

        /// <summary>
        /// One feature keyed "TheGps" marking the current GPS position, styled by its "OK" or "KO"
        /// column value.
        /// </summary>
        private InMemoryFeatureLayer m_GpsPositionLayer;
        /// <summary>
        /// One circle per recorded vertex of a point feature.
        /// </summary>
        private InMemoryFeatureLayer m_GpsImpactLayerPoint;
        /// <summary>
        /// A single polyline rebuilt from all recorded vertices of a line or area feature.
        /// </summary>
        private InMemoryFeatureLayer m_GpsImpactLayerLine;
        /// <summary>
        /// Projection from WGS84 to the projection chosen in the settings; null means coordinates
        /// are drawn unchanged.
        /// </summary>
        private ManagedProj4Projection m_CurrentProj;
        /// <summary>
        /// Set to true at the end of InitCarto; UpdateGpsImpact checks it because GPS events can
        /// arrive before the GPS layers exist.
        /// </summary>
        private bool initDone = false;
        #endregion

        /// <summary>
        /// Builds a new, unsaved project named name and fills its class list from the form
        /// dictionary at dicoFileName. Only the dictionary's file name is stored, so OpenProject
        /// later finds it again under UserSettings.DiccoPath. For name "Survey" the file name
        /// becomes "Survey.agi" inside UserSettings.ProjectPath.
        /// </summary>
        private void CreateProject(string name, string description, string dicoFileName)
        {
            // Any recording in progress is closed and its on-map vertices cleared before the
            // project is replaced.
            StopMagneto();

            m_Agi = new AgiDocument();
            m_Agi.name = name;
            m_Agi.description = description;
            m_Agi.dicName = Path.GetFileName(dicoFileName);
            m_Agi.fileName = Path.Combine(UserSettings.ProjectPath, name + ".agi");

            // On ajoute les classes du dicco
            fdiDicco dico = fdiDicco.load(dicoFileName);
            // A dictionary that fails to load leaves the project with no classes instead of
            // aborting creation.
            if (dico != null)
            {
                agiClass cl;
                foreach (fdiClass fclass in dico.Classes)
                {
                    cl = new agiClass(fclass.Name, fclass.Type);
                    m_Agi.ListClass.AddIfNew(cl);
                    foreach (fdiAttribute att in fclass.Attributes)
                    {
                        // Each dictionary attribute becomes a column of the class, typed by
                        // att.getType().
                        cl.ListColumn.AddColumnIfNew(att.Name, att.getType());
                    }
                }
            }
            // The recorded feature belongs to the old project, so it is dropped before the new one
            // is drawn.
            m_ae = null;
            DisplayProject(m_Agi);
        }

        /// <summary>
        /// Loads an existing project file and draws it; a failed load throws ApplicationException
        /// carrying the loader's message, which cmOpenProject_ItemClick catches and shows as a
        /// warning. m_Agi is already null at that point, since the failed load result was assigned
        /// to it.
        /// </summary>
        private void OpenProject(string fileName)
        {
            StopMagneto();

            string errMsg;
            m_Agi = AgiDocument.Load(fileName, out errMsg);
            if (m_Agi == null)
            {
                throw new ApplicationException(errMsg);
            }

            // Ajout des FDI manquants
            if (m_Agi.dicName != "")
            {
                // The dictionary is looked up by its stored file name under the current DiccoPath
                // setting; when it cannot be loaded the project is shown with only the classes it
                // already holds.
                fdiDicco dico = fdiDicco.load(Path.Combine(UserSettings.DiccoPath, m_Agi.dicName));
                if (dico != null)
                {
                    m_Agi.CreateEmptyLayerAndColumns(dico);
                }
            }

            m_ae = null;

            DisplayProject(m_Agi);
        }

        /// <summary>
        /// Ends a recording session: closes the magneto window if one is open and removes the
        /// recorded-vertex points and line from the map. The GPS position marker is left in place.
        /// </summary>
        private void StopMagneto()
        {
            if (frm_Magneto != null)
            {
                frm_Magneto.Close();
                frm_Magneto = null;
            }
            ClearGpsImpacts();
        }

        /// <summary>
        /// Drops the project and the feature being recorded; DisplayProject(null) then only empties
        /// the project overlay and refreshes the map.
        /// </summary>
        private void CloseProject()
        {
            StopMagneto();
            m_Agi = null;
            m_ae = null;
            DisplayProject(m_Agi);
        }

        /// <summary>
        /// Runs every 1000 ms (the interval set in the designer). Create and open are allowed only
        /// with no project; close only with one; create-feature also needs a valid GPS fix; opening
        /// in the other application needs at least one saved entity.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            cmCreateFeature.Enabled = theGpsControl.Valid && m_Agi != null;
            cmCreateProject.Enabled = m_Agi == null;
            cmOpenProject.Enabled = m_Agi == null;
            cmCloseProject.Enabled = m_Agi != null;
            cmOpenAE.Enabled = (m_Agi != null && m_Agi.entities.Count > 0);

            sbProjection.Caption = "Projection: " + TELTEREXProjectionStyle.ProjectionStyleFromEnum(UserSettings.Projection);

            // Called last so each tick can add one vertex; a one-minute line recording at a steady
            // good fix yields about 60 vertices.
            FillVertex();
        }

        /// <summary>
        /// Adds the current GPS fix as a vertex of m_ae when a project, a feature and a started
        /// magneto window all exist and the fix passes isGpsQualityMatchesFilter. Returns true when
        /// a vertex was added; a rejected fix plays the high-PDOP sound and returns false, and
        /// outside recording it returns false silently.
        /// </summary>
        private bool FillVertex()
        {
            if (m_Agi != null && m_ae != null && frm_Magneto != null && frm_Magneto.magnetoStatus == MagnetoStatus.Start)
            {
                if (isGpsQualityMatchesFilter())
                {
                    // On ajoute le sommet
                    agiPoint p = new agiPoint(theGpsControl.Longitude, theGpsControl.Latitude, 0f, 0f);
                    // Heights are stored at ground level by subtracting the antenna height:
                    // AltitudeHAE 152.4 with HauteurAntenne 2.0 gives z_hae 150.4.
                    p.z_hae = (float)(theGpsControl.AltitudeHAE - UserSettings.HauteurAntenne);
                    p.z_msl = (float)(theGpsControl.AltitudeMSL - UserSettings.HauteurAntenne);
                    p.date = DateTime.Now.ToString("yyyy-MM-dd");
                    p.time = DateTime.Now.ToString("HH:mm:ss");
                    p.pdop = (float)theGpsControl.pDop;
                    // Stored as a flag: 1 when the GPS control's dgps value exceeds 1, otherwise
                    // 0.
                    p.dgps = (theGpsControl.dgps > 1 ? 1 : 0);
                    p.sat = theGpsControl.NbSatUsed;
                    p.speed = theGpsControl.Speed_kmh;

                    // The vertex is attached to the entity in memory only; it is written to disk
                    // when OnMagnetoChange saves the whole project on stop.
                    m_ae.objGeo.sommet.Add(p);

                    SoundHelper.Play(SoundHelper.SoundType.BipEnregistrement);
                    // Keeps the vertex counter in the magneto window in step with the entity.
                    frm_Magneto.UpdateNbImpact(m_ae.objGeo.sommet.Count);

                    // Points get one marker per vertex; lines and areas redraw one polyline
                    // through every vertex recorded so far, so an area is shown open until it is
                    // saved.
                    if (m_ae.type == IxtadorShapeType.Point)
                    {
                        AddGpsImpactPoint(theGpsControl.Longitude, theGpsControl.Latitude);
                    }
                    else
                    {
                        AddGpsImpactPolyline(m_ae.objGeo.sommet);
                    }
                    return true;
                }
                else
                {
                    SoundHelper.Play(SoundHelper.SoundType.PDOPTropHaut);
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a new feature in three steps: pick a class, fill its attributes, then open the
        /// magneto window that drives recording. Cancelling either dialog leaves m_ae null and no
        /// window opens.
        /// </summary>
        private void cmCreateFeature_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StopMagneto();
            m_ae = null;

            // Création d'une entité
            using (dlgCreateObject dlg = new dlgCreateObject())
            {
                dlg.AgiDoc = m_Agi;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The class shape type chooses the geometry object; any other type leaves m_ae
                    // null and skips the remaining steps.
                    switch (dlg.Class.shapeType)
                    {
                        case IxtadorShapeType.Point:
                            m_ae = new agiEntity(new ao_point());
                            break;
                        case IxtadorShapeType.Line:
                            m_ae = new agiEntity(new ao_polyline());
                            break;
                        case IxtadorShapeType.Area:
                            m_ae = new agiEntity(new ao_polygon());
                            break;
                        default:
                            m_ae = null;
                            break;
                    }
                    if (m_ae != null)
                    {
                        m_ae.classe = dlg.Class.Name;
                        m_ae.type = dlg.Class.shapeType;
                    }
                }
            }

            // Saisie des attributs
            if (m_ae != null)
            {
                using (dlgFillAttributes ui_dlg = new dlgFillAttributes())
                {
                    ui_dlg.AE = m_ae;
                    ui_dlg.AgiClass = m_Agi.ListClass.getClassByName(m_ae.classe);
                    ui_dlg.DicName = m_Agi.dicName;
                    // Proposed name is the class name plus the next number: with 3 existing "Tree"
                    // entities the default is "Tree 4".
                    ui_dlg.AE_Name = string.Format("{0} {1}", m_ae.classe, m_Agi.getEntitiesByClassName(m_ae.classe).Count + 1);
                    if (ui_dlg.ShowDialog() != DialogResult.OK)
                    {
                        m_ae = null;
                    }
                }
            }

            if (m_ae != null)
            {
                // Shown non-modally and owned by this form, so the user keeps the map while
                // recording and the window stays above it.
                frm_Magneto = new frmMagneto();
                frm_Magneto._Parent = this;
                frm_Magneto.Show(this);
                // A saved X position above zero restores the last placement; otherwise only Top is
                // set, 200 pixels above this form's bottom edge.
                if (UserSettings.MagnetoX > 0)
                {
                    frm_Magneto.Left = UserSettings.MagnetoX;
                    frm_Magneto.Top = UserSettings.MagnetoY;
                }
                else
                {
                    frm_Magneto.Top = this.Bottom - 200;
                }
            }
        }

        /// <summary>
        /// Called by the magneto window when its state changes. Start needs no action because
        /// FillVertex polls the status on each tick. Pause plays a sound. Stop either saves the
        /// feature or discards it, depending on how many vertices it has.
        /// </summary>
        internal void OnMagnetoChange(MagnetoStatus magnetoStatus)
        {
            if (m_ae != null)
            {
                if (magnetoStatus == MagnetoStatus.Start)
                {
                    // ne rien faire
                }
                else if (magnetoStatus == MagnetoStatus.Stop)
                {
                    try
                    {
                        if (m_ae != null)
                        {
                            // A feature is kept only with enough vertices for its shape: at least
                            // 1 for a point, 2 for a line, 3 for an area; with fewer it is dropped
                            // without saving or a sound.
                            bool bModified = false;
                            switch (m_ae.type)
                            {
                                case IxtadorShapeType.Point:
                                    if (m_ae.objGeo.sommet.Count > 0)
                                    {
                                        SoundHelper.Play(SoundHelper.SoundType.FinPoint);
                                        bModified = true;
                                    }
                                    break;
                                case IxtadorShapeType.Line:
                                    if (m_ae.objGeo.sommet.Count > 1)
                                    {
                                        SoundHelper.Play(SoundHelper.SoundType.FinLigne);
                                        bModified = true;
                                    }
                                    break;
                                case IxtadorShapeType.Area:
                                    if (m_ae.objGeo.sommet.Count > 2)
                                    {
                                        SoundHelper.Play(SoundHelper.SoundType.FinSurface);
                                        bModified = true;
                                    }
                                    break;
                            }

                            // Closed before saving so recording stops and the temporary vertex
                            // drawing is cleared whichever branch follows.
                            StopMagneto();
                            if (bModified)
                            {
                                // Add, save and reload run in this order so the map shows the
                                // project as read back from its file, not the in-memory copy.
                                m_Agi.entities.Add(m_ae);

                                // Sauvegarder
                                m_Agi.Save();

                                // Recharger
                                string errMsg;
                                // If the reload fails, m_Agi becomes null and the thrown error is
                                // shown by the catch below; the project then counts as closed.
                                m_Agi = AgiDocument.Load(m_Agi.fileName, out errMsg);
                                if (m_Agi == null)
                                {
                                    throw new ApplicationException(errMsg);
                                }

                                // Ajout des FDI manquants
                                if (m_Agi.dicName != "")
                                {
                                    // Same dictionary step as OpenProject, repeated because the
                                    // reloaded document starts from the file's content only.
                                    fdiDicco dico = fdiDicco.load(Path.Combine(UserSettings.DiccoPath, m_Agi.dicName));
                                    if (dico != null)
                                    {
                                        m_Agi.CreateEmptyLayerAndColumns(dico);
                                    }
                                }

                                DisplayProject(m_Agi);
                            }
                            m_ae = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while saving or reloading is reported in a message box
                        // instead of escaping the magneto callback.
                        ShowError(ex.Message);
                    }
                }
                else if (magnetoStatus == MagnetoStatus.Pause)
                {
                    SoundHelper.Play(SoundHelper.SoundType.BoutonPause);
                }
            }
        }

        /// <summary>
        /// Prepares the map once from frmMain_Load: drawing quality, the three overlays, GPS
        /// layers, extent overlay, metric scale bar, projection and starting zoom, then marks
        /// initialisation done.
        /// </summary>
        private void InitCarto()
        {
            this.theMap.AdornmentOverlay.ShowLogo = false;
            this.theMap.DrawingQuality = DrawingQuality.HighQuality;
            this.theMap.SmoothingMode = SmoothingMode.HighQuality;
            this.theMap.CompositingQuality = CompositingQuality.HighQuality;
            theMap.ZoomLevelSnapping = ZoomLevelSnappingMode.SnapUsingClosestZoomLevel;

            // On crée les overlays de la carte
            m_BackgroundOverlay = new LayerOverlay();
            // Overlays are added background first, then project, then GPS, so the GPS marker and
            // recorded vertices come last in the collection and draw over the data.
            m_BackgroundOverlay.IsVisible = true;
            this.theMap.Overlays.Add(m_BackgroundOverlay);

            m_ProjectOverlay = new LayerOverlay();
            this.theMap.Overlays.Add(m_ProjectOverlay);

            m_GpsImpactOverlay = new LayerOverlay();
            m_GpsImpactOverlay.IsVisible = true;
            // Added under a key, unlike the other two overlays, so it can be found by name in the
            // map's overlay collection.
            this.theMap.Overlays.Add("GpsImpactOverlay", m_GpsImpactOverlay);
            // Needs m_GpsImpactOverlay to exist, since the GPS layers are added into it.
            AddGpsLayers();

            customExtentInteractiveOverlay = new CustomExtentInteractiveOverlay();
            this.theMap.ExtentOverlay = customExtentInteractiveOverlay;

            // Metric scale bar in the lower left with a translucent white mask behind it; the unit
            // labels are shortened to "m" and "km".
            ScaleBarAdornmentLayer scaleBar = new ScaleBarAdornmentLayer();
            scaleBar.Location = AdornmentLocation.LowerLeft;
            scaleBar.UnitFamily = UnitSystem.Metric;
            scaleBar.HasMask = true;
            scaleBar.MaskBrush = new GeoSolidBrush(GeoColor.FromArgb(150, GeoColor.StandardColors.White));
            scaleBar.MaskContour = new GeoPen(GeoColor.StandardColors.Transparent);
            scaleBar.DisplayUnitString["Meter"] = "m";
            scaleBar.DisplayUnitString["Kilometer"] = "km";
            this.theMap.AdornmentOverlay.Layers.Add("ScaleLineAdornmentLayer", scaleBar);
            this.theMap.AdornmentOverlay.IsVisible = true;

            // INIT projection
            InitProjection();

            // INIT scale
            theMap.ZoomToScale(theMap.ZoomLevelSet.ZoomLevel20.Scale);

            theMap.Cursor = Cursors.Default;
            // Matches the ribbon's initial state, where the pan button is set Down in the
            // designer.
            customExtentInteractiveOverlay.MapMode = CustomExtentInteractiveOverlay.Mode.Pan;
            theMap.TrackOverlay.TrackMode = TrackMode.None;

            // Set last so UpdateGpsImpact never touches layers that are still missing.
            initDone = true;
        }

        /// <summary>
        /// Reads the projection chosen in the settings; called at start-up and again when the
        /// options dialog is confirmed, before the data is redrawn.
        /// </summary>
        private void InitProjection()
        {
            // Projection de la carte
            theMap.MapUnit = ProjectionHelper.getProjectionUnit(UserSettings.Projection);

            // Projection des données
            m_CurrentProj = ProjectionHelper.GetProjectionFromWGS84(UserSettings.Projection);
        }

        /// <summary>
        /// Creates the three in-memory GPS layers inside m_GpsImpactOverlay. Each style is attached
        /// to ZoomLevel01 and applied up to Level20, so it shows at every zoom level.
        /// </summary>
        private void AddGpsLayers()
        {
            // Add a dynamic marker for GPS position
            m_GpsPositionLayer = new InMemoryFeatureLayer();
            m_GpsPositionLayer.IsVisible = true;
            // The column is added between Open and Close on the feature source.
            m_GpsPositionLayer.FeatureSource.Open();
            m_GpsPositionLayer.Columns.Add(new FeatureSourceColumn(Dynamic_Column_Value, "String", 30));
            m_GpsPositionLayer.FeatureSource.Close();
            m_GpsImpactOverlay.Layers.Add("GpsLayer", m_GpsPositionLayer);
            // Chooses the marker image from the feature's column value: "OK" and "KO" each map to
            // a separate image read from the Resources folder next to the executable.
            ValueStyle dynamicCallOutValueStyle = new ValueStyle();
            dynamicCallOutValueStyle.ColumnName = Dynamic_Column_Value;
            dynamicCallOutValueStyle.ValueItems.Add(new ValueItem("OK", new PointStyle(new GeoImage(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Resources\CroixBleue2.png")))));
            dynamicCallOutValueStyle.ValueItems.Add(new ValueItem("KO", new PointStyle(new GeoImage(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Resources\CroixRouge2.png")))));
            m_GpsPositionLayer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(dynamicCallOutValueStyle);
            m_GpsPositionLayer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;

            // Add a point layer to show impact
            m_GpsImpactLayerPoint = new InMemoryFeatureLayer();
            m_GpsImpactLayerPoint.IsVisible = true;
            PointStyle pointStyle = new PointStyle();
            pointStyle.PointType = PointType.Symbol;
            pointStyle.SymbolType = PointSymbolType.Circle;
            pointStyle.SymbolSolidBrush = new GeoSolidBrush(GeoColor.SimpleColors.Blue);
            pointStyle.SymbolPen = new GeoPen(GeoColor.SimpleColors.Black, 1);
            pointStyle.SymbolSize = 10;
            m_GpsImpactLayerPoint.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(pointStyle);
            m_GpsImpactLayerPoint.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            m_GpsImpactOverlay.Layers.Add("GpsLayerPoint", m_GpsImpactLayerPoint);

            // Add a line layer to show impact
            m_GpsImpactLayerLine = new InMemoryFeatureLayer();
            m_GpsImpactLayerLine.IsVisible = true;
            LineStyle lineStyle = new LineStyle();
            lineStyle.OuterPen = new GeoPen(GeoColor.SimpleColors.Black, 1);
            m_GpsImpactLayerLine.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(lineStyle);
            m_GpsImpactLayerLine.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            m_GpsImpactOverlay.Layers.Add("GpsLayerLine", m_GpsImpactLayerLine);
        }

        /// <summary>
        /// Moves the GPS marker on each GPS change once the map is ready. An invalid fix hides the
        /// marker; a valid fix whose dgps equals DiffentialMode.None changes nothing, so the marker
        /// stays where it was.
        /// </summary>
        private void UpdateGpsImpact()
        {
            if (initDone)
            {
                if (theGpsControl.Valid)
                {
                    if (theGpsControl.dgps != (int)DiffentialMode.None)
                    {
                        // The marker value tells the user whether the current fix would be
                        // accepted by FillVertex.
                        RenderGpsImpact("TheGps", theGpsControl.Longitude, theGpsControl.Latitude, isGpsQualityMatchesFilter() ? "OK" : "KO");
                    }
                }
                else
                {
                    HideGpsImpact();
                }
            }
        }

        /// <summary>
        /// True only when the fix is valid, its dgps mode is above None, it equals the configured
        /// DiffentialFilter unless that filter is None, and pDop is at most PDOPMax. With PDOPMax
        /// 4, a pDop of 3.2 passes and 4.5 fails; with the filter set to RtkFixe, a Dgnss fix fails
        /// whatever its pDop.
        /// </summary>
        private bool isGpsQualityMatchesFilter()
        {            
            if (theGpsControl.Valid && theGpsControl.dgps > (int)DiffentialMode.None &&
                (UserSettings.DiffentialFilter == DiffentialMode.None || theGpsControl.dgps == (int)UserSettings.DiffentialFilter) && 
                theGpsControl.pDop <= UserSettings.PDOPMax)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Switches to box zoom-in; the two Down flags make pan and zoom-in act as a pair where
        /// only one is pressed.
        /// </summary>
        private void cmZoomIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            theMap.Cursor = Cursors.Cross;
            theMap.TrackOverlay.TrackMode = TrackMode.None;
            this.customExtentInteractiveOverlay.MapMode = CustomExtentInteractiveOverlay.Mode.TrackZoomIn;

            this.cmPan.Down = false;
            this.cmZoomIn.Down = true;
        }

        private void cmZoomOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Zooms out at once instead of entering a mode, which is why this button does not
            // change the pan and zoom-in states.
            theMap.ZoomOut(20);
            theMap.Refresh();
        }

        /// <summary>
        /// Returns to plain panning and releases the zoom-in button.
        /// </summary>
        private void cmPan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            theMap.Cursor = Cursors.Default;
            customExtentInteractiveOverlay.MapMode = CustomExtentInteractiveOverlay.Mode.Pan;
            theMap.TrackOverlay.TrackMode = TrackMode.None;

            this.cmPan.Down = true;
            this.cmZoomIn.Down = false;
        }

        /// <summary>
        /// Places or moves the single marker with Id key at WGS84 x, y, projected into the map's
        /// projection, and sets its style value. The first call creates the feature; later calls
        /// move it. Errors are written to the console and not shown to the user.
        /// </summary>
        public void RenderGpsImpact(string key, double x, double y, string value)
        {
            try
            {
                // Undoes an earlier HideGpsImpact, which only hides the layer and keeps its
                // feature.
                m_GpsPositionLayer.IsVisible = true;

                PointShape gpsPtCenter = new PointShape(x, y);
                PointShape projectedPoint = getProjectedPointShape(gpsPtCenter);

                if (!m_GpsPositionLayer.InternalFeatures.Contains(key))
                {
                    CreateGpsFeature(key, projectedPoint, value);
                }
                else
                {
                    MoveGpsFeature(key, projectedPoint, value);
                }

                // With auto-centering on, the whole map is redrawn only when CenterAtWithTolerance
                // recentred it; otherwise only the GPS overlay is redrawn.
                if (cmGPSCenter.Down)
                {
                    if (CenterAtWithTolerance(projectedPoint))
                    {
                        theMap.Refresh();
                    }
                    else
                    {
                        theMap.Refresh(m_GpsImpactOverlay);
                    }
                }
                else
                {
                    theMap.Refresh(m_GpsImpactOverlay);
                }

            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void HideGpsImpact()
        {
            m_GpsPositionLayer.IsVisible = false;
            theMap.Refresh(m_GpsImpactOverlay);
        }

        /// <summary>
        /// Projects a WGS84 point with m_CurrentProj, or returns the same object unchanged when no
        /// projection is set.
        /// </summary>
        private PointShape getProjectedPointShape(PointShape p)
        {
            if (m_CurrentProj != null)
            {
                return (PointShape)m_CurrentProj.ConvertToExternalProjection(p);
            }
            return p;
        }

        /// <summary>
        /// Removes the recorded vertex points and line; the GPS position marker is not part of
        /// these layers and stays.
        /// </summary>
        private void ClearGpsImpacts()
        {
            m_GpsImpactLayerPoint.Clear();
            m_GpsImpactLayerLine.Clear();
            theMap.Refresh(m_GpsImpactOverlay);
        }

        /// <summary>
        /// Adds one circle per call inside an edit transaction; earlier circles remain until
        /// ClearGpsImpacts.
        /// </summary>
        private void AddGpsImpactPoint(double x, double y)
        {
            PointShape p = new PointShape(x, y);
            PointShape projectedPoint = getProjectedPointShape(p);
            Feature point = new Feature(projectedPoint);
            m_GpsImpactLayerPoint.Open();
            m_GpsImpactLayerPoint.EditTools.BeginTransaction();
            m_GpsImpactLayerPoint.EditTools.Add(point);
            m_GpsImpactLayerPoint.EditTools.CommitTransaction();
            m_GpsImpactLayerPoint.Close();
            theMap.Refresh(m_GpsImpactOverlay);
        }

        /// <summary>
        /// Rebuilds the line from scratch on each call: the old line is cleared, then every stored
        /// vertex is projected in order.
        /// </summary>
        private void AddGpsImpactPolyline(agiPoints points)
        {
            m_GpsImpactLayerLine.Clear();

            LineShape gpsLine = new LineShape();
            foreach (agiPoint p in points)
            {
                PointShape absPoint = new PointShape(p.x, p.y);
                PointShape projectedPoint = getProjectedPointShape(absPoint);
                gpsLine.Vertices.Add(new Vertex(projectedPoint));
            }

            // A line needs two vertices, so after the first vertex the line layer stays empty and
            // the map is not refreshed.
            if (gpsLine.Vertices.Count > 1)
            {
                m_GpsImpactLayerLine.Open();
                m_GpsImpactLayerLine.EditTools.BeginTransaction();
                m_GpsImpactLayerLine.EditTools.Add(gpsLine);
                m_GpsImpactLayerLine.EditTools.CommitTransaction();
                m_GpsImpactLayerLine.Close();
                theMap.Refresh(m_GpsImpactOverlay);
            }
        }

        /// <summary>
        /// Recentres the map on projectedPoint only when the point leaves an inner box made by
        /// ScaleDown(60) on a copy of the current extent. Movement inside that box keeps the view
        /// still, and the return value tells RenderGpsImpact whether a full redraw is needed.
        /// </summary>
        private bool CenterAtWithTolerance(PointShape projectedPoint)
        {
            RectangleShape rs = new RectangleShape(theMap.CurrentExtent.UpperLeftPoint, theMap.CurrentExtent.LowerRightPoint);
            rs.ScaleDown(60);
            if (!rs.Contains(projectedPoint))
            {
                //centrage immédiat
                theMap.CenterAt(projectedPoint);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The shape's Id is set to key so that InternalFeatures.Contains(key) finds this feature
        /// on the next GPS update.
        /// </summary>
        private void CreateGpsFeature(string key, PointShape projectedPoint, string value)
        {
            Dictionary<string, string> columnValues = new Dictionary<string, string>();
            columnValues.Add(Dynamic_Column_Value, value);
            projectedPoint.Id = key;
            Feature f = new Feature(projectedPoint, columnValues);
            m_GpsPositionLayer.Open();
            m_GpsPositionLayer.EditTools.BeginTransaction();
            m_GpsPositionLayer.EditTools.Add(f);
            m_GpsPositionLayer.EditTools.CommitTransaction();
            m_GpsPositionLayer.Close();
        }

        /// <summary>
        /// Takes the stored feature's shape, writes the new coordinates and style value into it,
        /// and commits it through an update; the shape carries the same Id the feature was created
        /// with.
        /// </summary>
        private void MoveGpsFeature(string key, PointShape projectedPoint, string value)
        {
            Feature f = m_GpsPositionLayer.InternalFeatures[key];
            PointShape point = f.GetShape() as PointShape;
            point.X = projectedPoint.X;
            point.Y = projectedPoint.Y;
            f.ColumnValues[Dynamic_Column_Value] = value;
            m_GpsPositionLayer.Open();
            m_GpsPositionLayer.EditTools.BeginTransaction();
            m_GpsPositionLayer.EditTools.Update(point);
            m_GpsPositionLayer.EditTools.CommitTransaction();
            m_GpsPositionLayer.Close();
        }

        /// <summary>
        /// Opens a file as background, chosen by its extension with case ignored, so "MAP.TIF"
        /// counts as ".tif". An .agi file replaces every background layer; the other formats are
        /// added on top of those already open. Errors throw ApplicationException, which
        /// cmOpenBkground_ItemClick shows as a warning, and the wait cursor is released in finally
        /// on every path.
        /// </summary>
        private void OpenBkgdCarto(string fileName)
        {
            Ixtador.Tools.WaitCursor waitCursor = new Ixtador.Tools.WaitCursor();
            try
            {
                string ext = Path.GetExtension(fileName);
                if (ext.Equals(".agi", StringComparison.InvariantCultureIgnoreCase))
                {
                    string errMsg;
                    AgiDocument agiDoc = AgiDocument.Load(fileName, out errMsg);
                    if (agiDoc != null)
                    {
                        // The background project is imported with the last argument false, whereas
                        // DisplayProject imports the open project with true.
                        m_BackgroundOverlay.Layers.Clear();
                        ImporterAGI.Process(agiDoc, m_BackgroundOverlay, m_CurrentProj, false);
                    }
                    else
                    {
                        throw new ApplicationException(errMsg);
                    }
                }
                else if (ext.Equals(".shp", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Ajout de la couche geo
                    ShapeFileFeatureLayer.BuildIndexFile(fileName);

                    ShapeFileFeatureLayer layer = new ShapeFileFeatureLayer(fileName);
                    layer.IsVisible = true;
                    m_BackgroundOverlay.Layers.Add(layer);

                    // Ajout des styles
                    GeoColor fillColor = GeoColor.GetRandomGeoColor(RandomColorType.All);

                    AreaStyle areaStyle = new AreaStyle();
                    areaStyle.FillSolidBrush = new GeoSolidBrush(fillColor);
                    areaStyle.OutlinePen = new GeoPen(GeoColor.SimpleColors.Black, 1);

                    LineStyle lineStyle = new LineStyle();
                    lineStyle.OuterPen = new GeoPen(GeoColor.SimpleColors.Black, 1);

                    PointStyle pointStyle = new PointStyle();
                    pointStyle.PointType = PointType.Symbol;
                    pointStyle.SymbolType = PointSymbolType.Circle;
                    pointStyle.SymbolSolidBrush = new GeoSolidBrush(fillColor);
                    pointStyle.SymbolPen = new GeoPen(GeoColor.SimpleColors.Black, 1);
                    pointStyle.SymbolSize = 10;

                    layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(areaStyle);
                    layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(lineStyle);
                    layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(pointStyle);
                    layer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
                }
                else if (ext.Equals(".dxf", StringComparison.InvariantCultureIgnoreCase) || ext.Equals(".dwg", StringComparison.InvariantCultureIgnoreCase))
                {
                    CadFeatureLayer cadFeatureLayer = new CadFeatureLayer(fileName);
                    cadFeatureLayer.IsVisible = true;
                    // CAD files are drawn with the styles stored in the file itself, so no style
                    // is attached here.
                    cadFeatureLayer.StylingType = CadStylingType.EmbeddedStyling;
                    m_BackgroundOverlay.Layers.Add(cadFeatureLayer);
                }
                else if (ext.Equals(".ecw", StringComparison.InvariantCultureIgnoreCase))
                {
                    EcwRasterLayer ecwRasterLayer = new EcwRasterLayer(fileName);
                    ecwRasterLayer.IsVisible = true;
                    m_BackgroundOverlay.Layers.Add(ecwRasterLayer);
                }
                else if (ext.Equals(".tif", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Raster images open only when a world file with the matching extension sits
                    // beside them: .tfw for .tif and .jpw or .jgw for .jpg.
                    if (!File.Exists(Path.ChangeExtension(fileName, ".tfw")))
                        throw new ApplicationException("Impossible d'ouvrir ce fichier: les fichiers images doivent être accompagnés d'un fichier de calage portant l'extension .jgw ou .tfw");

                    GdiPlusRasterLayer gdiPlusGeoTiffRasterLayer = new GdiPlusRasterLayer(fileName);
                    gdiPlusGeoTiffRasterLayer.IsVisible = true;
                    m_BackgroundOverlay.Layers.Add(gdiPlusGeoTiffRasterLayer);
                }
                else if (ext.Equals(".jpg", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Unlike .tif, a .jpg is accepted with either of two world-file extensions.
                    if (!File.Exists(Path.ChangeExtension(fileName, ".jpw")) && !File.Exists(Path.ChangeExtension(fileName, ".jgw")))
                        throw new ApplicationException("Impossible d'ouvrir ce fichier: les fichiers images doivent être accompagnés d'un fichier de calage portant l'extension .jgw ou .tfw");

                    GdiPlusRasterLayer jpgRasterLayer = new GdiPlusRasterLayer(fileName);
                    jpgRasterLayer.IsVisible = true;
                    m_BackgroundOverlay.Layers.Add(jpgRasterLayer);
                }
                else if (ext.Equals(".jp2", StringComparison.InvariantCultureIgnoreCase))
                {
                    Jpeg2000RasterLayer jp2RasterLayer = new Jpeg2000RasterLayer(fileName);
                    jp2RasterLayer.IsVisible = true;
                    m_BackgroundOverlay.Layers.Add(jp2RasterLayer);
                }
                else
                {
                    throw new ApplicationException("Format de fichier non supporté");
                }

                // Zooms to all overlays, not only the new layer, so the view covers the background
                // together with the project and GPS data.
                ZoomToFullExtent();
                m_BackgroundOverlay.IsVisible = true;
                theMap.Refresh();
            }
            finally
            {
                if (waitCursor != null)
                {
                    waitCursor.Dispose();
                }
            }
        }

        private void CloseBkgdCarto()
        {
            m_BackgroundOverlay.Layers.Clear();
            theMap.Refresh();
        }

        /// <summary>
        /// Redraws the project from scratch: the project overlay is emptied and, unless agiDoc is
        /// null, refilled through ImporterAGI using the current projection.
        /// </summary>
        private void DisplayProject(AgiDocument agiDoc)
        {
            m_ProjectOverlay.Layers.Clear();
            if (agiDoc != null)
            {
                ImporterAGI.Process(agiDoc, m_ProjectOverlay, m_CurrentProj, true);
            }
            theMap.Refresh();
        }

        private void cmFullExtent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ZoomToFullExtent();
            theMap.Refresh();
        }

        /// <summary>
        /// Zooms to everything on the map with a margin from ScaleUp(10). It also replaces the
        /// scale bounds set in the designer (200 to 80000000000000) with 0.1 to 6000000. With
        /// nothing on the map it leaves the view and the bounds unchanged.
        /// </summary>
        private void ZoomToFullExtent()
        {
            var boundingBox = getFullExtent();
            if (boundingBox != null)
            {
                boundingBox.ScaleUp(10);
                this.theMap.MaximumScale = 6000000;
                theMap.MinimumScale = 0.1;
                this.theMap.CurrentExtent = boundingBox;
            }
        }

        /// <summary>
        /// Unions the bounding boxes of all layers in all overlays, GPS layers included. Feature
        /// layers count only when they hold at least one feature; raster layers always count when
        /// they return a box. Each layer is opened for the query and closed afterwards. Returns
        /// null when no layer gives a box.
        /// </summary>
        internal RectangleShape getFullExtent()
        {
            RectangleShape boundingBox = null;
            // Boucle sur les overlays
            foreach (LayerOverlay lo in theMap.Overlays)
            {
                // Boucle sur les layers de l'overlay
                foreach (Layer layer in lo.Layers)
                {
                    layer.Open();
                    FeatureLayer featureLayer = layer as FeatureLayer;
                    if (featureLayer != null)
                    {
                        if (featureLayer.FeatureSource.GetCount() > 0)
                        {
                            RectangleShape bb = layer.GetBoundingBox();
                            if (bb != null)
                            {
                                // The first box found becomes the running result, and
                                // ExpandToInclude grows that same object with each later box.
                                if (boundingBox == null)
                                {
                                    boundingBox = bb;
                                }
                                else
                                {
                                    boundingBox.ExpandToInclude(bb);
                                }
                            }
                        }
                    }
                    RasterLayer rasterLayer = layer as RasterLayer;
                    if (rasterLayer != null)
                    {
                        RectangleShape bb = layer.GetBoundingBox();
                        if (bb != null)
                        {
                            if (boundingBox == null)
                            {
                                boundingBox = bb;
                            }
                            else
                            {
                                boundingBox.ExpandToInclude(bb);
                            }
                        }
                    }
                    layer.Close();
                }
            }
            return boundingBox;
        }

        /// <summary>
        /// Only builds the controls; map, GPS and layout set-up wait for frmMain_Load.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Start-up order: maximise, start the GPS, bind the three GPS panels, create data folders,
        /// load the grid file, then build the map, fill the status bar and restore the docking
        /// layout. A failure in the first part is shown, but the map is still initialised after it.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Initialiser la position,
            base.WindowState = FormWindowState.Maximized;

            try
            {
                // Serial
                if (UserSettings.GpsActive && UserSettings.GpsSerial > 0)
                {
                    // The serial GPS starts only when enabled and a port number above zero is set;
                    // otherwise the GPS views stay bound to an idle control.
                    theGpsControl.Start(UserSettings.GpsSerial, UserSettings.GpsSerialSpeed);
                }

                // All three GPS panels read from this same control.
                theGpsSkyMap.setGpsControl(theGpsControl);
                theGpsSignal.setGpsControl(theGpsControl);
                theGpsInfo.setGpsControl(theGpsControl);

                // Projet
                CreateDataFolder();

                LambertGrid.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Resources\gr3df97a.txt"));
            }
            catch (Exception exGen)
            {
                // Closes the splash screen before the error box so the message is not hidden
                // behind it.
                if (SplashScreenManager.Default != null)
                {
                    SplashScreenManager.CloseForm();
                }
                // Message d'erreur final
                this.ShowException(exGen);
            }

            // INIT scale, centrer
            this.InitCarto();
            UpdateStatusBar();

            // Restore layout
            dockManager1.RestoreLayoutFromRegistry(UserSettings.RegistryPathVersion);

            if (SplashScreenManager.Default != null)
            {
                SplashScreenManager.CloseForm(false, 2000, this);
            }
        }

        /// <summary>
        /// Creates the project and dictionary folders, which has no effect on folders that already
        /// exist, and warns when the dictionary folder holds no .fdi file. Errors are shown and not
        /// rethrown, so callers continue either way.
        /// </summary>
        private void CreateDataFolder()
        {
            try
            {
                // Créer le dossier de données
                System.IO.Directory.CreateDirectory(UserSettings.ProjectPath);
                System.IO.Directory.CreateDirectory(UserSettings.DiccoPath);

                // Vérifier qu'il y au moins un FDI dans le dossier data
                if (Directory.GetFiles(UserSettings.DiccoPath, "*.fdi").Length == 0)
                {
                    ShowError(string.Format("Attention, il n'y a aucun formulaire de saisie terrain dans le dossier '{0}'", UserSettings.DiccoPath));
                }
            }
            catch (Exception exGen)
            {
                // Message d'erreur final
                this.ShowException(exGen);
            }
        }

        /// <summary>
        /// Runs on every GPS update: first the status bar text, then the map marker.
        /// </summary>
        private void theGpsControl_OnChange(GpsControl sender)
        {
            UpdateStatusBar();
            UpdateGpsImpact();
        }

        /// <summary>
        /// Shows the fix in the status bar. The count is pluralised, e.g. 1 gives "1 satellite" and
        /// 7 gives "7 satellites", and " dif" is appended when dgps exceeds 1. A dgps value outside
        /// the listed modes leaves the mode caption as it was.
        /// </summary>
        private void UpdateStatusBar()
        {
            if (theGpsControl.Valid)
            {
                sbNbSat.Caption = string.Format("{0} satellite{1}", theGpsControl.NbSatUsed, (theGpsControl.NbSatUsed > 1 ? "s" : ""));
                if (theGpsControl.dgps > 1)
                {
                    sbNbSat.Caption += " dif";
                }
                sbPDop.Caption = "pdop : " + (theGpsControl.pDop);
                switch (theGpsControl.dgps)
                {
                    case (int)DiffentialMode.None:
                        sbDGPS.Caption = "Pas de GPS";
                        break;
                    case (int)DiffentialMode.Autonome:
                        sbDGPS.Caption = "GPS";
                        break;
                    case (int)DiffentialMode.Dgnss:
                        sbDGPS.Caption = "DGPS";
                        break;
                    case (int)DiffentialMode.RtkFlottant:
                        sbDGPS.Caption = "Rtk Flottant";
                        break;
                    case (int)DiffentialMode.RtkFixe:
                        sbDGPS.Caption = "Rtk Fixe";
                        break;
                }
            }
            else
            {
                sbNbSat.Caption = "- satellite";
                sbPDop.Caption = "pdop : -";
                sbDGPS.Caption = "Pas de GPS";
            }
        }

        /// <summary>
        /// After the options are confirmed: folders are checked, settings saved, the projection
        /// reloaded, data redrawn, and the GPS restarted with the new port and speed. Cancel
        /// changes nothing.
        /// </summary>
        private void cmOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (dlgOptions dlg = new dlgOptions())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    CreateDataFolder();
                    UserSettings.Save();
                    InitProjection();
                    // The project and an .agi background are shown again in the new projection.
                    DisplayProject(m_Agi);
                    // Only in-memory background layers get the new projection; shapefile, CAD and
                    // raster layers are left as they were opened.
                    foreach (Layer layer in m_BackgroundOverlay.Layers)
                        if (layer is InMemoryFeatureLayer)
                            ((InMemoryFeatureLayer)layer).FeatureSource.Projection = m_CurrentProj;

                    // Restart gps
                    theGpsControl.Stop();
                    HideGpsImpact();

                    try
                    {
                        if (UserSettings.GpsActive && UserSettings.GpsSerial > 0)
                        {
                            theGpsControl.Start(UserSettings.GpsSerial, UserSettings.GpsSerialSpeed);
                        }
                    }
                    catch (Exception exp)
                    {
                        ShowException(exp);
                    }
                }
            }
        }

        /// <summary>
        /// Shows ex.Message plus the inner exception's message on a new line when there is one.
        /// Wait cursors are turned off first so the box appears with a normal cursor, and the
        /// standard MessageBox is used if the styled one throws.
        /// </summary>
        private void ShowException(Exception ex)
        {
            string s = ex.Message;
            if (ex.InnerException != null && ex.InnerException.Message != null)
            {
                s += Environment.NewLine + ex.InnerException.Message;
            }
            this.UseWaitCursor = false;
            Application.UseWaitCursor = false;
            try
            {
                XtraMessageBox.Show(this, s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
                MessageBox.Show(s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows an error box without an owner window.
        /// </summary>
        private void ShowError(string message)
        {
            XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Saves the panel layout so frmMain_Load can restore it at the next start.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Backup layout
            dockManager1.SaveLayoutToRegistry(UserSettings.RegistryPathVersion);
        }

        /// <summary>
        /// Project creation is allowed only when the serial number check passes; otherwise the
        /// registration prompt is shown.
        /// </summary>
        private void cmCreateProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (UserSettings.SerialNumberOK())
            {
                using (dlgCreateProject dlg = new dlgCreateProject())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        CreateProject(dlg.ProjectName, dlg.Description, dlg.DicoPath);
                    }
                }
            }
            else
                WarningSerial();
        }

        /// <summary>
        /// Closes without saving here; recorded features are saved when each recording stops.
        /// </summary>
        private void cmCloseProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CloseProject();
        }

        private void cmAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (dlgAbout dlg = new dlgAbout())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// The first filter entry lists every extension OpenBkgdCarto handles, and the others
        /// restrict to one format. Any error from opening is shown as a warning and the background
        /// stays as it was before the failing step.
        /// </summary>
        private void cmOpenBkground_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Fichier GIS|*.agi;*.shp;*.ecw;*.tif;*.jp2;*.jpg;*.dxf;*.dwg";
                    dlg.Filter += "|Fichier AGI (*.agi)|*.agi";
                    dlg.Filter += "|Fichier Shape (*.shp)|*.shp";
                    dlg.Filter += "|Fichier Autocad (*.dxf *.dwg)|*.dxf;*.dwg";
                    dlg.Filter += "|Fichier ECW (*.ecw)|*.ecw";
                    dlg.Filter += "|Fichier GeoTiff (*.tif)|*.tif";
                    dlg.Filter += "|Fichier GeoJpg (*.jpg)|*.jpg";
                    dlg.Filter += "|Fichier Jpeg2000 (*.jp2)|*.jp2";
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        OpenBkgdCarto(dlg.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cmCloseBkground_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CloseBkgdCarto();
        }

        /// <summary>
        /// Centres the sky map in its dock panel on each resize; with a panel 248 pixels wide and
        /// the 230-pixel map from the designer, Left becomes (248 - 230) / 2 = 9.
        /// </summary>
        private void dpSky_ClientSizeChanged(object sender, EventArgs e)
        {
            theGpsSkyMap.Left = (dpSky.Width - theGpsSkyMap.Width) / 2;
            theGpsSkyMap.Top = (dpSky.Height - theGpsSkyMap.Height) / 2;
        }

        /// <summary>
        /// Same serial number gate as project creation; the file dialog opens in the project
        /// folder, and load errors are shown as warnings.
        /// </summary>
        private void cmOpenProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (UserSettings.SerialNumberOK())
            {
                try
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.Filter = "Fichier AGI (*.agi)|*.agi";
                        dlg.InitialDirectory = UserSettings.ProjectPath;
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            OpenProject(dlg.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
                WarningSerial();
        }

        /// <summary>
        /// Passes the project file path to Process.Start, so the system opens it with whatever
        /// program is associated with .agi files.
        /// </summary>
        private void cmOpenAE_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_Agi != null)
            {
                Process.Start(m_Agi.fileName);
            }
        }

        /// <summary>
        /// Shows the serial registration dialog modally and disposes it afterwards.
        /// </summary>
        static void Register()
        {
            using (ObsaNex.Windows.dlgSerial frm = new dlgSerial())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Public and static so other windows can raise the same alert; confirming it leads on to
        /// the registration dialog.
        /// </summary>
        public static void WarningSerial()
        {
            if (new dlgSerialAlert().ShowDialog() == DialogResult.OK)
            {
                Register();
            }
        }

        /// <summary>
        /// Ends the application; frmMain_FormClosing still runs as the form closes, so the layout
        /// is saved.
        /// </summary>
        private void cmExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Application.Exit();
        }
    }
}
