/*
 * Edit Templates: the merge templates, one edited at a time. Saving writes the template and sends
 * a TEMPL message naming it, so that the other clients' template desktops reload it.
 */
using Entities.Reports;
using IMSCore.Core.Shared;
using Proxies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Message = Entities.Messaging.Message;

namespace Reports.Merge.Controls
{
    /// <summary>
    /// The template list sits on the left, the name box and the New and Save buttons along the top,
    /// and the body fills the rest. _current is the template being edited, and it may be a new one
    /// that is not in the list yet.
    /// </summary>
    public class MergeTemplateDesktopControl : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly ListBox _templateListBox = new ListBox { Dock = DockStyle.Left, Width = 180, DisplayMember = "Name", IntegralHeight = false };
        private readonly TextBox _name = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox _body = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both };
        private List<MergeTemplate> _templates;
        private MergeTemplate _current;
        /// <summary>
        /// True while LoadTemplates refills the list. Clearing, adding and setting SelectedIndex
        /// all raise SelectedIndexChanged, and without this flag those events would replace
        /// _current and overwrite the text being edited (with null when the index becomes -1).
        /// </summary>
        private bool _loading;

        public MergeTemplateDesktopControl()
        {
            var top = new Panel { Dock = DockStyle.Top, Height = 26 };
            var newButton = new Button { Text = "New", Dock = DockStyle.Right };
            var saveButton = new Button { Text = "Save", Dock = DockStyle.Right };
            top.Controls.AddRange(new Control[] { _name, newButton, saveButton });
            // WinForms docks controls in reverse order of this collection, so the top panel docks
            // first and takes the top strip, the list box then takes the left side, and the body
            // fills what is left. Inside the panel, Save docks rightmost, New sits to its left and
            // the name box fills the rest.
            Controls.AddRange(new Control[] { _body, _templateListBox, top });
            _templateListBox.SelectedIndexChanged += (s, e) =>
            {
                if (!_loading)
                    ShowTemplate(_templateListBox.SelectedItem as MergeTemplate);
            };
            newButton.Click += (s, e) =>
            {
                // Clearing the selection raises SelectedIndexChanged, which shows null for a
                // moment before the new template is shown. The new template stays out of the list
                // until Save writes it.
                _templateListBox.SelectedIndex = -1;
                ShowTemplate(new MergeTemplate { UID = Guid.NewGuid(), Name = "New template" });
            };
            saveButton.Click += (s, e) => Save();
        }

        /// <summary>
        /// Save calls this without a null check, so it must be set before the user saves.
        /// </summary>
        public Action<string, string> SendMessage { get; set; }

        public void SetUpControl()
        {
            // Choosing index 0 raises SelectedIndexChanged, because _loading is false again, and
            // that shows the first template.
            LoadTemplates();
            if (_templates.Count > 0)
                _templateListBox.SelectedIndex = 0;
        }

        /// <summary>Reloads the list; the template shown is reloaded when the message names it.</summary>
        public void UpdateTemplate(Message message)
        {
            // LoadTemplates keeps the selection on _current by its UID. When the message names the
            // template being edited, that template is shown again from the fresh list, which drops
            // unsaved edits. If the template is no longer in the list, FirstOrDefault gives null
            // and the editor clears.
            LoadTemplates();
            if (_current != null && _current.UID.ToString() == message.Value)
                ShowTemplate(_templates.FirstOrDefault(t => t.UID == _current.UID));
        }

        private void LoadTemplates()
        {
            _loading = true;
            _templates = ProxyManager.ThinDataServiceProxy.GetMergeTemplates();
            _templateListBox.Items.Clear();
            _templateListBox.Items.AddRange(_templates.ToArray());
            // FindIndex gives -1 when _current is null or not in the list, as with an unsaved new
            // template, and that leaves nothing selected.
            _templateListBox.SelectedIndex = _templates.FindIndex(t => t.UID == _current?.UID);
            _loading = false;
        }

        private void ShowTemplate(MergeTemplate template)
        {
            _current = template;
            _name.Text = template?.Name;
            _body.Text = template?.Body;
        }

        private void Save()
        {
            // Nothing is saved when no template is shown or the trimmed name is empty.
            if (_current == null || _name.Text.Trim() == "")
                return;
            _current.Name = _name.Text.Trim();
            _current.Body = _body.Text;
            ProxyManager.ThickDataServiceProxy.SaveMergeTemplate(_current);
            SendMessage("TEMPL", _current.UID.ToString());
            // The reload puts a newly saved template into the list and selects it, because its UID
            // now matches _current.
            LoadTemplates();
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is cleared only when its target is this control, so a handler that
            // belongs to another instance stays in place.
            if (UpdateManager.TemplateUpdated?.Target == this)
                UpdateManager.TemplateUpdated = null;
            base.Dispose(disposing);
        }
    }
}
