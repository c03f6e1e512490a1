/*
 * Draws a signal-strength chart of twelve satellite slots, each a VerticalBar with an id label
 * beneath it. On every OnChange from the GpsControl passed to setGpsControl, slot i (1 to 12) is
 * filled from Constellations[i - 1]. GetStatControl maps a slot number to its label and bar, so
 * all three loops share one lookup. Load blanks each slot and sets its scale to 50, and Dispose
 * detaches the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixtador.Tools;

namespace ObsaNex.Windows
{
    public class GpsSignal : UserControl
    {
        /// <summary>
        /// Null until setGpsControl is called; Dispose checks this before unsubscribing.
        /// </summary>
        private GpsControl theGps;
        private IContainer components;
        private Label lSat12;
        private Label lSat11;
        private Label lSat10;
        private Label lSat9;
        private Label lSat8;
        private Label lSat7;
        private Label lSat6;
        private Label lSat5;
        private Label lSat4;
        private Label lSat3;
        private Label lSat2;
        private Label lSat1;
        private VerticalBar bSat12;
        private VerticalBar bSat11;
        private VerticalBar bSat10;
        private VerticalBar bSat9;
        private VerticalBar bSat8;
        private VerticalBar bSat7;
        private VerticalBar bSat6;
        private VerticalBar bSat5;
        private VerticalBar bSat4;
        private VerticalBar bSat3;
        private VerticalBar bSat2;
        private VerticalBar bSat1;

        public GpsSignal()
        {
            this.InitializeComponent();
        }

        public void setGpsControl(GpsControl gpsControl)
        {
            this.theGps = gpsControl;
            this.theGps.OnChange += new GpsControl.GpsChangedHandler(this.theGpsControl_OnChange);
        }

        private void theGpsControl_OnChange(GpsControl sender)
        {
            try
            {
                if (sender.Valid)
                {
                    // Slots are 1-based to match GetStatControl's cases, while the array index is
                    // i - 1, so entries 0 to 11 are read.
                    for (int i = 1; i < 13; i++)
                    {
                        Label SatId;
                        VerticalBar SatPower;
                        GetStatControl(i, out SatId, out SatPower);
                        // An id of zero or less marks an empty slot and leaves its label blank.
                        if (this.theGps.Constellations[i - 1].m_idSat > 0)
                        {
                            SatId.Text = this.theGps.Constellations[i - 1].m_idSat.ToString();
                        }
                        else
                        {
                            SatId.Text = "";
                        }
                        // Power becomes the bar value, measured against the MaxValue of 50 set in
                        // Load.
                        SatPower.Value = (int)this.theGps.Constellations[i - 1].m_power;
                        // Satellites used in the fix are drawn blue-violet, and those only seen
                        // are dark grey.
                        if (this.theGps.Constellations[i - 1].m_isUsed)
                        {
                            SatPower.BarColor = Color.BlueViolet;
                        }
                        else
                        {
                            SatPower.BarColor = Color.DarkGray;
                        }
                    }
                }
                else
                {
                    // Without a valid fix every label shows "0" and every bar drops to 0; BarColor
                    // keeps its last value.
                    for (int i = 1; i < 13; i++)
                    {
                        Label SatId;
                        VerticalBar SatPower;
                        GetStatControl(i, out SatId, out SatPower);
                        SatId.Text = "0";
                        SatPower.Value = 0;

                    }
                }
            }
            catch 
            {
                // Any exception in the refresh ends up here, so slots already updated keep their
                // new values and later slots keep their old ones.
                System.Console.WriteLine("ici");
            }
        }

        /// <summary>
        /// Only ids 1 to 12 map to controls; any other id returns with both outputs still null.
        /// </summary>
        private void GetStatControl(int id, out Label SatId, out VerticalBar SatPower)
        {
            SatId = null;
            SatPower = null;
            switch (id)
            {
                //sat1
                case 1:
                    SatId = this.lSat1;
                    SatPower = this.bSat1;
                    return;

                //sat 2
                case 2:
                    SatId = this.lSat2;
                    SatPower = this.bSat2;
                    return;

                //sat 3
                case 3:
                    SatId = this.lSat3;
                    SatPower = this.bSat3;
                    return;

                //sat 4
                case 4:
                    SatId = this.lSat4;
                    SatPower = this.bSat4;
                    return;

                //sat 5
                case 5:
                    SatId = this.lSat5;
                    SatPower = this.bSat5;
                    return;

                //sat 6
                case 6:
                    SatId = this.lSat6;
                    SatPower = this.bSat6;
                    return;

                //sat 7
                case 7:
                    SatId = this.lSat7;
                    SatPower = this.bSat7;
                    return;

                //sat 8
                case 8:
                    SatId = this.lSat8;
                    SatPower = this.bSat8;
                    return;

                //sat 9
                case 9:
                    SatId = this.lSat9;
                    SatPower = this.bSat9;
                    return;

                //sat 10
                case 10:
                    SatId = this.lSat10;
                    SatPower = this.bSat10;
                    return;

                //sat 11
                case 11:
                    SatId = this.lSat11;
                    SatPower = this.bSat11;
                    return;

                //sat 12
                case 12:
                    SatId = this.lSat12;
                    SatPower = this.bSat12;
                    return;

            }

        }

        private void GpsSignal_Load(object sender, EventArgs e)
        {
            for (int i = 1; i < 13; i++)
            {
                Label SatId;
                VerticalBar SatPower;
                GetStatControl(i, out SatId, out SatPower);
                SatId.Text = "";
                SatPower.Value = 0;
                // Runs on Load, after InitializeComponent set MaxValue to 100, so 50 is the scale
                // actually used.
                SatPower.MaxValue = 50;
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
                // Removing an equal delegate detaches the handler, so the GpsControl no longer
                // calls into this disposed control.
                this.theGps.OnChange -= new GpsControl.GpsChangedHandler(this.theGpsControl_OnChange);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places twelve bars 0x12 wide, 19 pixels apart from x=3, with the id labels in a row at
        /// y=0x74; their initial "124" texts are replaced on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.lSat12 = new Label();
            this.lSat11 = new Label();
            this.lSat10 = new Label();
            this.lSat9 = new Label();
            this.lSat8 = new Label();
            this.lSat7 = new Label();
            this.lSat6 = new Label();
            this.lSat5 = new Label();
            this.lSat4 = new Label();
            this.lSat3 = new Label();
            this.lSat2 = new Label();
            this.lSat1 = new Label();
            this.bSat12 = new VerticalBar();
            this.bSat11 = new VerticalBar();
            this.bSat10 = new VerticalBar();
            this.bSat9 = new VerticalBar();
            this.bSat8 = new VerticalBar();
            this.bSat7 = new VerticalBar();
            this.bSat6 = new VerticalBar();
            this.bSat5 = new VerticalBar();
            this.bSat4 = new VerticalBar();
            this.bSat3 = new VerticalBar();
            this.bSat2 = new VerticalBar();
            this.bSat1 = new VerticalBar();
            base.SuspendLayout();
            this.lSat12.Font = new Font("Tahoma", 7f);
            this.lSat12.Location = new Point(210, 0x74);
            this.lSat12.Name = "lSat12";
            this.lSat12.Size = new Size(20, 14);
            this.lSat12.TabIndex = 0x17;
            this.lSat12.Text = "124";
            this.lSat12.TextAlign = ContentAlignment.TopCenter;
            this.lSat11.Font = new Font("Tahoma", 7f);
            this.lSat11.Location = new Point(0xbf, 0x74);
            this.lSat11.Name = "lSat11";
            this.lSat11.Size = new Size(20, 14);
            this.lSat11.TabIndex = 0x18;
            this.lSat11.Text = "124";
            this.lSat11.TextAlign = ContentAlignment.TopCenter;
            this.lSat10.Font = new Font("Tahoma", 7f);
            this.lSat10.Location = new Point(0xac, 0x74);
            this.lSat10.Name = "lSat10";
            this.lSat10.Size = new Size(20, 14);
            this.lSat10.TabIndex = 0x19;
            this.lSat10.Text = "124";
            this.lSat10.TextAlign = ContentAlignment.TopCenter;
            this.lSat9.Font = new Font("Tahoma", 7f);
            this.lSat9.Location = new Point(0x98, 0x74);
            this.lSat9.Name = "lSat9";
            this.lSat9.Size = new Size(20, 14);
            this.lSat9.TabIndex = 0x1a;
            this.lSat9.Text = "124";
            this.lSat9.TextAlign = ContentAlignment.TopCenter;
            this.lSat8.Font = new Font("Tahoma", 7f);
            this.lSat8.Location = new Point(0x86, 0x74);
            this.lSat8.Name = "lSat8";
            this.lSat8.Size = new Size(20, 14);
            this.lSat8.TabIndex = 0x1b;
            this.lSat8.Text = "124";
            this.lSat8.TextAlign = ContentAlignment.TopCenter;
            this.lSat7.Font = new Font("Tahoma", 7f);
            this.lSat7.Location = new Point(0x73, 0x74);
            this.lSat7.Name = "lSat7";
            this.lSat7.Size = new Size(20, 14);
            this.lSat7.TabIndex = 0x1c;
            this.lSat7.Text = "124";
            this.lSat7.TextAlign = ContentAlignment.TopCenter;
            this.lSat6.Font = new Font("Tahoma", 7f);
            this.lSat6.Location = new Point(0x60, 0x74);
            this.lSat6.Name = "lSat6";
            this.lSat6.Size = new Size(20, 14);
            this.lSat6.TabIndex = 0x1d;
            this.lSat6.Text = "124";
            this.lSat6.TextAlign = ContentAlignment.TopCenter;
            this.lSat5.Font = new Font("Tahoma", 7f);
            this.lSat5.Location = new Point(0x4d, 0x74);
            this.lSat5.Name = "lSat5";
            this.lSat5.Size = new Size(20, 14);
            this.lSat5.TabIndex = 30;
            this.lSat5.Text = "124";
            this.lSat5.TextAlign = ContentAlignment.TopCenter;
            this.lSat4.Font = new Font("Tahoma", 7f);
            this.lSat4.Location = new Point(0x3a, 0x74);
            this.lSat4.Name = "lSat4";
            this.lSat4.Size = new Size(20, 14);
            this.lSat4.TabIndex = 0x1f;
            this.lSat4.Text = "124";
            this.lSat4.TextAlign = ContentAlignment.TopCenter;
            this.lSat3.Font = new Font("Tahoma", 7f);
            this.lSat3.Location = new Point(0x27, 0x74);
            this.lSat3.Name = "lSat3";
            this.lSat3.Size = new Size(20, 14);
            this.lSat3.TabIndex = 0x20;
            this.lSat3.Text = "124";
            this.lSat3.TextAlign = ContentAlignment.TopCenter;
            this.lSat2.Font = new Font("Tahoma", 7f);
            this.lSat2.Location = new Point(20, 0x74);
            this.lSat2.Name = "lSat2";
            this.lSat2.Size = new Size(20, 14);
            this.lSat2.TabIndex = 0x21;
            this.lSat2.Text = "124";
            this.lSat2.TextAlign = ContentAlignment.TopCenter;
            this.lSat1.Font = new Font("Tahoma", 7f);
            this.lSat1.Location = new Point(1, 0x74);
            this.lSat1.Name = "lSat1";
            this.lSat1.Size = new Size(20, 14);
            this.lSat1.TabIndex = 0x22;
            this.lSat1.Text = "124";
            this.lSat1.TextAlign = ContentAlignment.TopCenter;
            this.bSat12.Location = new Point(0xd4, 3);
            this.bSat12.MaxValue = 100;
            this.bSat12.Name = "bSat12";
            this.bSat12.Size = new Size(0x12, 0x70);
            this.bSat12.TabIndex = 0x2e;
            this.bSat12.Value = 0;
            this.bSat11.Location = new Point(0xc1, 3);
            this.bSat11.MaxValue = 100;
            this.bSat11.Name = "bSat11";
            this.bSat11.Size = new Size(0x12, 0x70);
            this.bSat11.TabIndex = 0x2d;
            this.bSat11.Value = 0;
            this.bSat10.Location = new Point(0xae, 3);
            this.bSat10.MaxValue = 100;
            this.bSat10.Name = "bSat10";
            this.bSat10.Size = new Size(0x12, 0x70);
            this.bSat10.TabIndex = 0x2c;
            this.bSat10.Value = 0;
            this.bSat9.Location = new Point(0x9b, 3);
            this.bSat9.MaxValue = 100;
            this.bSat9.Name = "bSat9";
            this.bSat9.Size = new Size(0x12, 0x70);
            this.bSat9.TabIndex = 0x2b;
            this.bSat9.Value = 0;
            this.bSat8.Location = new Point(0x88, 3);
            this.bSat8.MaxValue = 100;
            this.bSat8.Name = "bSat8";
            this.bSat8.Size = new Size(0x12, 0x70);
            this.bSat8.TabIndex = 0x2a;
            this.bSat8.Value = 0;
            this.bSat7.Location = new Point(0x75, 3);
            this.bSat7.MaxValue = 100;
            this.bSat7.Name = "bSat7";
            this.bSat7.Size = new Size(0x12, 0x70);
            this.bSat7.TabIndex = 0x29;
            this.bSat7.Value = 0;
            this.bSat6.Location = new Point(0x62, 3);
            this.bSat6.MaxValue = 100;
            this.bSat6.Name = "bSat6";
            this.bSat6.Size = new Size(0x12, 0x70);
            this.bSat6.TabIndex = 40;
            this.bSat6.Value = 0;
            this.bSat5.Location = new Point(0x4f, 3);
            this.bSat5.MaxValue = 100;
            this.bSat5.Name = "bSat5";
            this.bSat5.Size = new Size(0x12, 0x70);
            this.bSat5.TabIndex = 0x27;
            this.bSat5.Value = 0;
            this.bSat4.Location = new Point(60, 3);
            this.bSat4.MaxValue = 100;
            this.bSat4.Name = "bSat4";
            this.bSat4.Size = new Size(0x12, 0x70);
            this.bSat4.TabIndex = 0x26;
            this.bSat4.Value = 0;
            this.bSat3.Location = new Point(0x29, 3);
            this.bSat3.MaxValue = 100;
            this.bSat3.Name = "bSat3";
            this.bSat3.Size = new Size(0x12, 0x70);
            this.bSat3.TabIndex = 0x25;
            this.bSat3.Value = 0;
            this.bSat2.Location = new Point(0x16, 3);
            this.bSat2.MaxValue = 100;
            this.bSat2.Name = "bSat2";
            this.bSat2.Size = new Size(0x12, 0x70);
            this.bSat2.TabIndex = 0x24;
            this.bSat2.Value = 0;
            this.bSat1.Location = new Point(3, 3);
            this.bSat1.MaxValue = 100;
            this.bSat1.Name = "bSat1";
            this.bSat1.Size = new Size(0x12, 0x70);
            this.bSat1.TabIndex = 0x23;
            this.bSat1.Value = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lSat12);
            base.Controls.Add(this.lSat11);
            base.Controls.Add(this.lSat10);
            base.Controls.Add(this.lSat9);
            base.Controls.Add(this.lSat8);
            base.Controls.Add(this.lSat7);
            base.Controls.Add(this.lSat6);
            base.Controls.Add(this.lSat5);
            base.Controls.Add(this.lSat4);
            base.Controls.Add(this.lSat3);
            base.Controls.Add(this.lSat2);
            base.Controls.Add(this.lSat1);
            base.Controls.Add(this.bSat12);
            base.Controls.Add(this.bSat11);
            base.Controls.Add(this.bSat10);
            base.Controls.Add(this.bSat9);
            base.Controls.Add(this.bSat8);
            base.Controls.Add(this.bSat7);
            base.Controls.Add(this.bSat6);
            base.Controls.Add(this.bSat5);
            base.Controls.Add(this.bSat4);
            base.Controls.Add(this.bSat3);
            base.Controls.Add(this.bSat2);
            base.Controls.Add(this.bSat1);
            base.Name = "GpsSignal";
            base.Size = new Size(0x15a, 0x150);
            base.Load += new EventHandler(this.GpsSignal_Load);
            base.ResumeLayout(false);
        }
    }
}
