// Stand-in for DevExpress WinForms repository items: the settings of an editor, and for a grid row
// the editor control they build, with how it shows and gives back the cell's value.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private Control m_Owner;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocused { get; set; } = true;
        public string Name { get; set; }

        // The control these settings apply to, when the item belongs to one editor.
        internal Control Owner { get => m_Owner; set { m_Owner = value; Appearance.Owner = value; } }

        public void BeginInit() { }
        public void EndInit() { }

        internal virtual Control CreateEditor() => new TextBox();
        internal virtual void SetValue(Control editor, object value) => editor.Text = Convert.ToString(value);
        internal virtual object GetValue(Control editor) => editor.Text;
        internal virtual void WhenChanged(Control editor, EventHandler handler) => editor.TextChanged += handler;
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_Caption;

        public string Caption { get => m_Caption; set { m_Caption = value; if (Owner != null) Owner.Text = value; } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode m_SizeMode;

        public bool ShowMenu { get; set; } = true;

        public PictureSizeMode SizeMode
        {
            get => m_SizeMode;
            set
            {
                // Without an owning PictureBox the cast below throws, while DevExpress accepts the
                // setting on any repository item.
                m_SizeMode = value;
                ((PictureBox)Owner).SizeMode = value == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom
                    : value == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.StretchImage;
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private CharacterCasing m_Casing;

        public MaskProperties Mask { get; } = new MaskProperties();

        public CharacterCasing CharacterCasing
        {
            get => m_Casing;
            set { m_Casing = value; if (Owner is TextBox t) t.CharacterCasing = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e) => ButtonClick?.Invoke(editor, e);

        internal override Control CreateEditor() => new ButtonEdit(this);
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private bool m_IsFloat = true;
        private decimal m_MaxValue;

        public bool IsFloatValue
        {
            get => m_IsFloat;
            set { m_IsFloat = value; ((NumericUpDown)Owner).DecimalPlaces = value ? 2 : 0; }
        }

        public decimal MaxValue
        {
            get => m_MaxValue;
            // A value of 0 caps the editor at 0 here, while DevExpress reads a MaxValue and
            // MinValue of 0 as no limit; without an owning NumericUpDown the cast throws.
            set { m_MaxValue = value; ((NumericUpDown)Owner).Maximum = value; }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private TextEditStyles m_Style;

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public TextEditStyles TextEditStyle
        {
            get => m_Style;
            set { m_Style = value; if (Owner is ComboBox c) c.DropDownStyle = DropDownStyle; }
        }

        private ComboBoxStyle DropDownStyle => m_Style == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

        internal override Control CreateEditor()
        {
            ComboBox c = new ComboBox { DropDownStyle = DropDownStyle };
            c.Items.AddRange(Items.ToArray());
            return c;
        }
    }

    // A date picker formatted by Mask.EditMask, its box unticked while the cell is empty.
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        internal override Control CreateEditor()
            => new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = Mask.EditMask, ShowCheckBox = true };

        internal override void SetValue(Control editor, object value)
        {
            DateTimePicker p = (DateTimePicker)editor;
            p.Checked = DateTime.TryParseExact(Convert.ToString(value), Mask.EditMask, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d);
            if (p.Checked)
                p.Value = d;
        }

        internal override object GetValue(Control editor)
        {
            DateTimePicker p = (DateTimePicker)editor;
            // The date comes back as text in the EditMask format, while DevExpress's date editor
            // gives a DateTime.
            return p.Checked ? p.Value.ToString(Mask.EditMask, CultureInfo.InvariantCulture) : null;
        }

        // Mono raises no event when the box is ticked (by a click, or the space bar once it is selected) or when the
        // drop-down ticks it: the cell is also stored after those.
        internal override void WhenChanged(Control editor, EventHandler handler)
        {
            DateTimePicker p = (DateTimePicker)editor;
            p.ValueChanged += handler;
            p.MouseDown += (s, e) => handler(s, e);
            p.KeyPress += (s, e) => handler(s, e);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit
    {
        internal override Control CreateEditor()
        {
            DateTimePicker p = (DateTimePicker)base.CreateEditor();
            p.ShowUpDown = true;
            return p;
        }
    }

    public class RepositoryItemCollection : System.Collections.Generic.List<RepositoryItem>
    {
        // Adds the settings of the editor named (ComboBoxEdit, DateEdit, TimeEdit, ButtonEdit, else a text editor).
        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item = editorName == "ComboBoxEdit" ? new RepositoryItemComboBox()
                : editorName == "DateEdit" ? new RepositoryItemDateEdit()
                : editorName == "TimeEdit" ? new RepositoryItemTimeEdit()
                : editorName == "ButtonEdit" ? new RepositoryItemButtonEdit()
                : (RepositoryItem)new RepositoryItemTextEdit();
            Add(item);
            return item;
        }
    }
}
