/*
 * Builds a one-row entry form for the attributes of an agiEntity from the column list of its
 * agiClass, and copies the entered values back into the entity's Attrib when OK is clicked. On
 * load, the dictionary named by DicName is loaded if one is given. A DataTable then gets one typed
 * column per supported attribute type, and a second pass swaps in combo, date, time or file-browse
 * editors for the matching grid rows. When an RD8000 device is enabled in the user settings it is
 * started on load, its change events fill six named cells of the single row, and it is stopped as
 * the form closes. AgiClass must be set before the form loads and AE before OK is clicked, since
 * both are dereferenced without checks.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ObsaNex.file.agi;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using System.Drawing;
using Ixtador.Tools;
using ObsaNex.file.fdi;

namespace ObsaNex.Windows {
    public partial class dlgFillAttributes : XtraForm {

        /// <summary>
        /// AE receives the edited values in cmOk_Click, while AgiClass supplies the columns that
        /// both Load and cmOk_Click iterate.
        /// </summary>
        public agiEntity AE = null;
        public agiClass AgiClass = null;
        /// <summary>
        /// Used only as the default value of a column named exactly "Name", so the entity name
        /// appears prefilled.
        /// </summary>
        public string AE_Name = "";
        /// <summary>
        /// A file name combined with UserSettings.DiccoPath in Load; null or empty leaves dico
        /// null, so dimension rows keep the plain text editor.
        /// </summary>
        public string DicName = null;
        public fdiDicco dico = null;

        public dlgFillAttributes() {
            InitializeComponent();
            // The same Font instance is assigned to every appearance of the grid, so cells and
            // captions share one 16-point size.
            SetGridFont(new Font("Tahoma", 16.0f));
            theGrid.ShowButtonMode = ShowButtonModeEnum.Default;
        }

        private void SetGridFont(Font font) {
            foreach (DevExpress.Utils.AppearanceObject o in theGrid.Appearance) {
                o.Font = font;
            }
        }

        private void dlgFillAttributes_Load(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(DicName)) {
                dico = fdiDicco.load(Path.Combine(UserSettings.DiccoPath, DicName));
            }

            DataTable dt = new DataTable();
            foreach (agiColumn c in AgiClass.ListColumn) {
                string tt = "";
                object defaultValue = null;
                // String, dimension, subdimension, date and time attributes all become String
                // columns, and real becomes Decimal with default 0. Any other type gets no column
                // and is also skipped in cmOk_Click.
                switch (c.ac) {
                case AttribType.ac_string:
                    tt = "System.String";
                    break;
                case AttribType.ac_real:
                    tt = "System.Decimal";
                    defaultValue = 0;
                    break;
                case AttribType.ac_dimension:
                case AttribType.ac_subdimension:
                case AttribType.ac_date:
                case AttribType.ac_time:
                    tt = "System.String";
                    break;
                default:
                    break;
                }  
                // Ajout d'une colonne dans la grille
                if (tt != "") {
                    DataColumn dc = new DataColumn(c.name, Type.GetType(tt));
                    dt.Columns.Add(dc);
                    if (defaultValue != null) {
                        dc.DefaultValue = defaultValue;
                    } else if (c.name == "Name") {
                        dc.DefaultValue = AE_Name;
                    }
                }
            }
            #region De nouvelle colonne pour la grille de saisie d'attributs
            // Exactly one row is added before binding; the single-record layout shows it, and
            // cmOk_Click and SetRD8000Values always read Rows[0].
            DataRow row = dt.NewRow();
            dt.Rows.Add(row);
            theGrid.DataSource = dt;
            // colonnes spéciales
            foreach (agiColumn c in AgiClass.ListColumn) {
                switch (c.ac) {
                case AttribType.ac_dimension:
                    // A dimension row gets a drop-down only when a dictionary is loaded and it
                    // returns a menu attribute for this class and column; the list holds each menu
                    // item's Item text.
                    if (dico != null) {
                        fdiAttribute_Menu att = dico.GetAttributeByNames(AgiClass.Name, c.name) as fdiAttribute_Menu;
                        if (att != null) {
                            // Un menu
                            RepositoryItemComboBox item = this.theGrid.RepositoryItems.Add("ComboBoxEdit") as RepositoryItemComboBox;
                            item.AppearanceDropDown.Font = new Font("Tahoma", 16.0f);
                            item.AppearanceDropDown.Options.UseFont = true;
                            foreach (fdiMenuItem menu in att.Items) {
                                item.Items.Add(menu.Item);
                            }
                            this.theGrid.Rows["row" + c.name].Properties.RowEdit = item;
                        }
                    }
                    break;
                case AttribType.ac_date:
                    // Un DateEdit
                    RepositoryItemDateEdit dateRepositoryItem = this.theGrid.RepositoryItems.Add("DateEdit") as RepositoryItemDateEdit;
                    // The underlying column stays a String column; the mask only controls how the
                    // date is edited and shown.
                    dateRepositoryItem.Mask.EditMask = "dd/MM/yyyy";
                    dateRepositoryItem.Mask.UseMaskAsDisplayFormat = true;
                    dateRepositoryItem.AppearanceDropDown.Font = new Font("Tahoma", 16.0f);
                    dateRepositoryItem.AppearanceDropDown.Options.UseFont = true;
                    this.theGrid.Rows["row" + c.name].Properties.RowEdit = dateRepositoryItem;
                    break;
                case AttribType.ac_time:
                    // Un TimeEdit
                    RepositoryItemTimeEdit timeRepositoryItem = this.theGrid.RepositoryItems.Add("TimeEdit") as RepositoryItemTimeEdit;
                    timeRepositoryItem.Mask.EditMask = "HH:mm:ss";
                    timeRepositoryItem.Mask.UseMaskAsDisplayFormat = true;
                    timeRepositoryItem.AppearanceDropDown.Font = new Font("Tahoma", 16.0f);
                    timeRepositoryItem.AppearanceDropDown.Options.UseFont = true;
                    this.theGrid.Rows["row" + c.name].Properties.RowEdit = timeRepositoryItem;
                    break;
                case AttribType.ac_subdimension:
                    // Un ButtonEdit pour la recherche de fichiers
                    RepositoryItemButtonEdit redit = this.theGrid.RepositoryItems.Add("ButtonEdit") as RepositoryItemButtonEdit;
                    // Each subdimension row gets its own ButtonEdit item, whose button opens the
                    // file picker in redit_ButtonClick.
                    redit.ButtonClick += redit_ButtonClick;
                    this.theGrid.Rows["row" + c.name].Properties.RowEdit = redit;
                    break;
                default:
                    break;
                }
            }
            #endregion

            // Start runs only when the device is active, has a positive serial and is not already
            // open. A failure is reported and does not stop the form from loading.
            try {
                // Connection automatique au RD8000 si nécessaire
                if (UserSettings.RD8000Active && UserSettings.RD8000Serial > 0 && !theRD8000Control.IsOpen) {
                    theRD8000Control.Start(UserSettings.RD8000Serial, 115200);
                }
            } catch (Exception ex) {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Writes the chosen .jpg path into the editor that raised the click; cancelling the picker
        /// leaves the value unchanged.
        /// </summary>
        private void redit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Filter = "Photographie|*.jpg";
                if (dlg.ShowDialog() == DialogResult.OK) {
                    (sender as ButtonEdit).EditValue = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// Adds at most one level of inner exception message, clears both wait cursors so the box
        /// is usable, and falls back to a standard MessageBox if the XtraMessageBox call throws.
        /// </summary>
        private void ShowException(Exception ex) {
            string ss = ex.Message;
            if (ex.InnerException != null && ex.InnerException.Message != null)
                ss = ss + Environment.NewLine + ex.InnerException.Message;
            UseWaitCursor = false;
            Application.UseWaitCursor = false;
            try {
                XtraMessageBox.Show(this, ss, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch {
                MessageBox.Show(ss, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each supported column's value is copied under the same name from the single row into
        /// AE.Attrib. Cells never filled arrive as DBNull, and the form closes through the button's
        /// DialogResult of OK.
        /// </summary>
        private void cmOk_Click(object sender, EventArgs e) {
            #region Mettre à jour les attributs de l'objet avec la grille
            foreach (agiColumn c in AgiClass.ListColumn) {
                switch (c.ac) {
                case AttribType.ac_string:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                case AttribType.ac_real:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                case AttribType.ac_dimension:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                case AttribType.ac_date:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                case AttribType.ac_time:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                case AttribType.ac_subdimension:
                    AE.Attrib[c.name] = (theGrid.DataSource as DataTable).Rows[0][c.name];
                    break;
                default:
                    break;
                }
            }
            #endregion
        }

        private void theRD8000Control_OnChange(RD8000Control sender) {
            try {
                // Readings are applied only when valid, the dictionary file is capteur.fdi and the
                // class is mesure, each compared case-insensitively. Any exception here, including
                // a null class name, is reported instead of propagating.
                if (sender.Valid && string.Equals(DicName, "capteur.fdi", StringComparison.InvariantCultureIgnoreCase) 
                    && AgiClass.Name.Equals("mesure", StringComparison.InvariantCultureIgnoreCase)) {
                    SetRD8000Values(sender.ID, sender.Courant, sender.Gradient, sender.Profondeur, sender.Frequence, sender.Trame);
                }
            } catch (Exception ex) {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Writes into fixed column names. If the class lacks one of them, the indexer throws
        /// part-way, leaving earlier cells set, and the caller reports it. RefreshDataSource then
        /// makes the new values visible.
        /// </summary>
        private void SetRD8000Values(int id, int courant, int gradient, int profondeur, string frequence, string trame) {
            DataTable dt = theGrid.DataSource as DataTable;
            DataRow row = dt.Rows[0];
            row["ID"] = id;
            row["Courant"] = courant;
            row["Gradient"] = gradient;
            row["Profondeur"] = profondeur;
            row["Frequence"] = frequence;
            row["Trame"] = trame;
            theGrid.RefreshDataSource();
        }

        private void dlgFillAttributes_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Stop is called on every close, including Cancel and when Start never ran; errors
                // are only reported, so the close still proceeds.
                theRD8000Control.Stop();
            } catch (Exception ex) {
                ShowException(ex);
            }
        }
    }
}
