/*
 * The Commissions pane: the commission records, newest statement first.
 */
namespace IMSCore.Accounting.Controls
{
    public class CommissionDesktopControl : IMSCore.Core.Controls.GridPaneControl
    {
        public void Display()
        {
            ShowRows("Commissions", Proxies.ProxyManager.ThinDataServiceProxy.GetCommissions());
        }
    }
}
