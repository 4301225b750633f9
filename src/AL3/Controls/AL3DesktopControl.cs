/*
 * The AL3 Downloads pane: the downloaded AL3 transactions that pass the signed-in user's AL3 filter,
 * shown again on an AL3TR message from another client.
 */
namespace AL3.Controls
{
    public class AL3DesktopControl : IMSCore.Core.Controls.GridPaneControl
    {
        public AL3DesktopControl()
        {
            IMSCore.Core.Shared.UpdateManager.RecordChanged += RecordChanged;
        }

        private void RecordChanged(Entities.Messaging.Message message)
        {
            if (message.Code == "AL3TR" && Visible)
                Display();
        }

        protected override void Dispose(bool disposing)
        {
            IMSCore.Core.Shared.UpdateManager.RecordChanged -= RecordChanged;
            base.Dispose(disposing);
        }

        public void Display()
        {
            string filter = SystemShared.SystemGlobals.User.AL3Filter;
            ShowRows(string.IsNullOrEmpty(filter) ? "AL3 Downloads" : "AL3 Downloads holding \"" + filter + "\"",
                Proxies.ProxyManager.ThinDataServiceProxy.GetAL3Transactions(filter));
            Visible = true;
        }
    }
}
