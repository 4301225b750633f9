/*
 * The IMS clients signed in now, and their number against the most users the agency may have.
 */
using Entities;
using Entities.Messaging;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMS.Forms
{
    public class UsersLoggedInForm : Form
    {
        private readonly Label _countLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ListBox _clientListBox = new ListBox { Dock = DockStyle.Fill };

        public UsersLoggedInForm()
        {
            Text = "Users Logged In";
            Size = new Size(420, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { _clientListBox, _countLabel });
        }

        /// <summary>Lists the clients, the user's own marked; limitReached adds that no one else can sign in.</summary>
        public void Open(User user, List<Client> clients, int maxUsers, bool limitReached)
        {
            _countLabel.Text = clients.Count + " of " + maxUsers + " users" + (limitReached ? " - no more users can sign in" : "");
            _clientListBox.Items.AddRange(clients.Select(c => c.DisplayName + "   since " + c.LoginTime.ToString("g")
                + (c.UserUID == user.UID ? "   (you)" : "")).ToArray());
        }
    }
}
