// The admin pane, support tools, My Settings and prospect import, through the main window.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using IMSCore.Core.Controls;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// Each test drives the main window's admin group through nav item clicks and named buttons,
    /// while one DialogWatcher per test answers every form that pops up. Each answer records the
    /// form's title and, if it has one, its private msgbox_text into _said, then returns whatever
    /// _answer gives. A test swaps _answer before opening the window to script a dialog, and later
    /// asserts on _said to check which messages appeared. Other results are read back through Db
    /// queries or controls found on the window. xUnit builds a new instance per test, so the
    /// watcher made in the constructor is disposed after that test alone.
    /// </summary>
    public class AdminTests : DbTest, IDisposable
    {
        /// <summary>
        /// Reflection flags for reading the private instance field that holds a message form's
        /// text.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly List<string> _said = new List<string>();
        readonly DialogWatcher _watcher;
        /// <summary>
        /// The default answer is OK. Tests replace it before Open, so forms shown while the window
        /// starts already get the scripted answer.
        /// </summary>
        Func<Form, DialogResult> _answer = f => DialogResult.OK;

        public AdminTests() => _watcher = Watch();
        public void Dispose() => _watcher.Dispose();

        // Answers new forms by _answer, noting what each said.
        DialogWatcher Watch() => new DialogWatcher { Answer = f =>
        {
            // The ?. gives null when the form type has no msgbox_text field, and concatenating
            // null adds nothing, so such a form is recorded as "title: ".
            _said.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", Hidden)?.GetValue(f));
            return _answer(f);
        } };

        /// <summary>
        /// The admin group's caption, which tests expect to be "Admin - " plus the caption of the
        /// item last chosen.
        /// </summary>
        static string Caption(IMSForm form) => Field<NavBarGroup>(form, "adminNavBarGroup").Caption;
        static void Press(Control root, string button) => Find<Button>(root, button).PerformClick();
        static void Click(IMSForm form, string item) => Field<NavBarItem>(form, item).PerformClick();

        IMSForm Open()
        {
            var form = ShowMainWindow(_watcher);
            // Setting ActiveGroup fires ActiveGroupChanged, just as a header click does in the
            // NavBarControl, so the window reacts as if the user had picked Admin.
            Field<NavBarControl>(form, "navBarControl1").ActiveGroup = Field<NavBarGroup>(form, "adminNavBarGroup");
            return form;
        }

        /// <summary>
        /// Writes a minimal workbook to a temp file: a workbook part naming one sheet, its
        /// relationship to s.xml, and the sheet with one row per argument. For example, "Ann
        /// Lee,555-0101,Reno" becomes a row of three string cells, and "Bob Roy" a row of one.
        /// </summary>
        static string Xlsx(params string[] rows)
        {
            string path = Path.GetTempFileName(), o = "http://schemas.openxmlformats.org/", main = " xmlns=\"" + o + "spreadsheetml/2006/main\"><";
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                void Part(string name, string xml) { using (var w = new StreamWriter(zip.CreateEntry("xl/" + name).Open())) w.Write(xml); }
                Part("workbook.xml", "<workbook xmlns:r=\"" + o + "officeDocument/2006/relationships\"" + main + "sheets><sheet sheetId=\"1\" r:id=\"s\"/></sheets></workbook>");
                Part("_rels/workbook.xml.rels", "<Relationships xmlns=\"" + o + "package/2006/relationships\"><Relationship Id=\"s\" Target=\"s.xml\"/></Relationships>");
                // Each comma is replaced by a cell close and a cell open, which splits the row
                // into cells; a value therefore cannot itself contain a comma.
                Part("s.xml", "<worksheet" + main + "sheetData>" + string.Concat(rows.Select(r => "<row><c t=\"str\"><v>" +
                    r.Replace(",", "</v></c><c t=\"str\"><v>") + "</v></c></row>")) + "</sheetData></worksheet>");
            }
            return path;
        }

        [Fact]
        public void AdminItemsEditTablesAndSettings()
        {
            var form = Open();
            // Import from Excel is left out; clicking it opens the importer form instead (see
            // ExcelRowsBecomeProspects). Every other admin item must set the group caption to
            // "Admin - " plus its own caption.
            foreach (var item in Field<NavBarGroup>(form, "adminNavBarGroup").ItemLinks.Select(l => l.Item).Where(i => i.Caption != "Import from Excel"))
            {
                item.PerformClick();
                Assert.Equal("Admin - " + item.Caption, Caption(form));
            }
            Click(form, "tagsNavBar");
            Press(form, "editButton");
            // The new row leaves its first two columns null, so the first save must report a
            // not-null error. Setting name afterwards lets the second save store the tag.
            var row = Find<BaseFrameDesktopControl>(form).Table.Rows.Add(null, null, "Red");
            Press(form, "saveButton");
            Assert.Contains(_said, s => s.Contains("not-null"));
            row["name"] = "VIP";
            Press(form, "saveButton");
            Assert.Equal("VIP", Db.Scalar("SELECT name FROM tags"));
            Click(form, "policySettingsNavBar");
            Press(form, "editButton");
            // With passwordfrequency set to 1 and passwordupdated moved two days back, the next
            // Open must announce that the password has expired.
            Find<BaseFrameDesktopControl>(form).Table.Rows[0]["passwordfrequency"] = 1;
            Press(form, "saveButton");
            form.Close();
            Db.Execute("UPDATE users SET passwordupdated = now() - interval '2 days'");
            Open().Close();
            Assert.Contains(_said, s => s.Contains("Your password has expired."));
        }

        [Fact]
        public void EditModeGuardsTheDesktop()
        {
            var form = Open();
            Click(form, "tagsNavBar");
            Press(form, "editButton");
            // While tags are in edit mode, switching to Categories must be refused with the
            // edit-mode message. Cancel then lets the same click open Categories.
            Click(form, "categoriesNavBarItem");
            Press(form, "cancelButton");
            Click(form, "categoriesNavBarItem");
            Assert.Equal("Admin - Categories", Caption(form));
            Press(form, "editButton");
            // Even during the Categories edit, navBarItem2 must still show its notice in
            // captionLabel. The following Tags click is refused a second time, which makes the
            // count of two.
            Click(form, "navBarItem2");
            Assert.Equal("Editing Stamps has Moved to Templates", Find<Label>(form, "captionLabel").Text);
            Click(form, "tagsNavBar");
            Assert.Equal(2, _said.Count(s => s.EndsWith("in edit mode. Please save or cancel.")));
            form.Close();
        }

        [Fact]
        public void ExcelRowsBecomeProspects()
        {
            // This answer runs when the importer form appears during the Import from Excel click.
            // It imports two generated files and then returns OK.
            _answer = f =>
            {
                // A watcher does not tick in its own answer: a second one answers messages.
                if (f is IMSCore.ProspectImporter.Forms.ProspectImporter importer)
                    using (Watch())
                        foreach (var file in new[] { Xlsx("Name,Phone,City", "Ann Lee,555-0101,Reno", "Bob Roy"), Xlsx("Phone", "555-0102") })
                            importer.Import(file);
                return DialogResult.OK;
            };
            var form = Open();
            Click(form, "importExcelNavBarItem");
            form.Close();
            // Only Ann Lee's row carried a phone, so the lookup by phone finds her and her city.
            Assert.Equal("Reno", Db.Scalar("SELECT city FROM customers WHERE isprospect AND phone = '555-0101'"));
            Assert.Contains(_said, s => s.EndsWith("2 prospects were imported."));
            Assert.Contains(_said, s => s.EndsWith("no Name column, so nothing was imported."));
        }

        [Fact]
        public void SupportTools()
        {
            SignIn("support");
            string boom = Guid.NewGuid().ToString();
            // The exception gets a unique message, so the error viewer's list can be checked for
            // this very entry.
            SystemShared.SystemGlobals.EventTracking.LogException(null, new Exception(boom));
            // Worksheet forms are answered OK. The SQL editor and the event viewer get None, and
            // both are later found still open.
            _answer = f => f is AdminLib.Tools.Forms.Worksheet ? DialogResult.OK : DialogResult.None;
            var form = Open();
            foreach (var item in new[] { "carriersWSNavBarItem", "writingCompaniesWSNavBarItem", "linesWSNavBarItem", "sqlEditorWSnavBarItem", "errorViewerNavBarItem" })
                Click(form, item);
            var editor = Application.OpenForms.OfType<Reports.Shared.Forms.SQLEditor>().Single();
            // ORDER BY 1 sorts on loginname, so the first row is the alphabetically first login,
            // which must be admin rather than support.
            Find<TextBox>(editor).Text = "SELECT loginname FROM users ORDER BY 1";
            Press(editor, "runButton");
            Assert.Equal("admin", Find<DataGridView>(editor).Rows[0].Cells[0].Value);
            Find<TextBox>(editor).Text = "SELECT nothing FROM users";
            Press(editor, "runButton");
            // A missing column must show the database's does-not-exist error in errorLabel instead
            // of ending the test with an exception.
            Assert.Contains("\"nothing\" does not exist", Find<Label>(editor, "errorLabel").Text);
            var viewer = Application.OpenForms.OfType<TelneniaEventViewer.EventViewer>().Single();
            // The test reads the viewer's third column as the one that holds the exception
            // message.
            Assert.Contains(Find<ListView>(viewer).Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == boom);
            form.Close();
        }

        [Fact]
        public void MySettingsAreSaved()
        {
            // The answer fills in the display name on the settings form and presses OK itself,
            // then reports OK to the watcher.
            _answer = f =>
            {
                if (f is AdminLib.Users.Forms.UserSettingsForm)
                {
                    Find<TextBox>(f, "displayNameTextBox").Text = "Ann Admin";
                    Press(f, "okButton");
                }
                return DialogResult.OK;
            };
            var form = Open();
            Click(form, "navBarItem3");
            form.Close();
            // A fresh SignIn as admin must return the new display name.
            Assert.Equal("Ann Admin", SignIn("admin").DisplayName);
        }
    }
}
