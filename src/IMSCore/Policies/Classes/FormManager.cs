/*
 * Opens the dialogs about policies.
 */
using DevExpress.XtraEditors;
using Entities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMSCore.Policies.Classes
{
    public static class FormManager
    {
        /// <summary>Lets the user pick a policy, links the alert to it with the type code, then
        /// calls back with the alert's UID.</summary>
        public static void LinkAlertToPolicy(Guid alertUID, string typeCode, global::Common.Constants.RefreshCallbackDelegate callback)
        {
            using (var form = new XtraForm { Text = "Link Alert to Policy", Size = new Size(420, 320), StartPosition = FormStartPosition.CenterScreen })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(Proxies.ProxyManager.ThinDataServiceProxy.GetPoliciesViews().ToArray());
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(new Button { Text = "Link", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK });
                if (form.ShowDialog() != DialogResult.OK || !(list.SelectedItem is PoliciesView policy))
                    return;
                Proxies.ProxyManager.ThickDataServiceProxy.LinkAlertToPolicy(alertUID, policy.UID, typeCode);
                callback?.Invoke(alertUID);
            }
        }
    }
}
