/*
 * Opens the windows of policy alerts.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMSCore.PolicyAlerts.Classes
{
    public static class FormManager
    {
        /// <summary>Opens a window showing the alert.</summary>
        public static void DisplayPolicyAlert(Guid uid)
        {
            // The alert is read once, so an open window does not change when the alert changes.
            var alert = Proxies.ProxyManager.ThinDataServiceProxy.GetPolicyAlert(uid);
            var form = new XtraForm { Text = "Policy Alert - " + alert.Type, Size = new Size(420, 260), StartPosition = FormStartPosition.CenterScreen };
            // The text shows the type, the creation time in short date and time ("g"), the policy
            // number or "none", and then the description after a blank line.
            form.Controls.Add(new TextBox
            {
                Dock = DockStyle.Fill, Multiline = true, ReadOnly = true,
                Text = string.Format("{0}\r\n{1:g}\r\nPolicy: {2}\r\n\r\n{3}", alert.Type, alert.Created, alert.PolicyNumber ?? "none", alert.Description)
            });
            // The window is shown modeless, so several alert windows can be open at once.
            form.Show();
        }
    }
}
