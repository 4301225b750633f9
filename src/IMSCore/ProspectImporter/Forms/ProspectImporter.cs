/*
 * Imports prospects from an Excel file (.xls or .xlsx): the first row of the first sheet names the
 * columns, Name required and Phone, Email, Address, City, State, Zip optional; every other row with
 * a name becomes a prospect customer.
 */
using ExcelDataReader;
using Proxies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IMSCore.ProspectImporter.Forms
{
    public class ProspectImporter : Form
    {
        public ProspectImporter()
        {
            Text = "Import Prospects from Excel";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(440, 90);
            var info = new Label { Dock = DockStyle.Top, Height = 50, Padding = new Padding(6),
                Text = "The first row must name the columns: Name (required), Phone, Email, Address, City, State, Zip." };
            var chooseButton = new Button { Text = "Choose Excel File...", Dock = DockStyle.Top, Name = "chooseButton" };
            chooseButton.Click += (s, e) => ChooseFile();
            // The button is added before the label. Both are docked Top, so the label, added last,
            // sits at the very top above the button.
            Controls.Add(chooseButton);
            Controls.Add(info);
        }

        private void ChooseFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "Excel files|*.xlsx;*.xls" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Any failure in reading the file or in adding a prospect is shown as a warning;
                // prospects already added before the failure are not undone here.
                try
                {
                    Import(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>Imports the file's rows, says how many and returns the count; a file without a
        /// Name column is refused with a message.</summary>
        public int Import(string path)
        {
            int count = 0;
            using (var stream = File.OpenRead(path))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                var headers = new List<string>();
                // Only the first row gives the headers, trimmed and lowercased, so "Name", " NAME
                // " and "name" all match. An empty file leaves no headers, and it is refused
                // below.
                if (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        headers.Add(Convert.ToString(reader.GetValue(i)).Trim().ToLower());
                }
                // Without a name column, no row after the headers is read, 0 is returned and the
                // count message is not shown.
                if (!headers.Contains("name"))
                {
                    MessageBox.Show(this, "The file has no Name column, so nothing was imported.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }
                // Cell reads from the reader's current row. A missing column or a blank cell gives
                // null; for example, a Phone cell of "  " gives null.
                string Cell(string column)
                {
                    // If two columns share a header, IndexOf uses the first of them.
                    string value = headers.IndexOf(column) < 0 ? "" : Convert.ToString(reader.GetValue(headers.IndexOf(column))).Trim();
                    return value == "" ? null : value;
                }
                while (reader.Read())
                {
                    // Rows with a blank name are skipped and are not counted.
                    if (Cell("name") == null)
                        continue;
                    // There is one server call per row, so rows already sent stay added if a later
                    // row fails.
                    ProxyManager.ThickDataServiceProxy.AddProspect(Cell("name"), Cell("phone"), Cell("email"), Cell("address"), Cell("city"), Cell("state"), Cell("zip"));
                    count++;
                }
            }
            // The count is of the rows sent to AddProspect; the message appears after the file has
            // been closed.
            MessageBox.Show(this, count + " prospects were imported.", Text);
            return count;
        }
    }
}
