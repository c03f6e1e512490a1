/*
 * Edits the user settings in a modal options dialog. The constructor fills every choice list, the
 * Load handler copies the current UserSettings values into the editors, and the OK button's click
 * handler writes the edited values back, while Cancel writes nothing. The lists must be filled
 * before Load runs, because loading selects entries by index or by matching text. Each folder
 * field's button opens a folder browser that starts at the field's current path.
 */
using System;
using System.Windows.Forms;
using MapSuite;
using MapSuite.Projection.Custom;

using DevExpress.XtraEditors;

namespace ObsaNex.Windows
{
	public partial class dlgOptions : XtraForm
	{
        public dlgOptions()
		{
			InitializeComponent();

            foreach (ObsaNex.Core.TELTEREXProjectionStyle ks in ObsaNex.Core.TELTEREXProjectionStyle.GetListStyle())
				cbProjection.Properties.Items.Add(ks);

            cbGPSSerial.Properties.Items.Add("(aucun)");

            // With "(aucun)" at index 0, COM1 to COM49 land at indexes 1 to 49, so an index equals
            // its port number: a stored port of 3 selects "COM3", and 0 means no port.
            for (int i = 1; i < 50; i++)
                cbGPSSerial.Properties.Items.Add(string.Format("COM{0}", i));

            cbGPSSerialSpeed.Properties.Items.Add("1200");
            cbGPSSerialSpeed.Properties.Items.Add("2400");
            cbGPSSerialSpeed.Properties.Items.Add("4800");
            cbGPSSerialSpeed.Properties.Items.Add("9600");
            cbGPSSerialSpeed.Properties.Items.Add("14400");
            cbGPSSerialSpeed.Properties.Items.Add("19200");
            cbGPSSerialSpeed.Properties.Items.Add("38400");
            cbGPSSerialSpeed.Properties.Items.Add("56000");
            cbGPSSerialSpeed.Properties.Items.Add("115200");

            foreach (DiffentialMode mode in Enum.GetValues(typeof(DiffentialMode)))
            {
                // A mode whose ToName call throws is left out of the list.
                try
                {
                    cbDifferentiel.Properties.Items.Add(mode.ToName());
                }
                catch {}
            }

            cbComRD8000.Properties.Items.Add("(aucun)");
            for (int i = 1; i < 50; i++)
                cbComRD8000.Properties.Items.Add(string.Format("COM{0}", i));


        }

        private void dlgOptions_Load(object sender, EventArgs e)
		{
            cbProjection.SelectedItem = ObsaNex.Core.TELTEREXProjectionStyle.ProjectionStyleFromEnum(UserSettings.Projection);

            cbActivateGPS.Checked = UserSettings.GpsActive;
            cbGPSSerial.SelectedIndex = (int) UserSettings.GpsSerial;
            // The speed is chosen by its text, so it has to match one of the listed strings: 9600
            // selects "9600".
            cbGPSSerialSpeed.SelectedItem = UserSettings.GpsSerialSpeed.ToString();
            spHAntenne.Value = (decimal)UserSettings.HauteurAntenne;
            sePDOPMax.Value = (decimal)UserSettings.PDOPMax;

            cbDifferentiel.SelectedItem = UserSettings.DiffentialFilter.ToName();


			eDiccoPath.Text = UserSettings.DiccoPath;
			eAgiPath.Text = UserSettings.ProjectPath;

            ceActivateRD8000.Checked = UserSettings.RD8000Active;
            cbComRD8000.SelectedIndex = (int) UserSettings.RD8000Serial;
        }

        private void cmOk_Click(object sender, EventArgs e)
		{
            // The button's DialogResult is OK, so the form closes after this handler has stored
            // the values.
            UserSettings.Projection = ((ObsaNex.Core.TELTEREXProjectionStyle)cbProjection.SelectedItem).MapSuiteProjection;

            UserSettings.GpsActive = cbActivateGPS.Checked;
            UserSettings.GpsSerial = cbGPSSerial.SelectedIndex;
            // The selected speed text is parsed back to a number, so "115200" gives 115200.
            UserSettings.GpsSerialSpeed = int.Parse((string)cbGPSSerialSpeed.SelectedItem);
            UserSettings.HauteurAntenne = (double)spHAntenne.Value;
            UserSettings.PDOPMax = (int) sePDOPMax.Value;
            // The mode is found again from the same ToName text that the list shows and that Load
            // selected.
            UserSettings.DiffentialFilter = DiffentialModeHelper.getDifferentialModeFromDescription(cbDifferentiel.SelectedItem as string);

            UserSettings.DiccoPath = eDiccoPath.Text;
            UserSettings.ProjectPath = eAgiPath.Text;

            UserSettings.RD8000Active = ceActivateRD8000.Checked;
            UserSettings.RD8000Serial = cbComRD8000.SelectedIndex;
        }

        private void eDiccoPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Cancelling the browser leaves the field's text unchanged, and the using block
			// disposes the dialog either way.
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = eDiccoPath.Text;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					eDiccoPath.Text = dlg.SelectedPath;
				}
			}
		}

        private void eAgiPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = eAgiPath.Text;

                // Only an OK result replaces the project folder path.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    eAgiPath.Text = dlg.SelectedPath;
                }
            }
        }
    }
}
