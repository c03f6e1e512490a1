using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObsaNex.file.agi;

namespace ObsaNex.Windows
{
    /// <summary>
    /// Choix de la classe de l'objet à créer parmi celles du projet AgiDoc.
    /// </summary>
    public partial class dlgCreateObject : XtraForm
    {
        public AgiDocument AgiDoc = null;
        public agiClass Class = null;

        public dlgCreateObject()
        {
            InitializeComponent();
        }

        private void dlgCreateObject_Load(object sender, EventArgs e)
        {
            foreach (agiClass cls in AgiDoc.ListClass)
            {
                cbClass.Properties.Items.Add(cls.Name);
                if (cbClass.SelectedIndex < 0)
                    cbClass.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sans classe choisie, la boîte reste ouverte.
        /// </summary>
        private void cmOk_Click(object sender, EventArgs e)
        {
            Class = cbClass.SelectedItem == null ? null : AgiDoc.ListClass.getClassByName((string)cbClass.SelectedItem);
            if (Class != null)
                DialogResult = DialogResult.OK;
        }
    }
}
