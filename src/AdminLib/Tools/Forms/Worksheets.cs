/*
 * The support worksheets: dialogs that edit the carriers, writing companies and lines tables in the
 * shared grid desktop.
 */
using IMSCore.Core.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace AdminLib.Tools.Forms
{
    public class Worksheet : Form
    {
        /// <summary>
        /// Each worksheet is a fixed-size window whose whole client area is the shared grid desktop
        /// for the given table.
        /// </summary>
        public Worksheet(string caption, string table)
        {
            Text = caption;
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new BaseFrameDesktopControl(table) { Dock = DockStyle.Fill });
        }
    }

    /// <summary>
    /// Each subclass fixes only a caption and a table name, so carrierWorksheet opens the
    /// "carriers" table titled "Carriers Worksheet".
    /// </summary>
    public class carrierWorksheet : Worksheet
    {
        public carrierWorksheet() : base("Carriers Worksheet", "carriers") { }
    }

    public class writingCompanyWorksheet : Worksheet
    {
        public writingCompanyWorksheet() : base("Writing Companies Worksheet", "writingcompanies") { }
    }

    public class lineWorksheet : Worksheet
    {
        public lineWorksheet() : base("Lines Worksheet", "lines") { }
    }
}
