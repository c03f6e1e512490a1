/*
 * Provides a small recording panel with Start, Stop and Pause check buttons that behave like one
 * choice, and sends each chosen state to the owning form through OnMagnetoChange. Each handler
 * sets changedBySource while it changes sibling buttons, so their own handlers return early and
 * the parent is notified once. Load starts in Stop with Pause disabled without notifying anyone.
 * Closing the form saves its position to UserSettings.
 */
namespace ObsaNex.Windows
{
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmMagneto : XtraForm
    {
        // Fields
        private bool changedBySource;
        private IContainer components;
        private CheckButton cmPause;
        private CheckButton cmStart;
        private CheckButton cmStop;
        private LabelControl lbNbImpact;
        /// <summary>
        /// Holds the last state chosen and is the value passed to the parent on each change.
        /// </summary>
        public MagnetoStatus magnetoStatus;
        /// <summary>
        /// Must be set before the user clicks, because every handler that notifies calls it without
        /// a null check.
        /// </summary>
        public frmMain _Parent;

        // Methods
        public frmMagneto()
        {
            this.InitializeComponent();
        }

        private void cmPause_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.changedBySource)
            {
                // Unchecking Pause sets Start without the guard, so cmStart_CheckedChanged runs
                // and reports Start, which resumes recording.
                if (!((CheckButton)sender).Checked)
                {
                    this.cmStart.Checked = true;
                }
                else
                {
                    this.magnetoStatus = MagnetoStatus.Pause;
                    this.changedBySource = true;
                    this.cmStop.Checked = false;
                    this.cmStart.Checked = false;
                    this.changedBySource = false;
                    this._Parent.OnMagnetoChange(this.magnetoStatus);
                }
            }
        }

        private void cmStart_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.changedBySource)
            {
                if (!this.cmStart.Checked)
                {
                    // A click on Start while recording keeps it checked and notifies nothing.
                    this.changedBySource = true;
                    this.cmStart.Checked = true;
                    this.changedBySource = false;
                    return;
                }
                this.magnetoStatus = MagnetoStatus.Start;
                this.changedBySource = true;
                this.cmStop.Checked = false;
                this.cmPause.Checked = false;
                // Pause can be used only while recording, so Start turns it back on.
                this.cmPause.Enabled = true;
                this.changedBySource = false;
                this._Parent.OnMagnetoChange(this.magnetoStatus);
            }
        }

        private void cmStop_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.changedBySource)
            {

                // The handler does not read cmStop.Checked, so a change in either direction
                // reports Stop.
                this.magnetoStatus = MagnetoStatus.Stop;
                this.changedBySource = true;
                this.cmPause.Checked = false;
                // Pause is disabled while stopped and is only turned back on by Start.
                this.cmPause.Enabled = false;
                this.cmStart.Checked = false;
                this.changedBySource = false;
                this._Parent.OnMagnetoChange(this.magnetoStatus);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmMagneto_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserSettings.MagnetoX = this.Left;
            UserSettings.MagnetoY = this.Top;

            UserSettings.Save();
        }

        private void frmMagneto_Load(object sender, EventArgs e)
        {
            // The guard stops the cmStop change from reaching the parent, which may not be set yet
            // during Load.
            this.changedBySource = true;
            this.magnetoStatus = MagnetoStatus.Stop;
            this.cmStop.Checked = true;
            this.cmPause.Enabled = false;
            this.changedBySource = false;
        }

        private void InitializeComponent()
        {
            this.cmStart = new CheckButton();
            this.cmStop = new CheckButton();
            this.cmPause = new CheckButton();
            this.lbNbImpact = new LabelControl();
            base.SuspendLayout();
            this.cmStart.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmStart.Appearance.ForeColor = Color.FromArgb(0, 0xc0, 0);
            this.cmStart.Appearance.Options.UseFont = true;
            this.cmStart.Appearance.Options.UseForeColor = true;
            this.cmStart.Location = new Point(0x3a, 12);
            this.cmStart.Name = "cmStart";
            this.cmStart.Size = new Size(110, 0x25);
            this.cmStart.TabIndex = 0;
            this.cmStart.Text = "Début";
            this.cmStart.CheckedChanged += new EventHandler(this.cmStart_CheckedChanged);
            this.cmStop.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmStop.Appearance.ForeColor = Color.Red;
            this.cmStop.Appearance.Options.UseFont = true;
            this.cmStop.Appearance.Options.UseForeColor = true;
            this.cmStop.Location = new Point(0xae, 12);
            this.cmStop.Name = "cmStop";
            this.cmStop.Size = new Size(110, 0x25);
            this.cmStop.TabIndex = 1;
            this.cmStop.Text = "Fin";
            this.cmStop.CheckedChanged += new EventHandler(this.cmStop_CheckedChanged);
            this.cmPause.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmPause.Appearance.ForeColor = Color.Blue;
            this.cmPause.Appearance.Options.UseFont = true;
            this.cmPause.Appearance.Options.UseForeColor = true;
            this.cmPause.Location = new Point(0x122, 12);
            this.cmPause.Name = "cmPause";
            this.cmPause.Size = new Size(110, 0x25);
            this.cmPause.TabIndex = 2;
            this.cmPause.Text = "Pause";
            this.cmPause.CheckedChanged += new EventHandler(this.cmPause_CheckedChanged);
            this.lbNbImpact.Location = new Point(460, 25);
            this.lbNbImpact.Name = "lbNbImpact";
            this.lbNbImpact.Size = new Size(0x68, 13);
            this.lbNbImpact.TabIndex = 3;
            this.lbNbImpact.Text = "0 Position enregistrée";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x250, 0x3d);
            base.ControlBox = false;
            base.Controls.Add(this.lbNbImpact);
            base.Controls.Add(this.cmPause);
            base.Controls.Add(this.cmStop);
            base.Controls.Add(this.cmStart);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmMagneto";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enregistrement";
            this.FormClosing += new FormClosingEventHandler(this.frmMagneto_FormClosing);
            this.Load += new EventHandler(this.frmMagneto_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void UpdateNbImpact(int count)
        {
            // The label lives on this form, so callers pass the count in. For example, 3 shows "3
            // Positions enregistrées".
            this.lbNbImpact.Text = string.Format("{0} Positions enregistrées", count);
        }
    }
}
