using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Ixtador.Tools;

namespace ObsaNex.Windows
{
    /// <summary>
    /// Nouveau projet : nom, description et formulaire de saisie terrain (.fdi) pris dans
    /// UserSettings.DiccoPath.
    /// </summary>
    public partial class dlgCreateProject : XtraForm
    {
        public dlgCreateProject()
        {
            InitializeComponent();

            string[] files = Directory.GetFiles(UserSettings.DiccoPath, "*.fdi");
            Array.Sort(files, new AlphanumComparatorFast());
            foreach (string file in files)
                cbDicco.Properties.Items.Add(Path.GetFileName(file));
            if (files.Length > 0)
                cbDicco.SelectedIndex = 0;
        }

        public string ProjectName
        {
            get { return eName.Text.Trim(); }
        }

        public string Description
        {
            get { return eDescription.Text; }
        }

        /// <summary>
        /// Chemin complet du formulaire choisi, null sans formulaire.
        /// </summary>
        public string DicoPath
        {
            get { return cbDicco.SelectedItem == null ? null : Path.Combine(UserSettings.DiccoPath, (string)cbDicco.SelectedItem); }
        }

        /// <summary>
        /// Le nom donne celui du fichier .agi : sans nom, la boîte reste ouverte.
        /// </summary>
        private void cmOk_Click(object sender, EventArgs e)
        {
            if (ProjectName.Length == 0)
                eName.Focus();
            else
                DialogResult = DialogResult.OK;
        }
    }
}
