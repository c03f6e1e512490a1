/*
 * Start-up splash form that Program shows through SplashScreenManager. It holds a zoomed picture
 * loaded from resources, a "Starting..." label and a marquee progress bar anchored to the bottom
 * edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

namespace ObsaNex.Windows
{
    public class frmSplashScreen : SplashScreen
    {
        private IContainer components;
        private MarqueeProgressBarControl marqueeProgressBarControl1;
        private LabelControl labelControl2;
        private PictureEdit pictureEdit2;

        public frmSplashScreen()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Only forwards to the base class, so commands sent to the splash get no extra handling
        /// here.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSplashScreen));
            this.marqueeProgressBarControl1 = new MarqueeProgressBarControl();
            this.labelControl2 = new LabelControl();
            this.pictureEdit2 = new PictureEdit();
            ((ISupportInitialize)this.marqueeProgressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)this.pictureEdit2.Properties).BeginInit();
            base.SuspendLayout();
            this.marqueeProgressBarControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new Point(23, 341);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new Size(510, 12);
            this.marqueeProgressBarControl1.TabIndex = 5;
            this.labelControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelControl2.Location = new Point(23, 316);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(50, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Starting...";
            this.pictureEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pictureEdit2.EditValue = resources.GetObject("pictureEdit2.EditValue");
            this.pictureEdit2.Location = new Point(12, 12);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Properties.SizeMode = PictureSizeMode.Zoom;
            this.pictureEdit2.Size = new Size(532, 290);
            this.pictureEdit2.TabIndex = 9;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(556, 379);
            base.Controls.Add(this.pictureEdit2);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.marqueeProgressBarControl1);
            base.Name = "frmSplashScreen";
            this.Text = "Form1";
            ((ISupportInitialize)this.marqueeProgressBarControl1.Properties).EndInit();
            ((ISupportInitialize)this.pictureEdit2.Properties).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
