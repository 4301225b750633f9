/*
 * The Reports pane: the reports kept in the database on the left; running one shows its rows.
 */
using Entities.Reports;
using System;
using System.Windows.Forms;

namespace IMS.Controls
{
    public class ReportPaneControl : IMSCore.Core.Controls.GridPaneControl
    {
        /// <summary>
        /// With IntegralHeight off, the list fills its panel exactly, not in whole rows.
        /// </summary>
        private readonly ListBox _reportListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
        private readonly Button _runButton = new Button { Text = "Run", Dock = DockStyle.Bottom, Height = 30 };

        public ReportPaneControl()
        {
            var reportsPanel = new Panel { Dock = DockStyle.Left, Width = 200, Padding = new Padding(4) };
            reportsPanel.Controls.Add(_reportListBox);
            // The button is added after the list, so it docks to the bottom first and the list
            // fills what is left.
            reportsPanel.Controls.Add(_runButton);
            AddBand(reportsPanel);
            _runButton.Click += (s, e) => RunReport();
            _reportListBox.DoubleClick += (s, e) => RunReport();
        }

        /// <summary>
        /// This must be called before running, since it loads the list of reports. The grid starts
        /// with a prompt and no rows.
        /// </summary>
        public void SetUpControl()
        {
            _reportListBox.DataSource = Proxies.ProxyManager.ThinDataServiceProxy.GetReports();
            ShowRows("Choose a report and run it.", null);
        }

        private void RunReport()
        {
            // Nothing selected, or an item that is not a Report, does nothing.
            if (!(_reportListBox.SelectedItem is Report report))
                return;
            try
            {
                // The report's stored SQL is executed as is, and its result becomes the grid's
                // rows under the report's name.
                ShowRows(report.Name, Proxies.ProxyManager.ThinDataServiceProxy.ExecuteSQL(report.Sql));
            }
            catch (Exception ex)
            {
                // A failure clears the grid and puts the error message in the caption instead of
                // raising it.
                ShowRows(report.Name + " failed: " + ex.Message, null);
            }
        }
    }
}
