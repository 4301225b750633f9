/*
 * The AL3 Downloads pane: the downloaded AL3 transactions that pass the signed-in user's AL3 filter.
 */
namespace AL3.Controls
{
    public class AL3DesktopControl : IMSCore.Core.Controls.GridPaneControl
    {
        public void Display()
        {
            string filter = SystemShared.SystemGlobals.User.AL3Filter;
            ShowRows(string.IsNullOrEmpty(filter) ? "AL3 Downloads" : "AL3 Downloads holding \"" + filter + "\"",
                Proxies.ProxyManager.ThinDataServiceProxy.GetAL3Transactions(filter));
            Visible = true;
        }
    }
}
