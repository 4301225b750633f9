/*
 * The AL3 group's settings: the signed-in user's AL3 filter. Apply saves it with the user and
 * redisplays the AL3 desktop with it.
 */
using System.Windows.Forms;

namespace AL3.Controls
{
    /// <summary>
    /// The three controls below are all docked to the top. WinForms docks the control added last
    /// first, so the label sits at the top, the text box below it and the Apply button under that.
    /// </summary>
    public class AL3UserSettingsEditControl : UserControl
    {
        private readonly TextBox _filterTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button _applyButton = new Button { Text = "Apply", Dock = DockStyle.Top, Height = 28 };
        private AL3DesktopControl _desktop;

        public AL3UserSettingsEditControl()
        {
            Controls.Add(_applyButton);
            Controls.Add(_filterTextBox);
            Controls.Add(new Label { Text = "Show the transactions whose type, carrier, policy or customer holds:", Dock = DockStyle.Top, Height = 34 });
            _applyButton.Click += (s, e) => ApplyFilter();
        }

        public AL3DesktopControl Desktop
        {
            get => _desktop;
            // Setting the desktop also loads the user's current filter into the text box. With no
            // signed-in user, the text box is left empty.
            set
            {
                _desktop = value;
                _filterTextBox.Text = SystemShared.SystemGlobals.User?.AL3Filter;
            }
        }

        private void ApplyFilter()
        {
            // The trimmed filter goes on the user before the save and before Display, because
            // Display reads the filter from this same user.
            SystemShared.SystemGlobals.User.AL3Filter = _filterTextBox.Text.Trim();
            Proxies.ProxyManager.ThickDataServiceProxy.SaveUser(SystemShared.SystemGlobals.User);
            // Without a desktop, the filter is still saved but nothing is redisplayed.
            Desktop?.Display();
        }
    }
}
