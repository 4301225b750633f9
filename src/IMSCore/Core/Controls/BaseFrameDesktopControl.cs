/*
 * The shared admin desktop: one table of the database in a grid, read-only until Edit makes the
 * frame live. While live, Add appends a row and the Delete key removes the selected ones; Save
 * writes the changes back and Cancel drops them, each ending the live state. A subclass names its
 * table and may hide columns besides uid. (Rows are added by the button: Mono's grid fails when a
 * bound grid adds its own new rows.)
 */
using Proxies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Core.Controls
{
    public class BaseFrameDesktopControl : UserControl
    {
        private readonly string _tableName;
        private readonly string[] _hiddenColumns;
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, Name = "grid", AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        private readonly Button _editButton = new Button { Text = "Edit", Name = "editButton" };
        private readonly Button _addButton = new Button { Text = "Add", Name = "addButton" };
        private readonly Button _saveButton = new Button { Text = "Save", Name = "saveButton" };
        private readonly Button _cancelButton = new Button { Text = "Cancel", Name = "cancelButton" };

        public BaseFrameDesktopControl(string tableName, params string[] hiddenColumns)
        {
            _tableName = tableName;
            _hiddenColumns = hiddenColumns.Concat(new[] { "uid" }).ToArray();
            _editButton.Click += (s, e) => SetLive(true);
            _addButton.Click += (s, e) => Add();
            _saveButton.Click += (s, e) => Save();
            _cancelButton.Click += (s, e) => Cancel();
            _grid.DataBindingComplete += (s, e) =>
            {
                foreach (var name in _hiddenColumns.Where(_grid.Columns.Contains))
                    _grid.Columns[name].Visible = false;
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            buttons.Controls.AddRange(new Control[] { _editButton, _addButton, _saveButton, _cancelButton });
            Controls.Add(_grid);
            Controls.Add(buttons);
            Display();
        }

        public bool IsFrameLive { get; private set; }

        public DataTable Table { get; private set; }

        /// <summary>(Re)loads the table; new rows get non-null defaults.</summary>
        public void Display()
        {
            Table = ProxyManager.ThinDataServiceProxy.GetTable(_tableName);
            foreach (DataColumn column in Table.Columns)
            {
                if (column.DataType == typeof(bool))
                    column.DefaultValue = false;
                else if (column.DataType == typeof(DateTime))
                    column.DefaultValue = DateTime.Now;
                else if (column.DataType.IsArray)
                    column.DefaultValue = Array.CreateInstance(column.DataType.GetElementType(), 0);
            }
            _grid.DataSource = Table;
            SetLive(false);
        }

        private void SetLive(bool live)
        {
            IsFrameLive = live;
            _grid.ReadOnly = !live;
            _grid.AllowUserToDeleteRows = live;
            _editButton.Enabled = !live;
            _addButton.Enabled = live;
            _saveButton.Enabled = live;
            _cancelButton.Enabled = live;
        }

        private void Add()
        {
            Table.Rows.Add();
            _grid.CurrentCell = _grid.Rows[_grid.Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            _grid.Focus();
        }

        /// <summary>Writes the changes; new rows get a uid, and new rows left blank are dropped.</summary>
        private void Save()
        {
            _grid.EndEdit();
            BindingContext[Table].EndCurrentEdit();
            var typed = Table.Columns.Cast<DataColumn>().Where(c => c.DefaultValue == DBNull.Value && c.ColumnName != "uid").ToList();
            foreach (var row in Table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added).ToList())
            {
                if (typed.All(row.IsNull))
                    row.Delete();
                else if (row.IsNull("uid"))
                    row["uid"] = Guid.NewGuid();
            }
            try
            {
                ProxyManager.ThickDataServiceProxy.SaveTable(Table);
                SetLive(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "The changes were not saved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Cancel()
        {
            _grid.CancelEdit();
            BindingContext[Table].CancelCurrentEdit();
            Table.RejectChanges();
            SetLive(false);
        }
    }
}
