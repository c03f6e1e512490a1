// Stand-in for DevExpress WinForms editors: each editor is the matching System.Windows.Forms control,
// its Properties (a repository item) passing on the settings the designer makes.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(text, caption, buttons, icon);
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject { Owner = this };
        }

        public AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button { }

    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            Appearance = new AppearanceObject { Owner = this };
        }

        public new AppearanceObject Appearance { get; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit { Owner = this }; }

        public RepositoryItemCheckEdit Properties { get; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit { Owner = this }; }

        public RepositoryItemTextEdit Properties { get; }
        /// <summary>
        /// Reading back always gives text: a null set here reads back as an empty string, while
        /// DevExpress keeps the object given as EditValue.
        /// </summary>
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
    }

    // A text box with a button at its right, which raises ButtonClick.
    public class ButtonEdit : UserControl
    {
        private readonly TextBox m_Text = new TextBox { Dock = DockStyle.Fill };

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { Properties.Owner = m_Text; }

        internal ButtonEdit(RepositoryItemButtonEdit properties)
        {
            Properties = properties;
            Bitmap dots = new Bitmap(12, 4);
            using (Graphics g = Graphics.FromImage(dots))
                for (int i = 0; i < 3; i++)
                    g.FillRectangle(Brushes.Black, 4 * i + 1, 1, 2, 2);
            // One button is shown whatever Properties.Buttons holds, while DevExpress draws a
            // button for each entry in the collection.
            Button button = new Button { Dock = DockStyle.Right, Width = 24, Image = dots };
            button.Click += (s, e) =>
            {
                ButtonPressedEventArgs args = new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton());
                ButtonClick?.Invoke(this, args);
                Properties.RaiseButtonClick(this, args);
            };
            m_Text.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(m_Text);
            Controls.Add(button);
            Height = m_Text.PreferredHeight;
        }

        public RepositoryItemButtonEdit Properties { get; }

        public override string Text { get => m_Text.Text; set => m_Text.Text = value; }

        public object EditValue { get => Text; set => Text = Convert.ToString(value); }

        public event ButtonPressedEventHandler ButtonClick;
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox { Owner = this };
            Properties.Items.Owner = this;
        }

        public RepositoryItemComboBox Properties { get; }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            // Minimum stays at 0, so negative values are refused, while DevExpress treats its
            // default MinValue and MaxValue of 0 as no limit.
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
            Properties = new RepositoryItemSpinEdit { Owner = this };
        }

        public RepositoryItemSpinEdit Properties { get; }
        public object EditValue { get => Value; set => Value = Convert.ToDecimal(value); }
    }

    // A link whose address the OpenLink handler may change before it is opened.
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit() { Properties = new RepositoryItem { Owner = this }; }

        public RepositoryItem Properties { get; }
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }

        public event OpenLinkEventHandler OpenLink;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            OpenLinkEventArgs args = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, args);
            if (!args.Handled)
                Process.Start(Convert.ToString(args.EditValue));
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit() { Properties = new RepositoryItemPictureEdit { Owner = this }; }

        public RepositoryItemPictureEdit Properties { get; }
        /// <summary>
        /// Any value that is not an Image, such as a byte array, clears the picture, while
        /// DevExpress also shows images given as bytes.
        /// </summary>
        public object EditValue { get => Image; set => Image = value as Image; }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }

        public RepositoryItem Properties { get; } = new RepositoryItem();
        public object EditValue { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum PictureSizeMode { Clip, Stretch, Zoom }

    public enum TextEditStyles { Standard, HideTextEditor }

    public enum ButtonPredefines { Ellipsis, Combo }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : System.Collections.Generic.List<EditorButton> { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object link) { EditValue = link; }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    // The items of a combo box, kept in step with the list the editor shows.
    public class ComboBoxItemCollection : System.Collections.ObjectModel.Collection<object>
    {
        internal ComboBox Owner;

        /// <summary>
        /// Only insertions reach the owner's list: removing, replacing or clearing items changes
        /// this collection alone, while DevExpress shows the items as they stand.
        /// </summary>
        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            Owner?.Items.Insert(index, item);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    // Kept only: input is not restricted by the mask.
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider { }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (TabPages.Contains(value)) SelectedTab = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraEditors.XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    // Shows the splash form on the calling thread until CloseForm.
    public class SplashScreenManager
    {
        private Form m_Form;

        public static SplashScreenManager Default { get; private set; }

        public static void ShowForm(Type type)
        {
            Form form = (Form)Activator.CreateInstance(type);
            Default = new SplashScreenManager { m_Form = form };
            form.Show();
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            Default.m_Form.Close();
            Default = null;
        }

        /// <summary>
        /// The fade, the delay and the parent form are ignored, while DevExpress honours them when
        /// it closes the splash form.
        /// </summary>
        public static void CloseForm(bool fadeOut, int closingDelay, Form parentForm) => CloseForm();
    }
}
