/*
 * The policy alerts of ParentUID (all alerts when it is empty) grouped by type, one tree node a
 * group. Double-clicking an alert opens it.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.PolicyAlerts.Controls
{
    public class AlertDesktopControl : XtraUserControl
    {
        private readonly TreeView _treeView = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

        /// <summary>
        /// Guid.Empty asks for all alerts. A new value shows only after RefreshData is called.
        /// </summary>
        public Guid ParentUID { get; set; }

        public AlertDesktopControl()
        {
            Controls.Add(_treeView);
            _treeView.NodeMouseDoubleClick += (s, e) =>
            {
                // Only alert nodes carry a Guid tag; group nodes have none, so double-clicking a
                // group opens nothing.
                if (e.Node.Tag is Guid uid)
                    Classes.FormManager.DisplayPolicyAlert(uid);
            };
        }

        public void RefreshData()
        {
            // BeginUpdate and EndUpdate stop repainting while the tree is rebuilt from scratch,
            // and any expanded groups collapse again.
            _treeView.BeginUpdate();
            _treeView.Nodes.Clear();
            // Groups keep the order in which each type first appears in the result. For example,
            // alerts of types A, B, A give "A (2)" and then "B (1)".
            foreach (var group in Proxies.ProxyManager.ThinDataServiceProxy.GetPolicyAlerts(ParentUID).GroupBy(a => a.Type))
            {
                var node = _treeView.Nodes.Add(group.Key + " (" + group.Count() + ")");
                foreach (var alert in group)
                    node.Nodes.Add(new TreeNode(string.Format("{0:g}   {1}   {2}", alert.Created, alert.Description,
                        alert.PolicyUID == null ? "(no policy)" : "(policy " + alert.PolicyNumber + ", " + alert.LinkType + ")")) { Tag = alert.UID });
            }
            _treeView.EndUpdate();
        }

        public void ExpandAllGroups()
        {
            // This opens every group. It must be called again after RefreshData, which replaces
            // all the nodes.
            _treeView.ExpandAll();
        }
    }
}
