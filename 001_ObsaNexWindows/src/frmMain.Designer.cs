namespace ObsaNex.Windows
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.cmExit = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            this.cmOptions = new DevExpress.XtraBars.BarButtonItem();
            this.sbNbSat = new DevExpress.XtraBars.BarStaticItem();
            this.sbPDop = new DevExpress.XtraBars.BarStaticItem();
            this.sbDGPS = new DevExpress.XtraBars.BarStaticItem();
            this.cmPan = new DevExpress.XtraBars.BarButtonItem();
            this.cmZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.cmZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.cmCreateProject = new DevExpress.XtraBars.BarButtonItem();
            this.cmAbout = new DevExpress.XtraBars.BarButtonItem();
            this.cmOpenBkground = new DevExpress.XtraBars.BarButtonItem();
            this.cmCreateFeature = new DevExpress.XtraBars.BarButtonItem();
            this.cmCloseProject = new DevExpress.XtraBars.BarButtonItem();
            this.cmFullExtent = new DevExpress.XtraBars.BarButtonItem();
            this.sbProjection = new DevExpress.XtraBars.BarStaticItem();
            this.cmCloseBkground = new DevExpress.XtraBars.BarButtonItem();
            this.cmOpenProject = new DevExpress.XtraBars.BarButtonItem();
            this.cmOpenAE = new DevExpress.XtraBars.BarButtonItem();
            this.cmGPSCenter = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection32 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgProject = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.theGpsControl = new Ixtador.Tools.GpsControl();
            this.theMap = new ThinkGeo.MapSuite.DesktopEdition.WinformsMap();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpSky = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.theGpsSkyMap = new GpsSkyMap();
            this.dpSignal = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.theGpsSignal = new GpsSignal();
            this.dpInfo = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.theGpsInfo = new GpsInfo();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu3 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dpSky.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.dpSignal.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.dpInfo.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl1.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl1.ApplicationIcon")));
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.imageCollection16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.cmOptions,
            this.sbNbSat,
            this.sbPDop,
            this.sbDGPS,
            this.cmPan,
            this.cmZoomIn,
            this.cmZoomOut,
            this.cmCreateProject,
            this.cmAbout,
            this.cmOpenBkground,
            this.cmCreateFeature,
            this.cmCloseProject,
            this.cmFullExtent,
            this.sbProjection,
            this.cmCloseBkground,
            this.cmOpenProject,
            this.cmOpenAE,
            this.cmGPSCenter,
            this.cmExit});
            this.ribbonControl1.LargeImages = this.imageCollection32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 23;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageHeaderItemLinks.Add(this.cmAbout);
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.Size = new System.Drawing.Size(974, 144);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.cmExit);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl1;
            // 
            // cmExit
            // 
            this.cmExit.Caption = "Quitter";
            this.cmExit.Description = "Quitte ObsaNex Windows";
            this.cmExit.Hint = "Quitte ObsaNex Windows";
            this.cmExit.Id = 22;
            this.cmExit.LargeImageIndex = 1;
            this.cmExit.Name = "cmExit";
            this.cmExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmExit_ItemClick);
            // 
            // imageCollection16
            // 
            this.imageCollection16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16.ImageStream")));
            this.imageCollection16.Images.SetKeyName(127, "edit.png");
            this.imageCollection16.Images.SetKeyName(128, "document_plain_new.png");
            this.imageCollection16.Images.SetKeyName(129, "documents_gear.png");
            this.imageCollection16.Images.SetKeyName(130, "delete2.png");
            this.imageCollection16.Images.SetKeyName(131, "compass.png");
            this.imageCollection16.Images.SetKeyName(132, "bullet_ball_glass_blue.png");
            this.imageCollection16.Images.SetKeyName(133, "selection_find.png");
            this.imageCollection16.Images.SetKeyName(134, "bullet_ball_glass_red.png");
            this.imageCollection16.Images.SetKeyName(135, "Geo6000Edit_V2.png");
            this.imageCollection16.Images.SetKeyName(136, "Geo6000Next_V2.png");
            this.imageCollection16.Images.SetKeyName(137, "Geo6000Previous_V2.png");
            this.imageCollection16.Images.SetKeyName(138, "Geo6000Refresh_V2.png");
            this.imageCollection16.Images.SetKeyName(139, "Geo6000Replace_V2.png");
            this.imageCollection16.Images.SetKeyName(140, "AE16.png");
            this.imageCollection16.Images.SetKeyName(141, "A16.png");
            // 
            // cmOptions
            // 
            this.cmOptions.Caption = "Configuration";
            this.cmOptions.Id = 1;
            this.cmOptions.LargeImageIndex = 53;
            this.cmOptions.Name = "cmOptions";
            this.cmOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmOptions_ItemClick);
            // 
            // sbNbSat
            // 
            this.sbNbSat.Caption = "Nb Sat: -";
            this.sbNbSat.Id = 2;
            this.sbNbSat.Name = "sbNbSat";
            this.sbNbSat.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // sbPDop
            // 
            this.sbPDop.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.sbPDop.Caption = "pdop: -";
            this.sbPDop.Id = 3;
            this.sbPDop.Name = "sbPDop";
            this.sbPDop.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // sbDGPS
            // 
            this.sbDGPS.Caption = "DGPS";
            this.sbDGPS.Id = 4;
            this.sbDGPS.Name = "sbDGPS";
            this.sbDGPS.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cmPan
            // 
            this.cmPan.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cmPan.Caption = "Déplacer";
            this.cmPan.Down = true;
            this.cmPan.Id = 5;
            this.cmPan.LargeImageIndex = 10;
            this.cmPan.Name = "cmPan";
            this.cmPan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmPan_ItemClick);
            // 
            // cmZoomIn
            // 
            this.cmZoomIn.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cmZoomIn.Caption = "Zoom avant";
            this.cmZoomIn.Id = 6;
            this.cmZoomIn.ImageIndex = 29;
            this.cmZoomIn.LargeImageIndex = 22;
            this.cmZoomIn.Name = "cmZoomIn";
            this.cmZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmZoomIn_ItemClick);
            // 
            // cmZoomOut
            // 
            this.cmZoomOut.Caption = "Zoom arrière";
            this.cmZoomOut.Id = 7;
            this.cmZoomOut.ImageIndex = 30;
            this.cmZoomOut.LargeImageIndex = 23;
            this.cmZoomOut.Name = "cmZoomOut";
            this.cmZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmZoomOut_ItemClick);
            // 
            // cmCreateProject
            // 
            this.cmCreateProject.Caption = "Créer un projet";
            this.cmCreateProject.Id = 8;
            this.cmCreateProject.LargeImageIndex = 50;
            this.cmCreateProject.Name = "cmCreateProject";
            this.cmCreateProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmCreateProject_ItemClick);
            // 
            // cmAbout
            // 
            this.cmAbout.Caption = "A propos";
            this.cmAbout.Id = 9;
            this.cmAbout.ImageIndex = 25;
            this.cmAbout.Name = "cmAbout";
            this.cmAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmAbout_ItemClick);
            // 
            // cmOpenBkground
            // 
            this.cmOpenBkground.Caption = "Ouvrir fond de carte";
            this.cmOpenBkground.Id = 10;
            this.cmOpenBkground.LargeImageIndex = 51;
            this.cmOpenBkground.Name = "cmOpenBkground";
            this.cmOpenBkground.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmOpenBkground_ItemClick);
            // 
            // cmCreateFeature
            // 
            this.cmCreateFeature.Caption = "Créer un objet";
            this.cmCreateFeature.Id = 12;
            this.cmCreateFeature.LargeImageIndex = 49;
            this.cmCreateFeature.Name = "cmCreateFeature";
            this.cmCreateFeature.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmCreateFeature_ItemClick);
            // 
            // cmCloseProject
            // 
            this.cmCloseProject.Caption = "Fermer le projet";
            this.cmCloseProject.Id = 13;
            this.cmCloseProject.ImageIndex = 12;
            this.cmCloseProject.Name = "cmCloseProject";
            this.cmCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmCloseProject_ItemClick);
            // 
            // cmFullExtent
            // 
            this.cmFullExtent.Caption = "Zoom complet";
            this.cmFullExtent.Id = 14;
            this.cmFullExtent.LargeImageIndex = 55;
            this.cmFullExtent.Name = "cmFullExtent";
            this.cmFullExtent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmFullExtent_ItemClick);
            // 
            // sbProjection
            // 
            this.sbProjection.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.sbProjection.Caption = "Projection: ----";
            this.sbProjection.Id = 15;
            this.sbProjection.ImageIndex = 55;
            this.sbProjection.Name = "sbProjection";
            this.sbProjection.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cmCloseBkground
            // 
            this.cmCloseBkground.Caption = "Fermer fond de carte";
            this.cmCloseBkground.Id = 16;
            this.cmCloseBkground.LargeImageIndex = 56;
            this.cmCloseBkground.Name = "cmCloseBkground";
            this.cmCloseBkground.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmCloseBkground_ItemClick);
            // 
            // cmOpenProject
            // 
            this.cmOpenProject.Caption = "Ouvrir un projet";
            this.cmOpenProject.Id = 17;
            this.cmOpenProject.LargeImageIndex = 52;
            this.cmOpenProject.Name = "cmOpenProject";
            this.cmOpenProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmOpenProject_ItemClick);
            // 
            // cmOpenAE
            // 
            this.cmOpenAE.Caption = "Ouvrir dans ObsaNex-Expert";
            this.cmOpenAE.Description = "Ouvrir dans ObsaNex-Expert";
            this.cmOpenAE.Hint = "Ouvrir dans ObsaNex-Expert";
            this.cmOpenAE.Id = 18;
            this.cmOpenAE.ImageIndex = 141;
            this.cmOpenAE.Name = "cmOpenAE";
            this.cmOpenAE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmOpenAE_ItemClick);
            // 
            // cmGPSCenter
            // 
            this.cmGPSCenter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cmGPSCenter.Caption = "Centrage GPS auto";
            this.cmGPSCenter.Down = true;
            this.cmGPSCenter.Id = 21;
            this.cmGPSCenter.LargeImageIndex = 54;
            this.cmGPSCenter.Name = "cmGPSCenter";
            // 
            // imageCollection32
            // 
            this.imageCollection32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection32.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection32.ImageStream")));
            this.imageCollection32.Images.SetKeyName(35, "camera32.png");
            this.imageCollection32.Images.SetKeyName(36, "edit32.png");
            this.imageCollection32.Images.SetKeyName(37, "document_plain_new.png");
            this.imageCollection32.Images.SetKeyName(38, "pointeur_photo.png");
            this.imageCollection32.Images.SetKeyName(39, "pointeur_photo.png");
            this.imageCollection32.Images.SetKeyName(40, "compass.png");
            this.imageCollection32.Images.SetKeyName(41, "star_green.png");
            this.imageCollection32.Images.SetKeyName(42, "signal_flag_checkered.png");
            this.imageCollection32.Images.SetKeyName(43, "Geo600Replace.png");
            this.imageCollection32.Images.SetKeyName(44, "Geo6000Edit.png");
            this.imageCollection32.Images.SetKeyName(45, "Geo6000Next.png");
            this.imageCollection32.Images.SetKeyName(46, "Geo6000Previous.png");
            this.imageCollection32.Images.SetKeyName(47, "Geo6000Refresh.png");
            this.imageCollection32.Images.SetKeyName(48, "CloseBackGround32.png");
            this.imageCollection32.Images.SetKeyName(49, "CreateObject32.png");
            this.imageCollection32.Images.SetKeyName(50, "CreateProject32.png");
            this.imageCollection32.Images.SetKeyName(51, "OpenBackGround32.png");
            this.imageCollection32.Images.SetKeyName(52, "Openproject32.png");
            this.imageCollection32.Images.SetKeyName(53, "Option32.png");
            this.imageCollection32.Images.SetKeyName(54, "SatCentrage32.png");
            this.imageCollection32.Images.SetKeyName(55, "zoom_extents.png");
            this.imageCollection32.Images.SetKeyName(56, "CloseBackGround32.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.rpgProject,
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ObsaNex";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.cmOpenBkground);
            this.ribbonPageGroup2.ItemLinks.Add(this.cmCloseBkground);
            this.ribbonPageGroup2.ItemLinks.Add(this.cmPan, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.cmZoomIn);
            this.ribbonPageGroup2.ItemLinks.Add(this.cmZoomOut);
            this.ribbonPageGroup2.ItemLinks.Add(this.cmFullExtent);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Carte";
            // 
            // rpgProject
            // 
            this.rpgProject.ItemLinks.Add(this.cmCreateFeature);
            this.rpgProject.ItemLinks.Add(this.cmCreateProject, true);
            this.rpgProject.ItemLinks.Add(this.cmOpenProject);
            this.rpgProject.ItemLinks.Add(this.cmCloseProject);
            this.rpgProject.ItemLinks.Add(this.cmOpenAE);
            this.rpgProject.Name = "rpgProject";
            this.rpgProject.ShowCaptionButton = false;
            this.rpgProject.Text = "Projet";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.cmGPSCenter);
            this.ribbonPageGroup1.ItemLinks.Add(this.cmOptions);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Options";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.sbNbSat);
            this.ribbonStatusBar1.ItemLinks.Add(this.sbPDop, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.sbDGPS, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.sbProjection);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 507);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(974, 31);
            // 
            // theGpsControl
            // 
            this.theGpsControl.OnChange += new Ixtador.Tools.GpsControl.GpsChangedHandler(this.theGpsControl_OnChange);
            // 
            // theMap
            // 
            this.theMap.BackColor = System.Drawing.Color.White;
            this.theMap.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
            this.theMap.CurrentScale = 590591790D;
            this.theMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theMap.DrawingQuality = ThinkGeo.MapSuite.Core.DrawingQuality.Default;
            this.theMap.Location = new System.Drawing.Point(0, 144);
            this.theMap.MapFocusMode = ThinkGeo.MapSuite.DesktopEdition.MapFocusMode.Default;
            this.theMap.MapResizeMode = ThinkGeo.MapSuite.Core.MapResizeMode.PreserveScale;
            this.theMap.MapUnit = ThinkGeo.MapSuite.Core.GeographyUnit.DecimalDegree;
            this.theMap.MaximumScale = 80000000000000D;
            this.theMap.MinimumScale = 200D;
            this.theMap.Name = "theMap";
            this.theMap.Size = new System.Drawing.Size(726, 363);
            this.theMap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.theMap.TabIndex = 56;
            this.theMap.Text = "winformsMap1";
            this.theMap.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.theMap.ThreadingMode = ThinkGeo.MapSuite.DesktopEdition.MapThreadingMode.Default;
            this.theMap.ZoomLevelSnapping = ThinkGeo.MapSuite.DesktopEdition.ZoomLevelSnappingMode.Default;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dockManager1
            // 
            this.dockManager1.DockingOptions.ShowCloseButton = false;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // panelContainer1
            // 
            this.panelContainer1.Controls.Add(this.dpSky);
            this.panelContainer1.Controls.Add(this.dpSignal);
            this.panelContainer1.Controls.Add(this.dpInfo);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelContainer1.ID = new System.Guid("ffbb76bf-6f6a-4550-9881-e9141a46c7d0");
            this.panelContainer1.Location = new System.Drawing.Point(726, 144);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(248, 200);
            this.panelContainer1.Size = new System.Drawing.Size(248, 363);
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dpSky
            // 
            this.dpSky.Appearance.BackColor = System.Drawing.Color.White;
            this.dpSky.Appearance.Options.UseBackColor = true;
            this.dpSky.Controls.Add(this.dockPanel3_Container);
            this.dpSky.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dpSky.ID = new System.Guid("ad1af7a3-177d-4228-8bb0-7c0513a54173");
            this.dpSky.Location = new System.Drawing.Point(0, 0);
            this.dpSky.Name = "dpSky";
            this.dpSky.OriginalSize = new System.Drawing.Size(248, 123);
            this.dpSky.Size = new System.Drawing.Size(248, 121);
            this.dpSky.Text = "Ciel";
            this.dpSky.ClientSizeChanged += new System.EventHandler(this.dpSky_ClientSizeChanged);
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.theGpsSkyMap);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(240, 94);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // theGpsSkyMap
            // 
            this.theGpsSkyMap.BackColor = System.Drawing.Color.White;
            this.theGpsSkyMap.Location = new System.Drawing.Point(0, 0);
            this.theGpsSkyMap.Name = "theGpsSkyMap";
            this.theGpsSkyMap.Size = new System.Drawing.Size(230, 230);
            this.theGpsSkyMap.TabIndex = 0;
            // 
            // dpSignal
            // 
            this.dpSignal.Controls.Add(this.dockPanel2_Container);
            this.dpSignal.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dpSignal.ID = new System.Guid("c45d78f3-9cfe-4a0c-897b-655ae719562d");
            this.dpSignal.Location = new System.Drawing.Point(0, 121);
            this.dpSignal.Name = "dpSignal";
            this.dpSignal.OriginalSize = new System.Drawing.Size(248, 123);
            this.dpSignal.Size = new System.Drawing.Size(248, 121);
            this.dpSignal.Text = "Signal";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.theGpsSignal);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(240, 94);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // theGpsSignal
            // 
            this.theGpsSignal.Dock = System.Windows.Forms.DockStyle.Top;
            this.theGpsSignal.Location = new System.Drawing.Point(0, 0);
            this.theGpsSignal.Name = "theGpsSignal";
            this.theGpsSignal.Size = new System.Drawing.Size(240, 336);
            this.theGpsSignal.TabIndex = 0;
            // 
            // dpInfo
            // 
            this.dpInfo.Controls.Add(this.dockPanel1_Container);
            this.dpInfo.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dpInfo.ID = new System.Guid("848f163e-c450-4c99-ba95-ce251ad95477");
            this.dpInfo.Location = new System.Drawing.Point(0, 242);
            this.dpInfo.Name = "dpInfo";
            this.dpInfo.OriginalSize = new System.Drawing.Size(248, 122);
            this.dpInfo.Size = new System.Drawing.Size(248, 121);
            this.dpInfo.Text = "Info";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.theGpsInfo);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(240, 94);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // theGpsInfo
            // 
            this.theGpsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.theGpsInfo.Location = new System.Drawing.Point(0, 0);
            this.theGpsInfo.Name = "theGpsInfo";
            this.theGpsInfo.Size = new System.Drawing.Size(240, 256);
            this.theGpsInfo.TabIndex = 0;
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl1;
            // 
            // popupMenu2
            // 
            this.popupMenu2.Name = "popupMenu2";
            this.popupMenu2.Ribbon = this.ribbonControl1;
            // 
            // popupMenu3
            // 
            this.popupMenu3.Name = "popupMenu3";
            this.popupMenu3.Ribbon = this.ribbonControl1;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 538);
            this.Controls.Add(this.theMap);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "ObsaNex for Windows";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dpSky.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.dpSignal.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.dpInfo.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem cmOptions;
        private DevExpress.Utils.ImageCollection imageCollection16;
        private DevExpress.Utils.ImageCollection imageCollection32;
        private Ixtador.Tools.GpsControl theGpsControl;
        private DevExpress.XtraBars.BarStaticItem sbNbSat;
        private DevExpress.XtraBars.BarStaticItem sbPDop;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem sbDGPS;
        private ThinkGeo.MapSuite.DesktopEdition.WinformsMap theMap;
        private DevExpress.XtraBars.BarButtonItem cmPan;
        private DevExpress.XtraBars.BarButtonItem cmZoomIn;
        private DevExpress.XtraBars.BarButtonItem cmZoomOut;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem cmCreateProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProject;
        private DevExpress.XtraBars.BarButtonItem cmAbout;
        private DevExpress.XtraBars.BarButtonItem cmOpenBkground;
        private DevExpress.XtraBars.BarButtonItem cmCreateFeature;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dpSky;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private GpsSkyMap theGpsSkyMap;
        private DevExpress.XtraBars.Docking.DockPanel dpSignal;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private GpsSignal theGpsSignal;
        private DevExpress.XtraBars.Docking.DockPanel dpInfo;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private GpsInfo theGpsInfo;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.BarButtonItem cmCloseProject;
        private DevExpress.XtraBars.BarButtonItem cmFullExtent;
        private DevExpress.XtraBars.BarStaticItem sbProjection;
        private DevExpress.XtraBars.BarButtonItem cmCloseBkground;
        private DevExpress.XtraBars.BarButtonItem cmOpenProject;
        private DevExpress.XtraBars.BarButtonItem cmOpenAE;
        private DevExpress.XtraBars.BarButtonItem cmGPSCenter;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem cmExit;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraBars.PopupMenu popupMenu3;
    }
}
