// Shell types for the dashboard issue; replaced by the real ones.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace IMS.Controls { public class StartScreenControl : UserControl { } }
namespace Dashboards.Controls.Shared { public class MainDashboardControl : UserControl { public void MinimizeAllOpenDashboards() { } } }
namespace Dashboards.Classes { public static class DashboardMethods { public static void StopScheduler() { } } }
namespace IMSCore.Core.Controls
{
    public class ReportToRTFDisplayControl : DevExpress.XtraEditors.XtraUserControl
    {
        public class LinkEventArgs : EventArgs { public string Code { get; set; } public string Link { get; set; } }
        public delegate void LinkEventHandler(object sender, LinkEventArgs e);
        public event LinkEventHandler HyperlinkClicked;
        public void DisplayAppointments(List<Entities.Appointments.AppointmentSummary> list) { }
        public void DisplayPartners() { }
        public void DisplayExDates(List<Entities.Policies.ExDatesView> list) { }
        public void DisplayUpcomingRenewals(List<Entities.PoliciesView> list) { }
    }
}
namespace IMSCore.Entity.Controls
{
    public class SummaryPaneControl : DevExpress.XtraEditors.XtraUserControl
    {
        protected DevExpress.XtraEditors.PanelControl mainPanelControl = new DevExpress.XtraEditors.PanelControl();
        protected IMSCore.Core.Controls.ReportToRTFDisplayControl summaryHtmlControl1 = new IMSCore.Core.Controls.ReportToRTFDisplayControl();
        public SummaryPaneControl() { mainPanelControl.Controls.Add(summaryHtmlControl1); Controls.Add(mainPanelControl); }
        public virtual void ShowModule(object item) { }
        public virtual void FilterAndDisplay() { }
    }
}
namespace IMSCore.PolicyAlerts.Controls { public class AlertDesktopControl : UserControl { public Guid ParentUID { get; set; } public void RefreshData() { } public void ExpandAllGroups() { } } }
namespace IMSCore.PolicyAlerts.Classes { public static class FormManager { public static void DisplayPolicyAlert(Guid uid) { } } }
namespace IMSCore.Common.Classes { public class ProcessResult { public string Description { get; set; } } }
namespace IMSCore.Claims.Classes { public class ClaimProcessor { public ClaimProcessor(Guid uid) { } public IMSCore.Common.Classes.ProcessResult AssignClaim(Guid claimUID, Guid userUID, bool b) { return new IMSCore.Common.Classes.ProcessResult(); } } }
namespace IMSCore.Policies.Classes { public static class FormManager { public static void LinkAlertToPolicy(Guid alertUID, string typeCode, global::Common.Constants.RefreshCallbackDelegate callback) { } } }
namespace Entities.Policies { public class ExDatesView { public DateTime ExpirationDate { get; set; } public bool? IsQuoted { get; set; } } }
namespace Entities { public class PoliciesView { public DateTime ExpirationDate { get; set; } } }
namespace Entities.Appointments { public class AppointmentSummary { } }
namespace Proxies
{
    public partial class ThinDataService
    {
        public List<Entities.Appointments.AppointmentSummary> GetAppointmentSummary(DateTime from, DateTime to, Guid userUID) => null;
        public List<Entities.Policies.ExDatesView> GetExDateViewsByProducer(Guid producerUID, bool b, int days) => null;
        public List<Entities.PoliciesView> GetUpcomingRenewals(int from, int to, List<Guid> agencies) => null;
    }
}
