/*
 * A pane of rows: a caption over a read-only grid. The record, appointment, report, commission
 * and AL3 panes build on it; AddBand puts a control of theirs between the caption and the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMSCore.Core.Controls
{
    public class GridPaneControl : UserControl
    {
        protected readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8, 8, 8, 0) };
        protected readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            BackgroundColor = Color.White
        };

        public GridPaneControl()
        {
            BackColor = Color.White;
            captionLabel.Font = new Font(Font.FontFamily, 14f);
            Controls.Add(grid);
            Controls.Add(captionLabel);
            grid.CellFormatting += (s, e) =>
            {
                if (e.Value is DateTime date && date.TimeOfDay == TimeSpan.Zero)
                {
                    e.Value = date.ToShortDateString();
                    e.FormattingApplied = true;
                }
            };
        }

        /// <summary>Docks the control below the caption and the bands added before it.</summary>
        protected void AddBand(Control control)
        {
            Controls.Add(control);
            Controls.SetChildIndex(control, 1);
        }

        protected void ShowRows(string caption, object rows)
        {
            captionLabel.Text = caption;
            grid.DataSource = rows;
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
