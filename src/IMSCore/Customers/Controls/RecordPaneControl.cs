/*
 * The pane of one record (customer, agency record): its name, its details one a line, and the
 * rows related to it (a customer's policies) in the grid. A record message (from another client)
 * naming the shown record, or any policy message, shows it again.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Customers.Controls
{
    public class RecordPaneControl : IMSCore.Core.Controls.GridPaneControl
    {
        private readonly string _emptyCaption;
        private readonly Func<Guid, DataTable> _readDetails;
        private readonly Func<Guid, DataTable> _readRelated;
        private readonly Label _detailsLabel = new Label { Dock = DockStyle.Top, Height = 130, Padding = new Padding(10, 4, 0, 0) };

        /// <summary>readDetails gives one row, the name first; readRelated (or null) the related rows.</summary>
        protected RecordPaneControl(string emptyCaption, Func<Guid, DataTable> readDetails, string relatedCaption, Func<Guid, DataTable> readRelated)
        {
            _emptyCaption = emptyCaption;
            _readDetails = readDetails;
            _readRelated = readRelated;
            captionLabel.Text = emptyCaption;
            IMSCore.Core.Shared.UpdateManager.RecordChanged += RecordChanged;
            AddBand(_detailsLabel);
            if (readRelated == null)
                grid.Visible = false;
            else
                AddBand(new Label { Text = relatedCaption, Dock = DockStyle.Top, Height = 22, Padding = new Padding(8, 4, 0, 0), Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) });
        }

        protected Guid CurrentUID { get; private set; }

        private void RecordChanged(Entities.Messaging.Message message)
        {
            if (CurrentUID != Guid.Empty && (message.Value == CurrentUID.ToString() || message.Code == "POL"))
                Display(CurrentUID, true);
        }

        protected override void Dispose(bool disposing)
        {
            IMSCore.Core.Shared.UpdateManager.RecordChanged -= RecordChanged;
            base.Dispose(disposing);
        }

        /// <summary>Shows the record; Guid.Empty (or a missing record) shows none. Each call reads afresh.</summary>
        public virtual void Display(Guid uid, bool reload)
        {
            CurrentUID = uid;
            DataTable details = _readDetails(uid);
            if (details.Rows.Count == 0)
            {
                _detailsLabel.Text = "";
                ShowRows(_emptyCaption, null);
                return;
            }
            DataRow row = details.Rows[0];
            _detailsLabel.Text = string.Join(Environment.NewLine, details.Columns.Cast<DataColumn>().Skip(1)
                .Where(c => !string.IsNullOrEmpty(row[c].ToString())).Select(c => c.ColumnName + ":  " + row[c]));
            ShowRows(row[0].ToString(), _readRelated?.Invoke(uid));
        }
    }
}
