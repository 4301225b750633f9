/*
 * Help & Support: the support contact (App.config "SupportContact") and the program's version.
 */
using DevExpress.XtraEditors;
using System.Configuration;
using System.Windows.Forms;

namespace IMSCore.Support.Controls
{
    public class SupportControl : XtraUserControl
    {
        public SupportControl()
        {
            var assembly = GetType().Assembly;
            // Reads the executable configuration of the assembly holding this control. A missing
            // key gives null, and the concatenation treats null as empty, so only the version is
            // shown.
            string contact = ConfigurationManager.OpenExeConfiguration(assembly.Location).AppSettings.Settings["SupportContact"]?.Value;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = contact + "\r\n\r\nIMS version " + assembly.GetName().Version.ToString(3) });
        }
    }
}
