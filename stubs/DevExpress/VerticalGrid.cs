// Stand-in for the DevExpress WinForms vertical grid in single-record view: one row per column of the
// DataTable given, named "row" + the column name, editing the table's first record.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView }

    public enum ShowButtonModeEnum { Default }

    public class RowProperties
    {
        private readonly BaseRow m_Row;
        private RepositoryItem m_RowEdit;

        internal RowProperties(BaseRow row) { m_Row = row; }

        public RepositoryItem RowEdit { get => m_RowEdit; set { m_RowEdit = value; m_Row.CreateEditor(); } }
    }

    public class BaseRow
    {
        private readonly VGridControl m_Grid;
        internal readonly DataColumn Column;
        internal readonly Label Caption;
        internal Control Editor;

        internal BaseRow(VGridControl grid, DataColumn column)
        {
            m_Grid = grid;
            Column = column;
            Properties = new RowProperties(this);
            Caption = new Label { Text = column.Caption, AutoEllipsis = true };
            grid.Controls.Add(Caption);
            CreateEditor();
        }

        public string Name => "row" + Column.ColumnName;
        public RowProperties Properties { get; }

        private RepositoryItem Item => Properties.RowEdit ?? new RepositoryItem();

        internal void CreateEditor()
        {
            Editor?.Dispose();
            Editor = Item.CreateEditor();
            Editor.TabIndex = Column.Ordinal;
            ShowValue();
            Item.WhenChanged(Editor, (s, e) => StoreValue());
            m_Grid.Controls.Add(Editor);
            m_Grid.PerformLayout();
        }

        internal void ShowValue()
        {
            m_Grid.m_Showing = true;
            Item.SetValue(Editor, m_Grid.Record[Column]);
            m_Grid.m_Showing = false;
        }

        // An entry the column's type cannot hold leaves the cell as it was.
        private void StoreValue()
        {
            if (m_Grid.m_Showing)
                return;
            object value = Item.GetValue(Editor);
            try
            {
                m_Grid.Record[Column] = value == null || "".Equals(value) ? DBNull.Value : Convert.ChangeType(value, Column.DataType);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException) { }
        }
    }

    public class VGridRowCollection : List<BaseRow>
    {
        public BaseRow this[string name] => this.FirstOrDefault(r => r.Name == name);
    }

    public class VGridControl : Panel, ISupportInitialize
    {
        internal bool m_Showing;
        private object m_DataSource;

        public VGridControl()
        {
            AutoScroll = true;
            BorderStyle = BorderStyle.FixedSingle;
            Appearance = new[] { new AppearanceObject { Owner = this } };
        }

        public AppearanceObject[] Appearance { get; }
        /// <summary>
        /// The style is kept only, and rows are always laid out one under the other.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridRowCollection Rows { get; } = new VGridRowCollection();

        /// <summary>
        /// An empty table throws here, while DevExpress shows no record.
        /// </summary>
        internal DataRow Record => ((DataTable)m_DataSource).Rows[0];

        public object DataSource
        {
            get => m_DataSource;
            set
            {
                m_DataSource = value;
                Rows.Clear();
                Controls.Clear();
                // Any other source, such as a list or a DataView, gives no rows, while DevExpress
                // binds to those as well.
                if (value is DataTable table)
                    foreach (DataColumn column in table.Columns)
                        Rows.Add(new BaseRow(this, column));
                PerformLayout();
            }
        }

        // Shows again the values written straight into the record.
        public void RefreshDataSource() => Rows.ForEach(r => r.ShowValue());

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = AutoScrollPosition.Y, width = ClientSize.Width, captionWidth = width * 2 / 5;
            foreach (BaseRow row in Rows)
            {
                int height = Math.Max(row.Editor.PreferredSize.Height, Font.Height + 6);
                row.Caption.SetBounds(2, y, captionWidth - 4, height);
                row.Editor.SetBounds(captionWidth, y, width - captionWidth - 2, height);
                y += height + 2;
            }
        }
    }
}
