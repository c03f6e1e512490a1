/*
 * Shows the product name and version taken from Application; its single button both accepts and
 * cancels.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObsaNex.Windows
{
    public partial class dlgAbout : XtraForm
    {
        public dlgAbout()
        {
            InitializeComponent();
            lProduct.Text = Application.ProductName;
            lVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
