namespace ObsaNex.Windows {
    partial class dlgFillAttributes {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            this.theGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.theRD8000Control = new Ixtador.Tools.RD8000Control();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmCancel
            // 
            this.cmCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmCancel.Location = new System.Drawing.Point(351, 450);
            this.cmCancel.Name = "cmCancel";
            this.cmCancel.Size = new System.Drawing.Size(75, 23);
            this.cmCancel.TabIndex = 34;
            this.cmCancel.Text = "&Annuler";
            // 
            // cmOk
            // 
            this.cmOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmOk.Location = new System.Drawing.Point(270, 450);
            this.cmOk.Name = "cmOk";
            this.cmOk.Size = new System.Drawing.Size(75, 23);
            this.cmOk.TabIndex = 1;
            this.cmOk.Text = "&OK";
            this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
            // 
            // theGrid
            // 
            this.theGrid.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.theGrid.Location = new System.Drawing.Point(12, 12);
            this.theGrid.Name = "theGrid";
            this.theGrid.Size = new System.Drawing.Size(414, 413);
            this.theGrid.TabIndex = 35;
            // 
            // theRD8000Control
            // 
            this.theRD8000Control.OnChange += new Ixtador.Tools.RD8000Control.RD8000ChangedHandler(this.theRD8000Control_OnChange);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit1.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseFont = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // dlgFillAttributes
            // 
            this.AcceptButton = this.cmOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmCancel;
            this.ClientSize = new System.Drawing.Size(438, 485);
            this.Controls.Add(this.theGrid);
            this.Controls.Add(this.cmCancel);
            this.Controls.Add(this.cmOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgFillAttributes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attributs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgFillAttributes_FormClosing);
            this.Load += new System.EventHandler(this.dlgFillAttributes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.theGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cmCancel;
        private DevExpress.XtraEditors.SimpleButton cmOk;
        private DevExpress.XtraVerticalGrid.VGridControl theGrid;
        private Ixtador.Tools.RD8000Control theRD8000Control;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}
