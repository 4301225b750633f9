/*
 * The signed-in user's open tasks, by a filter on their due dates; reloads when the tasks change.
 */
using DevExpress.XtraEditors;
using IMSCore.Core.Shared;
using Proxies;
using System;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Tasks.Controls
{
    public class TaskFilterControl : XtraUserControl
    {
        private readonly ComboBoxEdit _filterComboBoxEdit = new ComboBoxEdit { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListBox _taskListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public TaskFilterControl()
        {
            // WinForms docks controls from the last one added back to the first. The Top filter
            // box, added after the list, takes the top strip, and the Fill list takes the rest.
            Controls.Add(_taskListBox);
            Controls.Add(_filterComboBoxEdit);
            _filterComboBoxEdit.Properties.Items.AddRange(ThinDataService.TaskFilters.Keys.ToArray());
            // The index is set before the handler is attached, so nothing loads at construction.
            // The list stays empty until the filter changes or UpdateManager raises TasksChanged.
            _filterComboBoxEdit.SelectedIndex = 0;
            _filterComboBoxEdit.SelectedIndexChanged += TasksChanged;
            // A static event holds this control alive until Dispose removes the handler.
            UpdateManager.TasksChanged += TasksChanged;
        }

        private void TasksChanged(object sender, EventArgs e)
        {
            _taskListBox.Items.Clear();
            // The selected filter text is passed as the key that GetOpenTasks filters the due
            // dates by.
            _taskListBox.Items.AddRange(ProxyManager.ThinDataServiceProxy
                .GetOpenTasks(SystemShared.SystemGlobals.User.UID, (string)_filterComboBoxEdit.SelectedItem).ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            UpdateManager.TasksChanged -= TasksChanged;
            base.Dispose(disposing);
        }
    }
}
