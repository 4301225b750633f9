/*
 * Lists the entries of an exception log written by EventTracking.LogException; choosing one shows
 * its full text. A missing log shows an empty list.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TelneniaEventViewer
{
    public class EventViewer : Form
    {
        /// <summary>
        /// A file that exists but is not valid XML makes XDocument.Load throw here, in the
        /// constructor, because nothing catches it.
        /// </summary>
        public EventViewer(string path)
        {
            Text = "Event Viewer - " + path;
            Size = new Size(900, 600);
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "entryListView" };
            list.Columns.Add("Time", 140);
            list.Columns.Add("Method", 300);
            list.Columns.Add("Message", 420);
            var detail = new TextBox { Dock = DockStyle.Bottom, Height = 200, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            // Each item's Tag holds its entry's full text, and the box is emptied when nothing is
            // selected.
            list.SelectedIndexChanged += (s, e) => detail.Text = list.SelectedItems.Count == 0 ? "" : (string)list.SelectedItems[0].Tag;
            if (File.Exists(path))
            {
                foreach (var entry in XDocument.Load(path).Root.Elements("Entry"))
                {
                    list.Items.Add(new ListViewItem(new[] { (string)entry.Attribute("Time"), (string)entry.Attribute("Method"), (string)entry.Attribute("Message") }) { Tag = entry.Value });
                }
            }
            // The list is added first and the detail box second, so the box docks first at the
            // bottom and the list fills the space above it.
            Controls.Add(list);
            Controls.Add(detail);
        }
    }
}
