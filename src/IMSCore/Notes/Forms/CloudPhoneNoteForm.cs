/*
 * The note of an incoming cloud phone call: the caller's number, the customer found by it and what
 * was said. Save stores it in notes and closes.
 */
using CustomControls;
using Entities.Notes;
using Proxies;
using System;
using System.Windows.Forms;

namespace IMSCore.Notes.Forms
{
    public class CloudPhoneNoteForm : FMCForm
    {
        private readonly Note _note;
        private readonly TextBox _noteTextBox = new TextBox { Name = "noteTextBox", Multiline = true, Height = 100, ScrollBars = ScrollBars.Vertical };

        public CloudPhoneNoteForm(string phone)
        {
            // The server prepares the note from the number; a null CustomerName is shown as no
            // customer having that number.
            _note = ProxyManager.ThinDataServiceProxy.NewCallNote(phone);
            Text = "Call from " + phone;
            BuildForm(Save,
                new Label { Text = "Phone" }, new TextBox { Name = "phoneTextBox", Text = phone, ReadOnly = true },
                new Label { Text = "Customer" }, new TextBox { Name = "customerTextBox", Text = _note.CustomerName ?? "(no customer has this number)", ReadOnly = true },
                new Label { Text = "Note" }, _noteTextBox);
            // The form grows by 40 pixels to make room for the 100-pixel multi-line note box.
            Height += 40;
            // The cursor starts in the note, because the phone and customer boxes are read-only.
            ActiveControl = _noteTextBox;
        }

        private void Save(object sender, EventArgs e)
        {
            // Each save gives the note a fresh UID and stamps it with the current user and the
            // local time before it is stored.
            _note.UID = Guid.NewGuid();
            _note.UserUID = SystemShared.SystemGlobals.User.UID;
            _note.Text = _noteTextBox.Text;
            _note.Created = DateTime.Now;
            ProxyManager.ThickDataServiceProxy.SaveNote(_note);
            SavedValue = _note;
            Close();
        }
    }
}
