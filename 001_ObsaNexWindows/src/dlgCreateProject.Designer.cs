namespace ObsaNex.Windows
{
    partial class dlgCreateProject
    {
        private void InitializeComponent()
        {
            this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            this.eName = new DevExpress.XtraEditors.TextEdit();
            this.eDescription = new DevExpress.XtraEditors.TextEdit();
            this.cbDicco = new DevExpress.XtraEditors.ComboBoxEdit();
            DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.LabelControl labelControl2 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.LabelControl labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.eName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDicco.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(12, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(76, 13);
            labelControl1.TabIndex = 10;
            labelControl1.Text = "Nom du projet :";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(12, 41);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(60, 13);
            labelControl2.TabIndex = 11;
            labelControl2.Text = "Description :";
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(12, 67);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(143, 13);
            labelControl3.TabIndex = 12;
            labelControl3.Text = "Formulaire de saisie terrain :";
            // 
            // eName
            // 
            this.eName.Location = new System.Drawing.Point(170, 12);
            this.eName.Name = "eName";
            this.eName.Size = new System.Drawing.Size(214, 20);
            this.eName.TabIndex = 0;
            // 
            // eDescription
            // 
            this.eDescription.Location = new System.Drawing.Point(170, 38);
            this.eDescription.Name = "eDescription";
            this.eDescription.Size = new System.Drawing.Size(214, 20);
            this.eDescription.TabIndex = 1;
            // 
            // cbDicco
            // 
            this.cbDicco.Location = new System.Drawing.Point(170, 64);
            this.cbDicco.Name = "cbDicco";
            this.cbDicco.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDicco.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbDicco.Size = new System.Drawing.Size(214, 20);
            this.cbDicco.TabIndex = 2;
            // 
            // cmCancel
            // 
            this.cmCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmCancel.Location = new System.Drawing.Point(309, 102);
            this.cmCancel.Name = "cmCancel";
            this.cmCancel.Size = new System.Drawing.Size(75, 23);
            this.cmCancel.TabIndex = 4;
            this.cmCancel.Text = "&Annuler";
            // 
            // cmOk
            // 
            this.cmOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmOk.Location = new System.Drawing.Point(228, 102);
            this.cmOk.Name = "cmOk";
            this.cmOk.Size = new System.Drawing.Size(75, 23);
            this.cmOk.TabIndex = 3;
            this.cmOk.Text = "&OK";
            this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
            // 
            // dlgCreateProject
            // 
            this.AcceptButton = this.cmOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmCancel;
            this.ClientSize = new System.Drawing.Size(396, 137);
            this.Controls.Add(labelControl1);
            this.Controls.Add(labelControl2);
            this.Controls.Add(labelControl3);
            this.Controls.Add(this.eName);
            this.Controls.Add(this.eDescription);
            this.Controls.Add(this.cbDicco);
            this.Controls.Add(this.cmCancel);
            this.Controls.Add(this.cmOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgCreateProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nouveau projet";
            ((System.ComponentModel.ISupportInitialize)(this.eName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDicco.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton cmCancel;
        private DevExpress.XtraEditors.SimpleButton cmOk;
        private DevExpress.XtraEditors.TextEdit eName;
        private DevExpress.XtraEditors.TextEdit eDescription;
        private DevExpress.XtraEditors.ComboBoxEdit cbDicco;
    }
}
