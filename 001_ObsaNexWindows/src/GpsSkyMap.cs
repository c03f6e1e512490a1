/*
 * Draws a 230x230 sky map with up to twelve satellite icons placed by azimuth and elevation over a
 * background image. Once setGpsControl attaches a GpsControl, each OnChange event walks slots 1 to
 * 12 and fetches that slot's icon and label through getStatControl. Used slots are positioned
 * through GetSkyPos and labelled with the satellite id; other slots are hidden. Load hides every
 * pair until the first update, and Dispose detaches the handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ixtador.Tools;
namespace ObsaNex.Windows
{
    /// <summary>
    /// Description résumée de SkyMapDlg.
    /// </summary>
    public class GpsSkyMap : System.Windows.Forms.UserControl
    {
        #region proprietes

        /// <summary>
        /// Container owned by the control; the menu is created inside it and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        #region variables

        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// GPS source set by setGpsControl; it stays null until then, which is why Dispose checks
        /// it before detaching.
        /// </summary>
        private GpsControl theGps;

        #endregion
        #region dll standard

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public GpsSkyMap()
        {
            InitializeComponent();

        }
        /// <summary>
        /// lier le module GS à un contrôle GPS
        /// </summary>
        /// <param name="gpsControl"></param>
        public void setGpsControl(GpsControl gpsControl)
        {
            theGps = gpsControl;
            // Each call adds another handler. Dispose detaches only from the control held at that
            // moment, so a control replaced by a later call stays subscribed.
            theGps.OnChange += new GpsControl.GpsChangedHandler(theGpsControl_OnChange);
        }

        /// <summary>
        /// Slot i (1 to 12) reads Constellations[i - 1], so a valid GPS must expose at least twelve
        /// entries. Unused slots, and every slot when the fix is not valid, are hidden, so icons
        /// from an earlier update never linger.
        /// </summary>
        private void theGpsControl_OnChange(GpsControl sender)
        {
            if (sender.Valid)
            {
                for (int i = 1; i < 13; i++)
                {
                    PictureBox SatPict;
                    Label SatlPower;
                    getStatControl(i, out SatPict, out SatlPower);
                    if (theGps.Constellations[i - 1].m_isUsed)
                    {
                        int X, Y;
                        GetSkyPos(theGps.Constellations[i - 1].m_azimuth,
                           theGps.Constellations[i - 1].m_elevation,
                           out X,
                           out Y);
                        SatPict.Left = X;
                        SatPict.Top = Y;
                        // The label shows the satellite id with no decimals.
                        SatlPower.Text = theGps.Constellations[i - 1].m_idSat.ToString("N0");
                        SatlPower.Left = X;
                        // Icons are 13 pixels tall, so the label sits directly under its icon,
                        // left-aligned with it.
                        SatlPower.Top = Y + 13;
                        SatPict.Visible = true;
                        SatlPower.Visible = true;
                    }
                    else
                    {
                        SatPict.Visible = false;
                        SatlPower.Visible = false;
                    }
                }
            }
            else
            {
                for (int i = 1; i < 13; i++)
                {
                    PictureBox SatPict;
                    Label SatlPower;
                    getStatControl(i, out SatPict, out SatlPower);
                    SatPict.Visible = false;
                    SatlPower.Visible = false;
                }
            }
            return;
        }
        /// <summary>
        /// Every icon and label starts hidden until the first valid update shows them.
        /// </summary>
        private void SkyMapDlg_Load(object sender, System.EventArgs e)
        {
            for (int i = 1; i < 13; i++)
            {
                PictureBox SatPict;
                Label SatlPower;
                getStatControl(i, out SatPict, out SatlPower);
                SatPict.Visible = false;
                SatlPower.Visible = false;
                SatlPower.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// scanner touts les controles utilisateurs
        /// </summary>
        /// <param name="id"></param>
        /// <param name="SatPict"></param>
        /// <param name="SatlPower"></param>
        private void getStatControl(int id, out PictureBox SatPict, out Label SatlPower)
        {
            // Any id outside 1 to 12 leaves both outputs null, so callers must stay in that range.
            SatPict = null;
            SatlPower = null;
            switch (id)
            {
                case 1:
                    SatPict = pSat1; SatlPower = lSat_1; break;
                case 2:
                    SatPict = pSat2; SatlPower = lSat_2; break;
                case 3:
                    SatPict = pSat3; SatlPower = lSat_3; break;
                case 4:
                    SatPict = pSat4; SatlPower = lSat_4; break;
                case 5:
                    SatPict = pSat5; SatlPower = lSat_5; break;
                case 6:
                    SatPict = pSat6; SatlPower = lSat_6; break;
                case 7:
                    SatPict = pSat7; SatlPower = lSat_7; break;
                case 8:
                    SatPict = pSat8; SatlPower = lSat_8; break;
                case 9:
                    SatPict = pSat9; SatlPower = lSat_9; break;
                case 10:
                    SatPict = pSat10; SatlPower = lSat_10; break;
                case 11:
                    SatPict = pSat11; SatlPower = lSat_11; break;
                case 12:
                    SatPict = pSat12; SatlPower = lSat_12; break;
            }
        }

        /// <summary>
        /// calculer la position d'un satellit en fonction de son azimut/elevation
        /// </summary>
        /// <param name="azimuth"></param>
        /// <param name="elevation"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        private void GetSkyPos(double azimuth, double elevation, out int posX, out int posY)
        {
            // Polar plot centred at (111,111). Elevation 90 gives radius 0, at the centre, and
            // elevation 0 gives radius 111, at the edge. Azimuth 0 points up and grows clockwise,
            // because X adds the sine and Y subtracts the cosine. For example, azimuth 90 and
            // elevation 45 give rayon 45*111/90 = 55 after integer division, so (166, 111).
            int cx = 111; int cy = 111;
            int rayon = (90 - (int)elevation) * (111) / 90;
            double azimut = Math.PI * (azimuth) / 180;
            posX = cx + (int)(rayon * Math.Sin(azimut));
            posY = cy - (int)(rayon * Math.Cos(azimut));
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (theGps != null)
                {
                    // A new delegate for the same method and instance compares equal, so this
                    // removes one handler added by setGpsControl.
                    theGps.OnChange -= new GpsControl.GpsChangedHandler(theGpsControl_OnChange);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Background filling the control. It is added to Controls last, so it sits below every
        /// icon and label.
        /// </summary>
        private System.Windows.Forms.PictureBox pbMire;
        /// <summary>
        /// Labels paired with icons by getStatControl; their text is replaced by the satellite id
        /// whenever their slot is used.
        /// </summary>
        private System.Windows.Forms.Label lSat_12;
        private System.Windows.Forms.Label lSat_11;
        private System.Windows.Forms.Label lSat_10;
        private System.Windows.Forms.Label lSat_9;
        private System.Windows.Forms.Label lSat_8;
        private System.Windows.Forms.Label lSat_7;
        private System.Windows.Forms.Label lSat_6;
        private System.Windows.Forms.Label lSat_5;
        private System.Windows.Forms.Label lSat_4;
        private System.Windows.Forms.Label lSat_3;
        private System.Windows.Forms.Label lSat_2;
        private System.Windows.Forms.Label lSat_1;
        /// <summary>
        /// 15x13 icons; their designer locations are replaced by GetSkyPos results whenever their
        /// slot is used.
        /// </summary>
        private System.Windows.Forms.PictureBox pSat1;
        private System.Windows.Forms.PictureBox pSat2;
        private System.Windows.Forms.PictureBox pSat3;
        private System.Windows.Forms.PictureBox pSat4;
        private System.Windows.Forms.PictureBox pSat5;
        private System.Windows.Forms.PictureBox pSat6;
        private System.Windows.Forms.PictureBox pSat7;
        private System.Windows.Forms.PictureBox pSat8;
        private System.Windows.Forms.PictureBox pSat9;
        private System.Windows.Forms.PictureBox pSat10;
        private System.Windows.Forms.PictureBox pSat11;
        private System.Windows.Forms.PictureBox pSat12;

        /// <summary>
        /// Méthode required pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode à l'aide de l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsSkyMap));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.pbMire = new System.Windows.Forms.PictureBox();
            this.lSat_12 = new System.Windows.Forms.Label();
            this.lSat_11 = new System.Windows.Forms.Label();
            this.lSat_10 = new System.Windows.Forms.Label();
            this.lSat_9 = new System.Windows.Forms.Label();
            this.lSat_8 = new System.Windows.Forms.Label();
            this.lSat_7 = new System.Windows.Forms.Label();
            this.lSat_6 = new System.Windows.Forms.Label();
            this.lSat_5 = new System.Windows.Forms.Label();
            this.lSat_4 = new System.Windows.Forms.Label();
            this.lSat_3 = new System.Windows.Forms.Label();
            this.lSat_2 = new System.Windows.Forms.Label();
            this.lSat_1 = new System.Windows.Forms.Label();
            this.pSat1 = new System.Windows.Forms.PictureBox();
            this.pSat2 = new System.Windows.Forms.PictureBox();
            this.pSat3 = new System.Windows.Forms.PictureBox();
            this.pSat4 = new System.Windows.Forms.PictureBox();
            this.pSat5 = new System.Windows.Forms.PictureBox();
            this.pSat6 = new System.Windows.Forms.PictureBox();
            this.pSat7 = new System.Windows.Forms.PictureBox();
            this.pSat8 = new System.Windows.Forms.PictureBox();
            this.pSat9 = new System.Windows.Forms.PictureBox();
            this.pSat10 = new System.Windows.Forms.PictureBox();
            this.pSat11 = new System.Windows.Forms.PictureBox();
            this.pSat12 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbMire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat12)).BeginInit();
            this.SuspendLayout();
            // 
            // pbMire
            // 
            this.pbMire.BackColor = System.Drawing.Color.White;
            this.pbMire.Image = global::ObsaNex.Windows.Properties.Resources.skm_background;
            this.pbMire.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbMire.InitialImage")));
            this.pbMire.Location = new System.Drawing.Point(0, 0);
            this.pbMire.Name = "pbMire";
            this.pbMire.Size = new System.Drawing.Size(230, 230);
            this.pbMire.TabIndex = 25;
            this.pbMire.TabStop = false;
            // 
            // lSat_12
            // 
            this.lSat_12.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_12.Location = new System.Drawing.Point(212, 116);
            this.lSat_12.Name = "lSat_12";
            this.lSat_12.Size = new System.Drawing.Size(15, 12);
            this.lSat_12.TabIndex = 26;
            this.lSat_12.Text = "50";
            this.lSat_12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_11
            // 
            this.lSat_11.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_11.Location = new System.Drawing.Point(193, 116);
            this.lSat_11.Name = "lSat_11";
            this.lSat_11.Size = new System.Drawing.Size(15, 12);
            this.lSat_11.TabIndex = 27;
            this.lSat_11.Text = "50";
            this.lSat_11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_10
            // 
            this.lSat_10.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_10.Location = new System.Drawing.Point(174, 116);
            this.lSat_10.Name = "lSat_10";
            this.lSat_10.Size = new System.Drawing.Size(15, 12);
            this.lSat_10.TabIndex = 28;
            this.lSat_10.Text = "50";
            this.lSat_10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_9
            // 
            this.lSat_9.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_9.Location = new System.Drawing.Point(154, 116);
            this.lSat_9.Name = "lSat_9";
            this.lSat_9.Size = new System.Drawing.Size(15, 12);
            this.lSat_9.TabIndex = 29;
            this.lSat_9.Text = "50";
            this.lSat_9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_8
            // 
            this.lSat_8.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_8.Location = new System.Drawing.Point(136, 116);
            this.lSat_8.Name = "lSat_8";
            this.lSat_8.Size = new System.Drawing.Size(15, 12);
            this.lSat_8.TabIndex = 30;
            this.lSat_8.Text = "50";
            this.lSat_8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_7
            // 
            this.lSat_7.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_7.Location = new System.Drawing.Point(119, 102);
            this.lSat_7.Name = "lSat_7";
            this.lSat_7.Size = new System.Drawing.Size(15, 12);
            this.lSat_7.TabIndex = 31;
            this.lSat_7.Text = "50";
            this.lSat_7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_6
            // 
            this.lSat_6.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_6.Location = new System.Drawing.Point(98, 102);
            this.lSat_6.Name = "lSat_6";
            this.lSat_6.Size = new System.Drawing.Size(15, 12);
            this.lSat_6.TabIndex = 32;
            this.lSat_6.Text = "50";
            this.lSat_6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_5
            // 
            this.lSat_5.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_5.Location = new System.Drawing.Point(79, 116);
            this.lSat_5.Name = "lSat_5";
            this.lSat_5.Size = new System.Drawing.Size(15, 12);
            this.lSat_5.TabIndex = 33;
            this.lSat_5.Text = "50";
            this.lSat_5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_4
            // 
            this.lSat_4.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_4.Location = new System.Drawing.Point(60, 116);
            this.lSat_4.Name = "lSat_4";
            this.lSat_4.Size = new System.Drawing.Size(15, 12);
            this.lSat_4.TabIndex = 34;
            this.lSat_4.Text = "50";
            this.lSat_4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_3
            // 
            this.lSat_3.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_3.Location = new System.Drawing.Point(41, 116);
            this.lSat_3.Name = "lSat_3";
            this.lSat_3.Size = new System.Drawing.Size(15, 12);
            this.lSat_3.TabIndex = 35;
            this.lSat_3.Text = "50";
            this.lSat_3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_2
            // 
            this.lSat_2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_2.Location = new System.Drawing.Point(22, 116);
            this.lSat_2.Name = "lSat_2";
            this.lSat_2.Size = new System.Drawing.Size(15, 12);
            this.lSat_2.TabIndex = 36;
            this.lSat_2.Text = "50";
            this.lSat_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSat_1
            // 
            this.lSat_1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lSat_1.Location = new System.Drawing.Point(3, 116);
            this.lSat_1.Name = "lSat_1";
            this.lSat_1.Size = new System.Drawing.Size(15, 12);
            this.lSat_1.TabIndex = 37;
            this.lSat_1.Text = "50";
            this.lSat_1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pSat1
            // 
            this.pSat1.ErrorImage = null;
            this.pSat1.Image = ((System.Drawing.Image)(resources.GetObject("pSat1.Image")));
            this.pSat1.InitialImage = null;
            this.pSat1.Location = new System.Drawing.Point(5, 3);
            this.pSat1.Name = "pSat1";
            this.pSat1.Size = new System.Drawing.Size(15, 13);
            this.pSat1.TabIndex = 38;
            this.pSat1.TabStop = false;
            // 
            // pSat2
            // 
            this.pSat2.ErrorImage = null;
            this.pSat2.Image = ((System.Drawing.Image)(resources.GetObject("pSat2.Image")));
            this.pSat2.InitialImage = null;
            this.pSat2.Location = new System.Drawing.Point(178, 177);
            this.pSat2.Name = "pSat2";
            this.pSat2.Size = new System.Drawing.Size(15, 13);
            this.pSat2.TabIndex = 39;
            this.pSat2.TabStop = false;
            // 
            // pSat3
            // 
            this.pSat3.ErrorImage = null;
            this.pSat3.Image = ((System.Drawing.Image)(resources.GetObject("pSat3.Image")));
            this.pSat3.InitialImage = null;
            this.pSat3.Location = new System.Drawing.Point(186, 185);
            this.pSat3.Name = "pSat3";
            this.pSat3.Size = new System.Drawing.Size(15, 13);
            this.pSat3.TabIndex = 40;
            this.pSat3.TabStop = false;
            // 
            // pSat4
            // 
            this.pSat4.ErrorImage = null;
            this.pSat4.Image = ((System.Drawing.Image)(resources.GetObject("pSat4.Image")));
            this.pSat4.InitialImage = null;
            this.pSat4.Location = new System.Drawing.Point(194, 193);
            this.pSat4.Name = "pSat4";
            this.pSat4.Size = new System.Drawing.Size(15, 13);
            this.pSat4.TabIndex = 41;
            this.pSat4.TabStop = false;
            // 
            // pSat5
            // 
            this.pSat5.ErrorImage = null;
            this.pSat5.Image = ((System.Drawing.Image)(resources.GetObject("pSat5.Image")));
            this.pSat5.InitialImage = null;
            this.pSat5.Location = new System.Drawing.Point(202, 201);
            this.pSat5.Name = "pSat5";
            this.pSat5.Size = new System.Drawing.Size(15, 13);
            this.pSat5.TabIndex = 42;
            this.pSat5.TabStop = false;
            // 
            // pSat6
            // 
            this.pSat6.ErrorImage = null;
            this.pSat6.Image = ((System.Drawing.Image)(resources.GetObject("pSat6.Image")));
            this.pSat6.InitialImage = null;
            this.pSat6.Location = new System.Drawing.Point(106, 169);
            this.pSat6.Name = "pSat6";
            this.pSat6.Size = new System.Drawing.Size(15, 13);
            this.pSat6.TabIndex = 43;
            this.pSat6.TabStop = false;
            // 
            // pSat7
            // 
            this.pSat7.ErrorImage = null;
            this.pSat7.Image = ((System.Drawing.Image)(resources.GetObject("pSat7.Image")));
            this.pSat7.InitialImage = null;
            this.pSat7.Location = new System.Drawing.Point(114, 177);
            this.pSat7.Name = "pSat7";
            this.pSat7.Size = new System.Drawing.Size(15, 13);
            this.pSat7.TabIndex = 44;
            this.pSat7.TabStop = false;
            // 
            // pSat8
            // 
            this.pSat8.ErrorImage = null;
            this.pSat8.Image = ((System.Drawing.Image)(resources.GetObject("pSat8.Image")));
            this.pSat8.InitialImage = null;
            this.pSat8.Location = new System.Drawing.Point(122, 185);
            this.pSat8.Name = "pSat8";
            this.pSat8.Size = new System.Drawing.Size(15, 13);
            this.pSat8.TabIndex = 45;
            this.pSat8.TabStop = false;
            // 
            // pSat9
            // 
            this.pSat9.ErrorImage = null;
            this.pSat9.Image = ((System.Drawing.Image)(resources.GetObject("pSat9.Image")));
            this.pSat9.InitialImage = null;
            this.pSat9.Location = new System.Drawing.Point(130, 193);
            this.pSat9.Name = "pSat9";
            this.pSat9.Size = new System.Drawing.Size(15, 13);
            this.pSat9.TabIndex = 46;
            this.pSat9.TabStop = false;
            // 
            // pSat10
            // 
            this.pSat10.ErrorImage = null;
            this.pSat10.Image = ((System.Drawing.Image)(resources.GetObject("pSat10.Image")));
            this.pSat10.InitialImage = null;
            this.pSat10.Location = new System.Drawing.Point(138, 201);
            this.pSat10.Name = "pSat10";
            this.pSat10.Size = new System.Drawing.Size(15, 13);
            this.pSat10.TabIndex = 47;
            this.pSat10.TabStop = false;
            // 
            // pSat11
            // 
            this.pSat11.ErrorImage = null;
            this.pSat11.Image = ((System.Drawing.Image)(resources.GetObject("pSat11.Image")));
            this.pSat11.InitialImage = null;
            this.pSat11.Location = new System.Drawing.Point(146, 209);
            this.pSat11.Name = "pSat11";
            this.pSat11.Size = new System.Drawing.Size(15, 13);
            this.pSat11.TabIndex = 48;
            this.pSat11.TabStop = false;
            // 
            // pSat12
            // 
            this.pSat12.ErrorImage = null;
            this.pSat12.Image = ((System.Drawing.Image)(resources.GetObject("pSat12.Image")));
            this.pSat12.InitialImage = null;
            this.pSat12.Location = new System.Drawing.Point(154, 217);
            this.pSat12.Name = "pSat12";
            this.pSat12.Size = new System.Drawing.Size(15, 13);
            this.pSat12.TabIndex = 49;
            this.pSat12.TabStop = false;
            // 
            // GpsSkyMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pSat12);
            this.Controls.Add(this.pSat11);
            this.Controls.Add(this.pSat10);
            this.Controls.Add(this.pSat9);
            this.Controls.Add(this.pSat8);
            this.Controls.Add(this.pSat7);
            this.Controls.Add(this.pSat6);
            this.Controls.Add(this.pSat5);
            this.Controls.Add(this.pSat4);
            this.Controls.Add(this.pSat3);
            this.Controls.Add(this.pSat2);
            this.Controls.Add(this.lSat_12);
            this.Controls.Add(this.lSat_11);
            this.Controls.Add(this.lSat_10);
            this.Controls.Add(this.lSat_9);
            this.Controls.Add(this.lSat_8);
            this.Controls.Add(this.lSat_7);
            this.Controls.Add(this.lSat_6);
            this.Controls.Add(this.lSat_5);
            this.Controls.Add(this.lSat_4);
            this.Controls.Add(this.lSat_3);
            this.Controls.Add(this.lSat_2);
            this.Controls.Add(this.lSat_1);
            this.Controls.Add(this.pSat1);
            this.Controls.Add(this.pbMire);
            this.Name = "GpsSkyMap";
            this.Size = new System.Drawing.Size(230, 230);
            this.Load += new System.EventHandler(this.SkyMapDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbMire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSat12)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
