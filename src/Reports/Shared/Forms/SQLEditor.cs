/*
 * Runs the SQL typed in the box and shows its rows in the grid, or the database's error text.
 */
using Proxies;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.Shared.Forms
{
    /// <summary>
    /// Only the Run button runs the SQL. The error label is cleared on success, and on failure the
    /// grid is emptied.
    /// </summary>
    public class SQLEditor : Form
    {
        private readonly TextBox _sqlTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Top, Height = 140, Name = "sqlTextBox", Font = new Font(FontFamily.GenericMonospace, 10f) };
        private readonly DataGridView _resultGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, Name = "resultGrid" };
        private readonly Label _errorLabel = new Label { Dock = DockStyle.Bottom, Height = 48, ForeColor = Color.Firebrick, Name = "errorLabel" };

        public SQLEditor()
        {
            Text = "SQL Editor";
            Size = new Size(900, 600);
            var runButton = new Button { Text = "Run", Dock = DockStyle.Top, Name = "runButton" };
            runButton.Click += (s, e) => Run();
            // Controls dock in reverse order of this collection: the text box takes the top, the
            // Run button goes below it, the error label takes the bottom, and the grid fills the
            // middle.
            Controls.AddRange(new Control[] { _resultGrid, _errorLabel, runButton, _sqlTextBox });
        }

        private void Run()
        {
            try
            {
                // The text is passed as typed. Any exception, such as a database error, is caught
                // below and only its Message is shown.
                _resultGrid.DataSource = ProxyManager.ThinDataServiceProxy.ExecuteSQL(_sqlTextBox.Text);
                _errorLabel.Text = "";
            }
            catch (Exception ex)
            {
                _resultGrid.DataSource = null;
                _errorLabel.Text = ex.Message;
            }
        }
    }
}
