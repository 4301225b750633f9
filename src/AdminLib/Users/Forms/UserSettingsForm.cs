/*
 * The signed-in user's own settings: display name, e-mail and text hosts, Outlook profile, image
 * path, add-in port, cloud phone and default producer. OK copies them into the user and saves it.
 */
using Entities;
using Proxies;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdminLib.Users.Forms
{
    public class UserSettingsForm : Form
    {
        private readonly TextBox _displayName = new TextBox { Name = "displayNameTextBox" };
        /// <summary>
        /// Lookup combos list each row's "name" and hold its "uid" as the value, which Save reads
        /// back as a Guid.
        /// </summary>
        private readonly ComboBox _emailHost = Lookup("emailHostComboBox");
        private readonly ComboBox _textHost = Lookup("textHostComboBox");
        private readonly CheckBox _useOutlookProfile = new CheckBox { Name = "useOutlookProfileCheckBox" };
        private readonly TextBox _imagePaths = new TextBox { Name = "imagePathsTextBox" };
        private readonly TextBox _xanPort = new TextBox { Name = "xanPortTextBox" };
        private readonly CheckBox _useCloudPhone = new CheckBox { Name = "useCloudPhoneCheckBox" };
        private readonly ComboBox _vendor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "vendorComboBox" };
        private readonly TextBox _login = new TextBox { Name = "loginTextBox" };
        private readonly TextBox _password = new TextBox { UseSystemPasswordChar = true, Name = "passwordTextBox" };
        private readonly TextBox _extension = new TextBox { Name = "extensionTextBox" };
        private readonly TextBox _directNumber = new TextBox { Name = "directNumberTextBox" };
        private readonly ComboBox _producer = Lookup("producerComboBox");
        private User _user;

        public UserSettingsForm()
        {
            Text = "My Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(440, 390);
            // The items are vendor codes. The empty first item stands for no vendor, so a user
            // without one selects it.
            _vendor.Items.AddRange(new object[] { "", "NXTVA", "RNGCN", "LTSPD" });
            var okButton = new Button { Text = "OK", Name = "okButton" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += (s, e) => Save();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            // Captions and editors alternate, so the two-column table puts each caption beside its
            // editor, and OK and Cancel share the last row.
            var rows = new object[] { "Display Name", _displayName, "E-mail Host", _emailHost, "Text Host", _textHost,
                "Use Outlook Profile", _useOutlookProfile, "Image Path", _imagePaths, "Add-in Port Override", _xanPort,
                "Use Cloud Phone", _useCloudPhone, "Cloud Phone Vendor", _vendor, "Cloud Phone Login", _login,
                "Cloud Phone Password", _password, "Cloud Phone Extension", _extension, "Direct Number", _directNumber,
                "Default Producer", _producer, okButton, cancelButton };
            foreach (var row in rows)
            {
                // Strings become left-anchored labels, and controls are added as they are.
                var control = row as Control ?? new Label { Text = (string)row, AutoSize = true, Anchor = AnchorStyles.Left };
                if (control is TextBox || control is ComboBox)
                    control.Width = 260;
                table.Controls.Add(control);
            }
            Controls.Add(table);
            // Enter clicks OK, which runs Save. Escape or Cancel closes with DialogResult.Cancel
            // and changes nothing on the user.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// DataSource must be set before OK is pressed, because Save writes into this user. Each
        /// set reloads the three lookups first, so the SelectedValue assignments below can find
        /// their rows.
        /// </summary>
        public User DataSource
        {
            get => _user;
            set
            {
                _user = value;
                _emailHost.DataSource = ProxyManager.ThinDataServiceProxy.GetLookup("emailhosts");
                _textHost.DataSource = ProxyManager.ThinDataServiceProxy.GetLookup("emailhosts");
                _producer.DataSource = ProxyManager.ThinDataServiceProxy.GetLookup("producers");
                _displayName.Text = value.DisplayName;
                // The UID is boxed to object so that a null Guid? becomes null, and the ?? then
                // selects DBNull.Value instead.
                _emailHost.SelectedValue = (object)value.EmailHostUID ?? DBNull.Value;
                _textHost.SelectedValue = (object)value.TextHostUID ?? DBNull.Value;
                _useOutlookProfile.Checked = value.UseOutlookProfile;
                _imagePaths.Text = value.ImagePaths;
                // A missing override leaves the box empty.
                _xanPort.Text = value.XanPortOverride?.ToString();
                _useCloudPhone.Checked = value.UseCloudPhone;
                // A null vendor selects the empty item added in the constructor.
                _vendor.SelectedItem = value.CloudPhoneVendor ?? "";
                _login.Text = value.CloudPhoneLogin;
                _password.Text = value.CloudPhonePassword;
                _extension.Text = value.CloudPhoneExtension;
                _directNumber.Text = value.CloudPhoneDirectNumber;
                _producer.SelectedValue = (object)value.DefaultProducerUID ?? DBNull.Value;
            }
        }

        private static ComboBox Lookup(string name)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "name", ValueMember = "uid", Name = name };
        }

        private void Save()
        {
            _user.DisplayName = _displayName.Text;
            // 'as Guid?' yields null when nothing is selected or the value is not a Guid, such as
            // DBNull.
            _user.EmailHostUID = _emailHost.SelectedValue as Guid?;
            _user.TextHostUID = _textHost.SelectedValue as Guid?;
            _user.UseOutlookProfile = _useOutlookProfile.Checked;
            _user.ImagePaths = _imagePaths.Text;
            // "8080" saves 8080. An empty or non-numeric entry such as "80a" clears the override
            // to null.
            _user.XanPortOverride = int.TryParse(_xanPort.Text, out int port) ? port : (int?)null;
            _user.UseCloudPhone = _useCloudPhone.Checked;
            // Choosing the empty item saves an empty string, not null.
            _user.CloudPhoneVendor = (string)_vendor.SelectedItem;
            _user.CloudPhoneLogin = _login.Text;
            _user.CloudPhonePassword = _password.Text;
            _user.CloudPhoneExtension = _extension.Text;
            _user.CloudPhoneDirectNumber = _directNumber.Text;
            _user.DefaultProducerUID = _producer.SelectedValue as Guid?;
            // The user is saved before DialogResult is set. If SaveUser throws, the dialog stays
            // open.
            ProxyManager.ThickDataServiceProxy.SaveUser(_user);
            DialogResult = DialogResult.OK;
        }
    }
}
