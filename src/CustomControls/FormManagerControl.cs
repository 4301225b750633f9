/*
 * Lists the open record forms; double-clicking one brings it to the front.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CustomControls
{
    public class FormManagerControl : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Text" };

        public FormManagerControl()
        {
            Controls.Add(_list);
            // Items are the open forms themselves, listed by their Text, so a double-click
            // activates the chosen form.
            _list.DoubleClick += (s, e) => (_list.SelectedItem as FMCForm)?.Activate();
            // The event is static, so Dispose must unsubscribe, or the event would keep this
            // control alive after it is gone.
            FMCForm.OpenFormsChanged += OpenFormsChanged;
        }

        public bool HasOpenForms()
        {
            return FMCForm.OpenForms.Any();
        }

        private void OpenFormsChanged(object sender, EventArgs e)
        {
            // Every change rebuilds the whole list from OpenForms.
            _list.Items.Clear();
            _list.Items.AddRange(FMCForm.OpenForms.ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            FMCForm.OpenFormsChanged -= OpenFormsChanged;
            base.Dispose(disposing);
        }
    }
}
