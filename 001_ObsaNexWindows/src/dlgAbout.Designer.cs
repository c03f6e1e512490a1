namespace ObsaNex.Windows
{
    partial class dlgAbout
    {
        private void InitializeComponent()
        {
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            this.lProduct = new DevExpress.XtraEditors.LabelControl();
            this.lVersion = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lProduct
            // 
            this.lProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProduct.Appearance.Options.UseFont = true;
            this.lProduct.Location = new System.Drawing.Point(12, 12);
            this.lProduct.Name = "lProduct";
            this.lProduct.Size = new System.Drawing.Size(260, 19);
            this.lProduct.TabIndex = 1;
            // 
            // lVersion
            // 
            this.lVersion.Location = new System.Drawing.Point(12, 42);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(260, 13);
            this.lVersion.TabIndex = 2;
            // 
            // cmOk
            // 
            this.cmOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmOk.Location = new System.Drawing.Point(197, 72);
            this.cmOk.Name = "cmOk";
            this.cmOk.Size = new System.Drawing.Size(75, 23);
            this.cmOk.TabIndex = 0;
            this.cmOk.Text = "&OK";
            // 
            // dlgAbout
            // 
            this.AcceptButton = this.cmOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmOk;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.lProduct);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.cmOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "À propos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton cmOk;
        private DevExpress.XtraEditors.LabelControl lProduct;
        private DevExpress.XtraEditors.LabelControl lVersion;
    }
}
