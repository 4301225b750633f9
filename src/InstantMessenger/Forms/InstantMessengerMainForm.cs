/*
 * The chat window: the other signed-in IMS clients and this client's conversation with them.
 * A chat line is an IM message through the switchboard whose value is "target client|sender|text".
 */
using Entities.Messaging;
using IMSCore.Core.Shared;
using SystemShared;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Message = Entities.Messaging.Message;

namespace InstantMessenger.Forms
{
    public class InstantMessengerMainForm : Form
    {
        /// <summary>
        /// When set, OnFormClosing turns a user's close into Hide, so the form and its event
        /// handlers live on between showings.
        /// </summary>
        private readonly bool _hideOnClose;
        private readonly ListBox _users = new ListBox { Dock = DockStyle.Left, Width = 180, DisplayMember = "DisplayName", IntegralHeight = false };
        private readonly TextBox _conversation = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox _input = new TextBox { Dock = DockStyle.Fill };

        /// <summary>hideOnClose: closing only hides the window, so that it can be shown again.</summary>
        public InstantMessengerMainForm(bool hideOnClose)
        {
            _hideOnClose = hideOnClose;
            Text = "IMS Chat - " + SystemGlobals.User.DisplayName;
            Size = new Size(560, 360);
            var sendButton = new Button { Text = "Send", Dock = DockStyle.Right };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            bottom.Controls.AddRange(new Control[] { _input, sendButton });
            // The Fill conversation box is added first so that it is docked last, inside the space
            // left by the bottom panel and the Left user list.
            Controls.AddRange(new Control[] { _conversation, bottom, _users });
            // Pressing Enter in the input box clicks Send.
            AcceptButton = sendButton;
            sendButton.Click += (s, e) => Send();
            // Both handlers are on static events, and Dispose removes them.
            UpdateManager.UsersChanged += ShowUsers;
            UpdateManager.InstantMessageReceived += Receive;
            // ShowUsers ignores its message argument, so null only asks for an immediate fill.
            ShowUsers(null);
            // Replays the IM messages since this client signed in, so the window opens with the
            // conversation so far.
            foreach (var message in Proxies.ProxyManager.ThinDataServiceProxy.GetInstantMessages(SystemGlobals.ApplicationUID))
                Receive(message);
        }

        private void ShowUsers(Message message)
        {
            // Remembers the selected client's UID so the selection survives the refill.
            var selectedUID = (_users.SelectedItem as Client)?.UID;
            var clients = Globals.MessageSwitchboard.GetCurrentClients().Where(c => c.UID != SystemGlobals.ApplicationUID).ToList();
            _users.Items.Clear();
            _users.Items.AddRange(clients.ToArray());
            // A client that has gone gives FindIndex -1, and Max(0, -1) selects the first client
            // instead. An empty list gives -1, no selection.
            _users.SelectedIndex = clients.Count == 0 ? -1 : Math.Max(0, clients.FindIndex(c => c.UID == selectedUID));
        }

        private void Receive(Message message)
        {
            // The limit of 3 keeps any '|' in the text itself: "id|Ann|a|b" splits to "id", "Ann"
            // and "a|b".
            var parts = message.Value.Split(new[] { '|' }, 3);
            // A line is shown when it is addressed to this client or was sent by it; lines without
            // the three parts are ignored.
            if (parts.Length == 3 && (parts[0] == SystemGlobals.ApplicationUID.ToString() || message.SenderUID == SystemGlobals.ApplicationUID))
            {
                Append(parts[1], parts[2]);
                // Brings back a window hidden by closing when a line arrives. During the
                // constructor's replay the form is not yet Created, so Show is not called there.
                if (Created && !Visible)
                    Show();
            }
        }

        private void Send()
        {
            // Sending needs a selected client and text that is not all white space.
            if (_users.SelectedItem is Client target && _input.Text.Trim() != "")
            {
                // The target UID comes first, which is what GetInstantMessages matches with
                // "uid|%".
                Globals.MessageSwitchboard.SendMessage("IM", target.UID + "|" + SystemGlobals.User.DisplayName + "|" + _input.Text);
                Append(SystemGlobals.User.DisplayName, _input.Text);
                _input.Clear();
            }
        }

        private void Append(string sender, string text)
        {
            _conversation.AppendText(sender + ": " + text + Environment.NewLine);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user's close is turned into Hide; an application exit or a Windows shutdown
            // still closes the form.
            if (_hideOnClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            UpdateManager.UsersChanged -= ShowUsers;
            UpdateManager.InstantMessageReceived -= Receive;
            base.Dispose(disposing);
        }
    }
}
