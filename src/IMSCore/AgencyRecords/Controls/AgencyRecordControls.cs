/*
 * The Agency Records pane: the search in its navigation group and the chosen record's details,
 * the same controls as the customers' over the agencyrecords table.
 */
namespace IMSCore.AgencyRecords.Controls
{
    public class AgencyRecordSearchControl : IMSCore.Customers.Controls.RecordSearchControl
    {
        public AgencyRecordSearchControl() : base("agencyrecords") { }
    }

    public class AgencyRecordPaneControl : IMSCore.Customers.Controls.RecordPaneControl
    {
        public AgencyRecordPaneControl()
            : base("Search for an agency record on the left.", Proxies.ProxyManager.ThinDataServiceProxy.GetAgencyRecordDetails, null, null)
        {
        }
    }
}
