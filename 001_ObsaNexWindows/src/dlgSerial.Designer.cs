namespace ObsaNex.Windows {
    partial class dlgSerial {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSerial));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            this.eSerial1 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eSerial1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // hyperLinkEdit2
            // 
            resources.ApplyResources(this.hyperLinkEdit2, "hyperLinkEdit2");
            this.hyperLinkEdit2.Name = "hyperLinkEdit2";
            this.hyperLinkEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit2.Properties.Appearance.BackColor")));
            this.hyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit2_OpenLink);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // cmCancel
            // 
            resources.ApplyResources(this.cmCancel, "cmCancel");
            this.cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmCancel.Name = "cmCancel";
            // 
            // cmOk
            // 
            resources.ApplyResources(this.cmOk, "cmOk");
            this.cmOk.Name = "cmOk";
            this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
            // 
            // eSerial1
            // 
            resources.ApplyResources(this.eSerial1, "eSerial1");
            this.eSerial1.Name = "eSerial1";
            this.eSerial1.Properties.Appearance.Options.UseTextOptions = true;
            this.eSerial1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.eSerial1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.eSerial1.Properties.Mask.EditMask = resources.GetString("eSerial1.Properties.Mask.EditMask");
            this.eSerial1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("eSerial1.Properties.Mask.MaskType")));
            // 
            // dlgSerial
            // 
            this.AcceptButton = this.cmOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmCancel;
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.cmCancel);
            this.Controls.Add(this.hyperLinkEdit2);
            this.Controls.Add(this.cmOk);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.hyperLinkEdit1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.eSerial1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSerial";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.dlgSerial_Load);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eSerial1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cmCancel;
        private DevExpress.XtraEditors.SimpleButton cmOk;
        private DevExpress.XtraEditors.TextEdit eSerial1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
    }
}
