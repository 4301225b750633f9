/*
 * Lists the tasks to verify with a check box each; Verify marks the checked ones verified.
 */
using DevExpress.XtraEditors;
using Entities.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Tasks.Forms
{
    /// <summary>
    /// Tasks must be assigned before the form is shown, because the list is filled from it on each
    /// showing.
    /// </summary>
    public class VerificationForm : XtraForm
    {
        private readonly CheckedListBox _taskCheckedListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public VerificationForm()
        {
            var verifyButton = new Button { Text = "Verify", Dock = DockStyle.Bottom };
            verifyButton.Click += VerifyButton_Click;
            // Controls are docked from the last added back to the first. The Bottom button and Top
            // label take their strips before the Fill list takes what is left.
            Controls.Add(_taskCheckedListBox);
            Controls.Add(new Label { Text = "Check the completed tasks that you have verified:", Dock = DockStyle.Top });
            Controls.Add(verifyButton);
            Text = "Verify Tasks";
            Size = new System.Drawing.Size(380, 320);
            StartPosition = FormStartPosition.CenterParent;
        }

        public List<UserTask> Tasks { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Each showing clears the items, and so the old checks, then refills from the current
            // Tasks, so one form can be reused for new lists; a null Tasks throws here.
            if (Visible)
            {
                _taskCheckedListBox.Items.Clear();
                _taskCheckedListBox.Items.AddRange(Tasks.ToArray());
            }
            base.OnVisibleChanged(e);
        }

        private void VerifyButton_Click(object sender, EventArgs e)
        {
            // Only the UIDs of checked tasks are sent, and an empty array is sent when none is
            // checked. Setting DialogResult then closes a form shown with ShowDialog.
            Proxies.ProxyManager.ThickDataServiceProxy.VerifyTasks(_taskCheckedListBox.CheckedItems.Cast<UserTask>().Select(t => t.UID).ToArray());
            DialogResult = DialogResult.OK;
        }
    }
}
