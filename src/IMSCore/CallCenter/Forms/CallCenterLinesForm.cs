/*
 * The call center's phone lines with their status and caller; a CC message ("line|status|caller")
 * updates its line.
 */
using IMSCore.Core.Shared;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Message = Entities.Messaging.Message;

namespace IMSCore.CallCenter.Forms
{
    public class CallCenterLinesForm : Form
    {
        /// <summary>
        /// Read once when the form is built; UpdateCall changes only this table, and the grid shows
        /// those changes through its binding.
        /// </summary>
        private readonly DataTable _lines = Proxies.ProxyManager.ThinDataServiceProxy.GetCallCenterLines();

        public CallCenterLinesForm()
        {
            Text = "Call Center Lines";
            Size = new Size(460, 300);
            Controls.Add(new DataGridView
            {
                Dock = DockStyle.Fill, DataSource = _lines, ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            });
        }

        public void UpdateCall(Message message)
        {
            // Appending two bars makes sure there are at least three parts: "3|Ringing" gives 3,
            // Ringing and an empty caller, and a null Value gives three empty parts. Fields after
            // the third are ignored.
            var parts = (message.Value + "||").Split('|');
            // Matches the line by comparing the Line column as a string; an unknown line is added
            // as a new row with the three values in column order.
            var row = _lines.Select().FirstOrDefault(r => (string)r["Line"] == parts[0]);
            if (row == null)
                _lines.Rows.Add(parts[0], parts[1], parts[2]);
            else
                row.ItemArray = new object[] { parts[0], parts[1], parts[2] };
        }

        /// <summary>Closing hides the form, so that the Call Center group can show it again.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a close by the user becomes a hide; closes for other reasons go through, and
            // Dispose then removes UpdateCall from UpdateManager.UpdateCall.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            UpdateManager.UpdateCall -= UpdateCall;
            base.Dispose(disposing);
        }
    }
}
