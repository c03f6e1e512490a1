/*
 * Shows a fixed modal dialog whose labels, two links and two buttons take their text and layout
 * from resources. OK and Cancel close it with the matching DialogResult. Opening the second link
 * is redirected to a fixed address.
 */
namespace ObsaNex.Windows
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;

    public class dlgSerialAlert : XtraForm
    {
        private IContainer components;
        private SimpleButton cmCancel;
        private SimpleButton cmOk;

        public dlgSerialAlert()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting e.EditValue here replaces the link text loaded from resources, so the fixed
        /// address is what gets opened.
        /// </summary>
        private void hyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.EditValue = "http://www.shop.example/accessoire.php?id=223&retouraccessoire=article.php?id=961";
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSerialAlert));
            this.cmCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmOk = new DevExpress.XtraEditors.SimpleButton();
            DevExpress.XtraEditors.LabelControl labelControl2 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            DevExpress.XtraEditors.LabelControl labelControl3 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2 = new DevExpress.XtraEditors.HyperLinkEdit();
            DevExpress.XtraEditors.LabelControl labelControl4 = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.LabelControl labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(hyperLinkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(hyperLinkEdit1, "hyperLinkEdit1");
            hyperLinkEdit1.Name = "hyperLinkEdit1";
            hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
            hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            // 
            // hyperLinkEdit2
            // 
            resources.ApplyResources(hyperLinkEdit2, "hyperLinkEdit2");
            hyperLinkEdit2.Name = "hyperLinkEdit2";
            hyperLinkEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit2.Properties.Appearance.BackColor")));
            hyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hyperLinkEdit2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(hyperLinkEdit2_OpenLink);
            // 
            // labelControl4
            // 
            resources.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            // 
            // labelControl5
            // 
            resources.ApplyResources(labelControl5, "labelControl5");
            labelControl5.Name = "labelControl5";
            // 
            // cmCancel
            // 
            resources.ApplyResources(cmCancel, "cmCancel");
            cmCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmCancel.Name = "cmCancel";
            // 
            // cmOk
            // 
            resources.ApplyResources(cmOk, "cmOk");
            cmOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            cmOk.Name = "cmOk";
            // 
            // dlgSerialAlert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(labelControl5);
            this.Controls.Add(cmCancel);
            this.Controls.Add(labelControl4);
            this.Controls.Add(cmOk);
            this.Controls.Add(hyperLinkEdit2);
            this.Controls.Add(labelControl3);
            this.Controls.Add(labelControl1);
            this.Controls.Add(labelControl2);
            this.Controls.Add(hyperLinkEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSerialAlert";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(hyperLinkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
