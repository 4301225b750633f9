/*
 * Base of the record forms (quotes, notes, documents, ...). Every open one is listed in OpenForms,
 * which the "In Progress" pane shows. Closing after Save calls the refresh callback with the saved
 * record; closing otherwise calls the cancel callback.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomControls
{
    public class FMCForm : XtraForm
    {
        public delegate void CancelCallbackDelegate();

        public static readonly List<FMCForm> OpenForms = new List<FMCForm>();
        public static event EventHandler OpenFormsChanged;

        public Common.Constants.RefreshCallbackDelegate RefreshCallback { get; set; }
        public CancelCallbackDelegate CancelCallback { get; set; }
        public object SavedValue { get; protected set; }

        protected override void OnShown(EventArgs e)
        {
            OpenForms.Add(this);
            OpenFormsChanged?.Invoke(this, EventArgs.Empty);
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            OpenForms.Remove(this);
            OpenFormsChanged?.Invoke(this, EventArgs.Empty);
            base.OnFormClosed(e);
            if (SavedValue != null)
                RefreshCallback?.Invoke(SavedValue);
            else
                CancelCallback?.Invoke();
        }

        /// <summary>Lays out labelled editors one under the other, with Save and Cancel below.</summary>
        protected void BuildForm(EventHandler save, params Control[] labelledEditors)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            for (int i = 0; i + 1 < labelledEditors.Length; i += 2)
            {
                table.Controls.Add(labelledEditors[i]);
                table.Controls.Add(labelledEditors[i + 1]);
                labelledEditors[i + 1].Width = 300;
            }
            var saveButton = new Button { Text = "Save", Name = "saveButton" };
            var cancelButton = new Button { Text = "Cancel", Name = "cancelButton" };
            saveButton.Click += save;
            cancelButton.Click += (s, e) => Close();
            table.Controls.Add(saveButton);
            table.Controls.Add(cancelButton);
            Controls.Add(table);
            Width = 460;
            Height = 60 + 34 * (labelledEditors.Length / 2 + 1);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
