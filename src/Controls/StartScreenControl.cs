/*
 * Lays out the five summary panes, each under a caption: the alerts across the top, then the
 * appointments and partners, then the expiration dates and renewals. Double-clicking a caption
 * opens that pane in a window of its own.
 */
using DevExpress.XtraEditors;
using IMSCore.Entity.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IMS.Controls
{
    public class StartScreenControl : XtraUserControl
    {
        /// <summary>
        /// Panes holds the five embedded panes. Windows holds the popped-out windows only while
        /// they are open.
        /// </summary>
        public List<SummaryPaneControl> Panes { get; } = new List<SummaryPaneControl>();
        public List<Form> Windows { get; } = new List<Form>();

        public StartScreenControl()
        {
            // Two equal columns and three rows of about a third each.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            for (int i = 0; i < 3; i++)
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 33));
            // The arguments after the pane are column, row and column span. The alerts span both
            // columns of the first row, and the other four fill two per row.
            AddPane(table, "Policy Alerts", new AlertSummaryBase(), 0, 0, 2);
            AddPane(table, "Today's Appointments", new AppointmentSummaryBase(), 0, 1, 1);
            AddPane(table, "Partners", new PartnersSummaryBase(), 1, 1, 1);
            AddPane(table, "Expiration Dates", new ExDateSummaryBase(), 0, 2, 1);
            AddPane(table, "Upcoming Renewals", new UpcomingRenewalSummaryBase(), 1, 2, 1);
            Controls.Add(table);
        }

        private void AddPane(TableLayoutPanel table, string caption, SummaryPaneControl pane, int column, int row, int columnSpan)
        {
            var label = new LabelControl
            {
                Text = caption, Dock = DockStyle.Top, AutoSize = false, Height = 22, TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.SteelBlue, ForeColor = Color.White, Font = new Font(Font, FontStyle.Bold)
            };
            // A double-click opens a fresh pane of the same type, not the embedded one, which
            // stays in place.
            label.DoubleClick += (s, e) => OpenWindow(caption, pane.GetType());
            pane.Dock = DockStyle.Fill;
            var cell = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            cell.Controls.Add(pane);
            // The caption is added after the pane, so it docks to the top first and the pane fills
            // the rest of the cell.
            cell.Controls.Add(label);
            table.Controls.Add(cell, column, row);
            // The span is set after adding, since SetColumnSpan works on a control already in the
            // table.
            table.SetColumnSpan(cell, columnSpan);
            Panes.Add(pane);
        }

        private void OpenWindow(string caption, Type paneType)
        {
            // The pane type needs a public parameterless constructor, or CreateInstance throws.
            var pane = (SummaryPaneControl)Activator.CreateInstance(paneType);
            var form = new XtraForm { Text = caption, Size = new Size(720, 420) };
            pane.Dock = DockStyle.Fill;
            form.Controls.Add(pane);
            // Closing the window drops it from Windows.
            form.FormClosed += (s, e) => Windows.Remove(form);
            Windows.Add(form);
            Dashboards.Classes.DashboardMethods.Register(pane);
            form.Show();
            // ShowModule runs only after the pane is registered and the window is shown.
            pane.ShowModule(null);
        }
    }
}
