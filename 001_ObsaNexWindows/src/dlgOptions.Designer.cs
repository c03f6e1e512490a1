namespace ObsaNex.Windows
{
	partial class dlgOptions
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
			this.cmOk = new DevExpress.XtraEditors.SimpleButton();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.cbProjection = new DevExpress.XtraEditors.ComboBoxEdit();
			this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
			this.cbDifferentiel = new DevExpress.XtraEditors.ComboBoxEdit();
			this.sePDOPMax = new DevExpress.XtraEditors.SpinEdit();
			this.spHAntenne = new DevExpress.XtraEditors.SpinEdit();
			this.cbActivateGPS = new DevExpress.XtraEditors.CheckEdit();
			this.cbGPSSerialSpeed = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbGPSSerial = new DevExpress.XtraEditors.ComboBoxEdit();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.ceActivateRD8000 = new DevExpress.XtraEditors.CheckEdit();
			this.cbComRD8000 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.eAgiPath = new DevExpress.XtraEditors.ButtonEdit();
			this.eDiccoPath = new DevExpress.XtraEditors.ButtonEdit();
			this.tmEnabler = new System.Windows.Forms.Timer(this.components);
			DevExpress.XtraEditors.LabelControl labelControl14 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl15 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl Label4 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl3 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl2 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl7 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl4 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl5 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl6 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbProjection.Properties)).BeginInit();
			this.xtraTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbDifferentiel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sePDOPMax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spHAntenne.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbActivateGPS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbGPSSerialSpeed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbGPSSerial.Properties)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceActivateRD8000.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbComRD8000.Properties)).BeginInit();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eAgiPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eDiccoPath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl14
			// 
			labelControl14.Location = new System.Drawing.Point(18, 48);
			labelControl14.Name = "labelControl14";
			labelControl14.Size = new System.Drawing.Size(72, 13);
			labelControl14.TabIndex = 42;
			labelControl14.Text = "Port série GPS:";
			// 
			// labelControl15
			// 
			labelControl15.Location = new System.Drawing.Point(18, 74);
			labelControl15.Name = "labelControl15";
			labelControl15.Size = new System.Drawing.Size(88, 13);
			labelControl15.TabIndex = 44;
			labelControl15.Text = "Vitesse GPS (Bds):";
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(18, 116);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(186, 13);
			labelControl1.TabIndex = 50;
			labelControl1.Text = "Hauteur d'antenne (centre de phase) :";
			// 
			// Label4
			// 
			Label4.Location = new System.Drawing.Point(18, 142);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(57, 13);
			Label4.TabIndex = 51;
			Label4.Text = "PDOP Max :";
			// 
			// labelControl3
			// 
			labelControl3.Location = new System.Drawing.Point(299, 116);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(33, 13);
			labelControl3.TabIndex = 52;
			labelControl3.Text = "Mètres";
			// 
			// labelControl2
			// 
			labelControl2.Location = new System.Drawing.Point(18, 172);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(60, 13);
			labelControl2.TabIndex = 56;
			labelControl2.Text = "Différentiel :";
			// 
			// labelControl7
			// 
			labelControl7.Location = new System.Drawing.Point(21, 21);
			labelControl7.Name = "labelControl7";
			labelControl7.Size = new System.Drawing.Size(197, 13);
			labelControl7.TabIndex = 39;
			labelControl7.Text = "Dossier des formulaires de saisie terrain :";
			// 
			// labelControl4
			// 
			labelControl4.Location = new System.Drawing.Point(21, 80);
			labelControl4.Name = "labelControl4";
			labelControl4.Size = new System.Drawing.Size(196, 13);
			labelControl4.TabIndex = 41;
			labelControl4.Text = "Dossier de sauvegarde des projets (.agi)";
			// 
			// labelControl5
			// 
			labelControl5.Location = new System.Drawing.Point(18, 48);
			labelControl5.Name = "labelControl5";
			labelControl5.Size = new System.Drawing.Size(94, 13);
			labelControl5.TabIndex = 51;
			labelControl5.Text = "Port série RD 8000:";
			// 
			// labelControl6
			// 
			labelControl6.Location = new System.Drawing.Point(18, 18);
			labelControl6.Name = "labelControl6";
			labelControl6.Size = new System.Drawing.Size(114, 13);
			labelControl6.TabIndex = 38;
			labelControl6.Text = "Système de projection :";
			// 
			// cmCancel
			// 
			this.cmCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmCancel.Location = new System.Drawing.Point(309, 412);
			this.cmCancel.Name = "cmCancel";
			this.cmCancel.Size = new System.Drawing.Size(75, 23);
			this.cmCancel.TabIndex = 30;
			this.cmCancel.Text = "&Annuler";
			// 
			// cmOk
			// 
			this.cmOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmOk.Location = new System.Drawing.Point(228, 412);
			this.cmOk.Name = "cmOk";
			this.cmOk.Size = new System.Drawing.Size(75, 23);
			this.cmOk.TabIndex = 29;
			this.cmOk.Text = "&OK";
			this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage3;
			this.xtraTabControl1.Size = new System.Drawing.Size(374, 394);
			this.xtraTabControl1.TabIndex = 45;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage2,
            this.xtraTabPage1});
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.cbProjection);
			this.xtraTabPage3.Controls.Add(labelControl6);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(368, 366);
			this.xtraTabPage3.Text = "Cartographie";
			// 
			// cbProjection
			// 
			this.cbProjection.Location = new System.Drawing.Point(18, 33);
			this.cbProjection.Name = "cbProjection";
			this.cbProjection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbProjection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbProjection.Size = new System.Drawing.Size(314, 20);
			this.cbProjection.TabIndex = 39;
			// 
			// xtraTabPage4
			// 
			this.xtraTabPage4.Controls.Add(this.cbDifferentiel);
			this.xtraTabPage4.Controls.Add(labelControl2);
			this.xtraTabPage4.Controls.Add(this.sePDOPMax);
			this.xtraTabPage4.Controls.Add(this.spHAntenne);
			this.xtraTabPage4.Controls.Add(labelControl3);
			this.xtraTabPage4.Controls.Add(Label4);
			this.xtraTabPage4.Controls.Add(labelControl1);
			this.xtraTabPage4.Controls.Add(this.cbActivateGPS);
			this.xtraTabPage4.Controls.Add(this.cbGPSSerialSpeed);
			this.xtraTabPage4.Controls.Add(labelControl15);
			this.xtraTabPage4.Controls.Add(this.cbGPSSerial);
			this.xtraTabPage4.Controls.Add(labelControl14);
			this.xtraTabPage4.Name = "xtraTabPage4";
			this.xtraTabPage4.Size = new System.Drawing.Size(368, 366);
			this.xtraTabPage4.Text = "GPS";
			// 
			// cbDifferentiel
			// 
			this.cbDifferentiel.Location = new System.Drawing.Point(210, 165);
			this.cbDifferentiel.Name = "cbDifferentiel";
			this.cbDifferentiel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbDifferentiel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbDifferentiel.Size = new System.Drawing.Size(128, 20);
			this.cbDifferentiel.TabIndex = 55;
			// 
			// sePDOPMax
			// 
			this.sePDOPMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.sePDOPMax.Location = new System.Drawing.Point(210, 139);
			this.sePDOPMax.Name = "sePDOPMax";
			this.sePDOPMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.sePDOPMax.Properties.IsFloatValue = false;
			this.sePDOPMax.Properties.Mask.EditMask = "N00";
			this.sePDOPMax.Properties.MaxValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.sePDOPMax.Size = new System.Drawing.Size(83, 20);
			this.sePDOPMax.TabIndex = 54;
			// 
			// spHAntenne
			// 
			this.spHAntenne.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spHAntenne.Location = new System.Drawing.Point(210, 113);
			this.spHAntenne.Name = "spHAntenne";
			this.spHAntenne.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spHAntenne.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spHAntenne.Size = new System.Drawing.Size(83, 20);
			this.spHAntenne.TabIndex = 53;
			// 
			// cbActivateGPS
			// 
			this.cbActivateGPS.Location = new System.Drawing.Point(16, 23);
			this.cbActivateGPS.Name = "cbActivateGPS";
			this.cbActivateGPS.Properties.Caption = "Activer le GPS";
			this.cbActivateGPS.Size = new System.Drawing.Size(317, 19);
			this.cbActivateGPS.TabIndex = 49;
			// 
			// cbGPSSerialSpeed
			// 
			this.cbGPSSerialSpeed.Location = new System.Drawing.Point(210, 71);
			this.cbGPSSerialSpeed.Name = "cbGPSSerialSpeed";
			this.cbGPSSerialSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbGPSSerialSpeed.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbGPSSerialSpeed.Size = new System.Drawing.Size(128, 20);
			this.cbGPSSerialSpeed.TabIndex = 43;
			// 
			// cbGPSSerial
			// 
			this.cbGPSSerial.Location = new System.Drawing.Point(210, 45);
			this.cbGPSSerial.Name = "cbGPSSerial";
			this.cbGPSSerial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbGPSSerial.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbGPSSerial.Size = new System.Drawing.Size(128, 20);
			this.cbGPSSerial.TabIndex = 41;
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.ceActivateRD8000);
			this.xtraTabPage2.Controls.Add(this.cbComRD8000);
			this.xtraTabPage2.Controls.Add(labelControl5);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(368, 366);
			this.xtraTabPage2.Text = "RD 8000";
			// 
			// ceActivateRD8000
			// 
			this.ceActivateRD8000.Location = new System.Drawing.Point(16, 23);
			this.ceActivateRD8000.Name = "ceActivateRD8000";
			this.ceActivateRD8000.Properties.Caption = "Activer le détecteur";
			this.ceActivateRD8000.Size = new System.Drawing.Size(317, 19);
			this.ceActivateRD8000.TabIndex = 52;
			// 
			// cbComRD8000
			// 
			this.cbComRD8000.Location = new System.Drawing.Point(210, 45);
			this.cbComRD8000.Name = "cbComRD8000";
			this.cbComRD8000.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbComRD8000.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbComRD8000.Size = new System.Drawing.Size(128, 20);
			this.cbComRD8000.TabIndex = 50;
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(labelControl4);
			this.xtraTabPage1.Controls.Add(this.eAgiPath);
			this.xtraTabPage1.Controls.Add(labelControl7);
			this.xtraTabPage1.Controls.Add(this.eDiccoPath);
			this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(18);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Padding = new System.Windows.Forms.Padding(18);
			this.xtraTabPage1.Size = new System.Drawing.Size(368, 366);
			this.xtraTabPage1.Text = "Dossiers";
			// 
			// eAgiPath
			// 
			this.eAgiPath.Location = new System.Drawing.Point(21, 99);
			this.eAgiPath.Name = "eAgiPath";
			this.eAgiPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.eAgiPath.Size = new System.Drawing.Size(326, 20);
			this.eAgiPath.TabIndex = 42;
			this.eAgiPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.eAgiPath_ButtonClick);
			// 
			// eDiccoPath
			// 
			this.eDiccoPath.Location = new System.Drawing.Point(21, 40);
			this.eDiccoPath.Name = "eDiccoPath";
			this.eDiccoPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.eDiccoPath.Size = new System.Drawing.Size(326, 20);
			this.eDiccoPath.TabIndex = 40;
			this.eDiccoPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.eDiccoPath_ButtonClick);
			// 
			// tmEnabler
			// 
			this.tmEnabler.Enabled = true;
			this.tmEnabler.Interval = 500;
			// 
			// dlgOptions
			// 
			this.AcceptButton = this.cmOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmCancel;
			this.ClientSize = new System.Drawing.Size(396, 447);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.cmCancel);
			this.Controls.Add(this.cmOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.dlgOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage3.ResumeLayout(false);
			this.xtraTabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbProjection.Properties)).EndInit();
			this.xtraTabPage4.ResumeLayout(false);
			this.xtraTabPage4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbDifferentiel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sePDOPMax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spHAntenne.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbActivateGPS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbGPSSerialSpeed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbGPSSerial.Properties)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceActivateRD8000.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbComRD8000.Properties)).EndInit();
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.eAgiPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eDiccoPath.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.SimpleButton cmCancel;
		private DevExpress.XtraEditors.SimpleButton cmOk;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
		internal DevExpress.XtraEditors.ComboBoxEdit cbGPSSerialSpeed;
		internal DevExpress.XtraEditors.ComboBoxEdit cbGPSSerial;
		private DevExpress.XtraEditors.CheckEdit cbActivateGPS;
		private System.Windows.Forms.Timer tmEnabler;
		internal DevExpress.XtraEditors.ComboBoxEdit cbDifferentiel;
		private DevExpress.XtraEditors.SpinEdit sePDOPMax;
		private DevExpress.XtraEditors.SpinEdit spHAntenne;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraEditors.ButtonEdit eDiccoPath;
		private DevExpress.XtraEditors.ButtonEdit eAgiPath;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.CheckEdit ceActivateRD8000;
		internal DevExpress.XtraEditors.ComboBoxEdit cbComRD8000;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private DevExpress.XtraEditors.ComboBoxEdit cbProjection;
	}
}
