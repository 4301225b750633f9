/*
 * Base of the Dashboard's summary panes: a panel that fills the pane, holding the display of
 * lines. ShowModule is called when the pane is shown, FilterAndDisplay when it is refreshed.
 */
using DevExpress.XtraEditors;
using IMSCore.Core.Controls;
using System.Windows.Forms;

namespace IMSCore.Entity.Controls
{
    public class SummaryPaneControl : XtraUserControl
    {
        protected PanelControl mainPanelControl;
        protected ReportToRTFDisplayControl summaryHtmlControl1;

        public SummaryPaneControl()
        {
            mainPanelControl = new PanelControl { Dock = DockStyle.Fill, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            summaryHtmlControl1 = new ReportToRTFDisplayControl { Dock = DockStyle.Fill };
            mainPanelControl.Controls.Add(summaryHtmlControl1);
            Controls.Add(mainPanelControl);
        }

        public virtual void ShowModule(object item)
        {
        }

        public virtual void FilterAndDisplay()
        {
        }
    }
}
