/*
 * A read-only display of lines in columns, one line a row. A line may carry a link code and link;
 * clicking it raises HyperlinkClicked with them.
 */
using DevExpress.XtraEditors;
using Entities;
using Entities.Appointments;
using Entities.Policies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Core.Controls
{
    public class ReportToRTFDisplayControl : XtraUserControl
    {
        /// <summary>
        /// The instance stored in a line's Tag by AddLine is the one passed to every
        /// HyperlinkClicked handler for that line.
        /// </summary>
        public class LinkEventArgs : EventArgs
        {
            public string Code { get; set; }
            public string Link { get; set; }
        }

        public delegate void LinkEventHandler(object sender, LinkEventArgs e);
        public event LinkEventHandler HyperlinkClicked;

        private readonly ListView _listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, BorderStyle = BorderStyle.None };

        public ReportToRTFDisplayControl()
        {
            Controls.Add(_listView);
            // A click off any row makes GetItemAt return null, which becomes -1, so ClickLine does
            // nothing.
            _listView.MouseClick += (s, e) => ClickLine(_listView.GetItemAt(e.X, e.Y)?.Index ?? -1);
        }

        /// <summary>The lines shown, their columns joined by " | ".</summary>
        public List<string> Lines => _listView.Items.Cast<ListViewItem>()
            .Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();

        /// <summary>Adds a line; with a code it is a link.</summary>
        public void AddLine(string code, string link, params string[] cells)
        {
            var item = _listView.Items.Add(new ListViewItem(cells));
            if (code != null)
            {
                // Tag marks the line as a link for ClickLine; a null link is kept as it is, and
                // only the code decides whether the line is a link.
                item.Tag = new LinkEventArgs { Code = code, Link = link };
                item.ForeColor = Color.Blue;
            }
        }

        /// <summary>What a click on line index does: raises HyperlinkClicked when the line is a link.</summary>
        public void ClickLine(int index)
        {
            // Lines without a LinkEventArgs tag, such as plain rows and the gray None line, raise
            // nothing.
            if (index >= 0 && _listView.Items[index].Tag is LinkEventArgs link)
                HyperlinkClicked?.Invoke(this, link);
        }

        private void Display(string[] headers, IEnumerable<string[]> rows)
        {
            // Redrawing is held off until EndUpdate, so the list is not repainted once for each
            // added row.
            _listView.BeginUpdate();
            // Clear removes the columns as well as the items, so each display starts from its own
            // headers alone.
            _listView.Clear();
            foreach (var header in headers)
                _listView.Columns.Add(header, 120);
            foreach (var row in rows)
                AddLine(null, null, row);
            // An empty list shows one gray None line instead of rows; Lines then returns just
            // "None".
            if (_listView.Items.Count == 0)
                _listView.Items.Add("None").ForeColor = Color.Gray;
            _listView.EndUpdate();
        }

        public void DisplayAppointments(List<AppointmentSummary> list)
        {
            Display(new[] { "Time", "Subject", "Location" },
                list.Select(a => new[] { a.StartTime.ToString("t") + " - " + a.EndTime.ToString("t"), a.Subject, a.Location }));
        }

        public void DisplayPartners()
        {
            // Unlike the other displays it takes no list, and reads the partners from the data
            // service on each call.
            Display(new[] { "Partner", "Contact", "Phone", "Web Site" }, Proxies.ProxyManager.ThinDataServiceProxy.GetPartners()
                .Select(p => new[] { p.Name, p.Contact, p.Phone, p.WebSite }));
        }

        public void DisplayExDates(List<ExDatesView> list)
        {
            // IsQuoted is nullable; only true shows Quoted, while false and null both leave the
            // cell empty.
            Display(new[] { "Expires", "Policy", "Customer", "Line", "Quoted" }, list.Select(e => new[] { e.ExpirationDate.ToShortDateString(),
                e.PolicyNumber, e.CustomerName, e.LineName, e.IsQuoted == true ? "Quoted" : "" }));
        }

        public void DisplayUpcomingRenewals(List<PoliciesView> list)
        {
            // Each policy becomes one row of expiration date in the short date pattern, number,
            // customer and carrier, with no links.
            Display(new[] { "Expires", "Policy", "Customer", "Carrier" },
                list.Select(p => new[] { p.ExpirationDate.ToShortDateString(), p.PolicyNumber, p.CustomerName, p.CarrierName }));
        }
    }
}
