/*
 * The search of a table of records (customers, agency records) in its navigation group: the
 * records whose name, phone or e-mail holds the typed text are listed; CurrentChanged is raised
 * when the chosen one changes.
 */
using Entities.Customers;
using System;
using System.Windows.Forms;

namespace IMSCore.Customers.Controls
{
    public class RecordSearchControl : UserControl
    {
        private readonly string _table;
        private readonly TextBox _searchTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox _resultListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private Guid _currentUID;

        public event EventHandler CurrentChanged;

        protected RecordSearchControl(string table)
        {
            _table = table;
            Controls.Add(_resultListBox);
            Controls.Add(_searchTextBox);
            Controls.Add(new Label { Text = "Name, phone or e-mail:", Dock = DockStyle.Top, Height = 20 });
            _searchTextBox.TextChanged += (s, e) => Search();
            _resultListBox.SelectedIndexChanged += (s, e) => OnSelection();
        }

        public Guid SelectedUID() => (_resultListBox.SelectedItem as NamedRecord)?.UID ?? Guid.Empty;

        private void Search()
        {
            string text = _searchTextBox.Text.Trim();
            _resultListBox.DataSource = text == "" ? null : Proxies.ProxyManager.ThinDataServiceProxy.SearchRecords(_table, text);
            OnSelection();
        }

        private void OnSelection()
        {
            if (SelectedUID() == _currentUID)
                return;
            _currentUID = SelectedUID();
            CurrentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
