/*
 * Asks for a new password twice. OK is taken only when both match and the password is strong
 * enough: at least eight characters with an upper-case letter, a lower-case letter and a digit.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace AdminLib.Password
{
    public class PasswordPrompt : Form
    {
        private readonly TextBox _passwordTextBox = new TextBox { UseSystemPasswordChar = true, Width = 200 };
        private readonly TextBox _confirmTextBox = new TextBox { UseSystemPasswordChar = true, Width = 200 };

        public PasswordPrompt(Guid userUID, bool allowCancel)
        {
            Text = "Update Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = allowCancel;
            var okButton = new Button { Text = "OK", Name = "okButton" };
            okButton.Click += (s, e) => Accept();
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.AddRange(new Control[] {
                new Label { Text = "New Password", AutoSize = true }, _passwordTextBox,
                new Label { Text = "Confirm Password", AutoSize = true }, _confirmTextBox,
                new Label { Text = "8+ characters with upper, lower case and a digit", AutoSize = true }, okButton });
            Controls.Add(layout);
            AcceptButton = okButton;
            ClientSize = new System.Drawing.Size(420, 110);
        }

        public string NewPassword => _passwordTextBox.Text;

        public static bool IsExistingPasswordStrongEnough(string password)
        {
            return password != null && password.Length >= 8 && password.Any(char.IsUpper)
                && password.Any(char.IsLower) && password.Any(char.IsDigit);
        }

        /// <summary>Closes with OK when the two entries match and are strong enough, else says why.</summary>
        public bool Accept()
        {
            if (_passwordTextBox.Text != _confirmTextBox.Text)
                MessageBox.Show(this, "The passwords do not match.", "Update Password");
            else if (!IsExistingPasswordStrongEnough(_passwordTextBox.Text))
                MessageBox.Show(this, "The password must have at least 8 characters, with an upper-case letter, a lower-case letter and a digit.", "Update Password");
            else
            {
                DialogResult = DialogResult.OK;
                return true;
            }
            return false;
        }
    }
}
