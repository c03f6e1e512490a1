namespace ObsaNex.Windows
{
    partial class dlgCreateObject
    {
        private void InitializeComponent()
        {
            this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            this.cbClass = new DevExpress.XtraEditors.ComboBoxEdit();
            DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbClass.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(12, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(103, 13);
            labelControl1.TabIndex = 10;
            labelControl1.Text = "Classe de l'objet :";
            // 
            // cbClass
            // 
            this.cbClass.Location = new System.Drawing.Point(130, 12);
            this.cbClass.Name = "cbClass";
            this.cbClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbClass.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbClass.Size = new System.Drawing.Size(214, 20);
            this.cbClass.TabIndex = 0;
            // 
            // cmCancel
            // 
            this.cmCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmCancel.Location = new System.Drawing.Point(269, 50);
            this.cmCancel.Name = "cmCancel";
            this.cmCancel.Size = new System.Drawing.Size(75, 23);
            this.cmCancel.TabIndex = 2;
            this.cmCancel.Text = "&Annuler";
            // 
            // cmOk
            // 
            this.cmOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmOk.Location = new System.Drawing.Point(188, 50);
            this.cmOk.Name = "cmOk";
            this.cmOk.Size = new System.Drawing.Size(75, 23);
            this.cmOk.TabIndex = 1;
            this.cmOk.Text = "&OK";
            this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
            // 
            // dlgCreateObject
            // 
            this.AcceptButton = this.cmOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmCancel;
            this.ClientSize = new System.Drawing.Size(356, 85);
            this.Controls.Add(labelControl1);
            this.Controls.Add(this.cbClass);
            this.Controls.Add(this.cmCancel);
            this.Controls.Add(this.cmOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgCreateObject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nouvel objet";
            this.Load += new System.EventHandler(this.dlgCreateObject_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbClass.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton cmCancel;
        private DevExpress.XtraEditors.SimpleButton cmOk;
        private DevExpress.XtraEditors.ComboBoxEdit cbClass;
    }
}
