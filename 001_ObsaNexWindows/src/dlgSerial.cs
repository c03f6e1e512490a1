/*
 * Asks for a serial number, prefilling it from the clipboard when that text already validates, and
 * saves it to the user settings when OK is clicked with a valid value.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Ixtador.Tools;
using DevExpress.XtraEditors.Controls;

namespace ObsaNex.Windows {
    public partial class dlgSerial : XtraForm {
        public dlgSerial() {
            InitializeComponent();
        }

        private void dlgSerial_Load(object sender, EventArgs e) {
            eSerial1.Focus();
            // Chercher si le numér de série est dans le presse-papier
            string sn = Clipboard.GetText();
            // Clipboard text is copied in only if ValidateLicense accepts it with 4 as the second
            // argument, so unrelated clipboard content never appears.
            if (SerialNumber.ValidateLicense(sn, 4)) {
                eSerial1.Text = sn;
            }
        }

        private void cmOk_Click(object sender, EventArgs e) {
            string SN = eSerial1.Text;
            string SN2 = eSerial1.Text;
            // A 29-character entry is validated on its first 23 characters only, yet the full text
            // in SN is what gets saved; any other length is validated as typed.
            if (SN2.Length == 29)
                SN2 = SN2.Substring(0, 23);

            if (SerialNumber.ValidateLicense(SN2, 4)) {
                UserSettings.SerialNum = SN;
                UserSettings.Save();
                XtraMessageBox.Show(this, "Enregistrement réussi.\nMerci d'avoir enregistré votre version d'ObsaNex for Windows.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            } else {
                // Cancel on the warning closes the dialog with Cancel.
                if (XtraMessageBox.Show(this, "Numéro de série invalide. Merci de vérifier votre saisie.", Application.ProductName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel) {
                    DialogResult = DialogResult.Cancel;
                } else {
                    // None keeps the dialog open for another try.
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void hyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e) {
            // Supplies the address opened by the second link, in place of the editor's own value.
            e.EditValue = "http://www.shop.example/accessoire.php?id=223&retouraccessoire=article.php?id=961";
        }
    }
}
