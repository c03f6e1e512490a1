/*
 * Shows the current GPS fix as text in rows of caption and value labels. setGpsControl subscribes
 * to a GpsControl's OnChange event. Each notification either fills the value labels from that
 * control or blanks them all when the fix is not valid. Load clears the designer texts, so the
 * panel stays empty until the first valid notification, and Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixtador.Tools;

namespace ObsaNex.Windows
{
    public class GpsInfo : UserControl
    {
        /// <summary>
        /// Source read on every change; null until setGpsControl runs, which is why Dispose checks
        /// it before unsubscribing.
        /// </summary>
        private GpsControl theGps;
        private IContainer components;
        private Label lNbSat;
        private Label label7;
        private Label lPDOP;
        private Label label6;
        private Label lAltitudeMSL;
        private Label label5;
        private Label lLongitude;
        private Label label3;
        private Label lLatitude;
        private Label label2;
        private Label label1;
        private Label label4;
        private Label lAltitudeHAE;
        private Label label8;
        private Label lDate;

        public GpsInfo()
        {
            this.InitializeComponent();
        }

        public void setGpsControl(GpsControl gpsControl)
        {
            this.theGps = gpsControl;
            // The handler checks the sender's Valid but reads every value from this stored field,
            // so the subscribed control and theGps must be the same object.
            this.theGps.OnChange += new GpsControl.GpsChangedHandler(this.theGpsControl_OnChange);
        }

        private void GpsInfo_Load(object sender, EventArgs e)
        {
            this.lLatitude.Text = "";
            this.lLongitude.Text = "";
            this.lAltitudeMSL.Text = "";
            this.lAltitudeHAE.Text = "";
            this.lPDOP.Text = "";
            this.lNbSat.Text = "";
            this.lDate.Text = "";
        }

        private void theGpsControl_OnChange(GpsControl sender)
        {
            if (sender.Valid)
            {
                // Converted to local time and shown day first with a 24-hour clock.
                this.lDate.Text = this.theGps.Date.ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss");
                this.lLatitude.Text = Tools.DDtoDMS(this.theGps.Latitude, Tools.CoordinateType.latitude);
                this.lLongitude.Text = Tools.DDtoDMS(this.theGps.Longitude, Tools.CoordinateType.longitude);

                // Both altitudes are reduced by the configured antenna height: AltitudeMSL 152.5
                // with HauteurAntenne 1.5 shows "151.00 m.", using the current culture's
                // separators.
                this.lAltitudeMSL.Text = string.Format("{0:N2} m.", this.theGps.AltitudeMSL - UserSettings.HauteurAntenne);
                this.lAltitudeHAE.Text = string.Format("{0:N2} m.", this.theGps.AltitudeHAE - UserSettings.HauteurAntenne);
                // A PDOP of zero or less shows a dash instead of a number.
                if (this.theGps.pDop > 0)
                {
                    this.lPDOP.Text = string.Format("{0:N2}", this.theGps.pDop); ;
                }
                else
                {
                    this.lPDOP.Text = "-";
                }
                // Shown as used/seen: 7 used out of 11 visible gives "7/11".
                this.lNbSat.Text = string.Format("{0}/{1}", this.theGps.NbSatUsed, this.theGps.NbSatViewed); ;
            }
            else
            {
                this.lLatitude.Text = "";
                this.lLongitude.Text = "";
                this.lAltitudeMSL.Text = "";
                this.lAltitudeHAE.Text = "";
                this.lPDOP.Text = "";
                this.lNbSat.Text = "";
                this.lDate.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.theGps != null))
            {
                // A new delegate still removes the handler because delegates compare equal on
                // target and method. Without this, the GpsControl keeps a reference to the
                // disposed control and keeps calling it.
                this.theGps.OnChange -= new GpsControl.GpsChangedHandler(this.theGpsControl_OnChange);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lNbSat = new Label();
            this.label7 = new Label();
            this.lPDOP = new Label();
            this.label6 = new Label();
            this.lAltitudeMSL = new Label();
            this.label5 = new Label();
            this.lLongitude = new Label();
            this.label3 = new Label();
            this.lLatitude = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label4 = new Label();
            this.lAltitudeHAE = new Label();
            this.label8 = new Label();
            this.lDate = new Label();
            base.SuspendLayout();
            this.lNbSat.Font = new Font("Tahoma", 8f);
            this.lNbSat.Location = new Point(0x75, 0x66);
            this.lNbSat.Name = "lNbSat";
            this.lNbSat.Size = new Size(100, 14);
            this.lNbSat.TabIndex = 0x22;
            this.lNbSat.Text = "lNbSat";
            this.label7.Font = new Font("Tahoma", 8f);
            this.label7.Location = new Point(3, 0x66);
            this.label7.Name = "label7";
            this.label7.Size = new Size(100, 14);
            this.label7.TabIndex = 0x23;
            this.label7.Text = "Nb sat utilisés/vus:";
            this.lPDOP.Font = new Font("Tahoma", 8f);
            this.lPDOP.Location = new Point(0x75, 0x58);
            this.lPDOP.Name = "lPDOP";
            this.lPDOP.Size = new Size(100, 14);
            this.lPDOP.TabIndex = 0x24;
            this.lPDOP.Text = "lPDOP";
            this.label6.Font = new Font("Tahoma", 8f);
            this.label6.Location = new Point(3, 0x58);
            this.label6.Name = "label6";
            this.label6.Size = new Size(100, 14);
            this.label6.TabIndex = 0x25;
            this.label6.Text = "PDOP:";
            this.lAltitudeMSL.Font = new Font("Tahoma", 8f);
            this.lAltitudeMSL.Location = new Point(0x75, 60);
            this.lAltitudeMSL.Name = "lAltitudeMSL";
            this.lAltitudeMSL.Size = new Size(100, 14);
            this.lAltitudeMSL.TabIndex = 0x26;
            this.lAltitudeMSL.Text = "lAltitudeMSL";
            this.label5.Font = new Font("Tahoma", 8f);
            this.label5.Location = new Point(3, 60);
            this.label5.Name = "label5";
            this.label5.Size = new Size(100, 14);
            this.label5.TabIndex = 0x27;
            this.label5.Text = "Altitude (MSL):";
            this.lLongitude.Font = new Font("Tahoma", 8f);
            this.lLongitude.Location = new Point(0x75, 0x2e);
            this.lLongitude.Name = "lLongitude";
            this.lLongitude.Size = new Size(100, 14);
            this.lLongitude.TabIndex = 40;
            this.lLongitude.Text = "lLongitude";
            this.label3.Font = new Font("Tahoma", 8f);
            this.label3.Location = new Point(3, 0x2e);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 14);
            this.label3.TabIndex = 0x29;
            this.label3.Text = "Longitude:";
            this.lLatitude.Font = new Font("Tahoma", 8f);
            this.lLatitude.Location = new Point(0x75, 0x20);
            this.lLatitude.Name = "lLatitude";
            this.lLatitude.Size = new Size(100, 14);
            this.lLatitude.TabIndex = 0x2a;
            this.lLatitude.Text = "lLatitude";
            this.label2.Font = new Font("Tahoma", 8f);
            this.label2.Location = new Point(3, 0x20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 14);
            this.label2.TabIndex = 0x2b;
            this.label2.Text = "Latitude:";
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 14);
            this.label1.TabIndex = 0x2c;
            this.label1.Text = "Position";
            this.label4.Font = new Font("Tahoma", 8f);
            this.label4.Location = new Point(3, 0x4a);
            this.label4.Name = "label4";
            this.label4.Size = new Size(100, 14);
            this.label4.TabIndex = 0x2d;
            this.label4.Text = "Altitude (HAE):";
            this.lAltitudeHAE.Font = new Font("Tahoma", 8f);
            this.lAltitudeHAE.Location = new Point(0x75, 0x4a);
            this.lAltitudeHAE.Name = "lAltitudeHAE";
            this.lAltitudeHAE.Size = new Size(100, 14);
            this.lAltitudeHAE.TabIndex = 0x2e;
            this.lAltitudeHAE.Text = "lAltitudeHAE";
            this.label8.Font = new Font("Tahoma", 8f);
            this.label8.Location = new Point(3, 0x12);
            this.label8.Name = "label8";
            this.label8.Size = new Size(100, 14);
            this.label8.TabIndex = 0x2f;
            this.label8.Text = "Date:";
            this.lDate.Font = new Font("Tahoma", 8f);
            this.lDate.Location = new Point(0x75, 0x12);
            this.lDate.Name = "lDate";
            this.lDate.Size = new Size(0x81, 14);
            this.lDate.TabIndex = 0x30;
            this.lDate.Text = "lDate";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lDate);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.lAltitudeHAE);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lNbSat);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.lPDOP);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.lAltitudeMSL);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.lLongitude);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lLatitude);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "GpsInfo";
            base.Size = new Size(249, 0x100);
            base.Load += new EventHandler(this.GpsInfo_Load);
            base.ResumeLayout(false);
        }
    }
}
