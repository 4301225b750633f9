// Shell types for the customers/appointments/reports issue; replaced by the real ones.
using System;
using System.Windows.Forms;
namespace IMSCore.Customers.Controls
{
    public class CustomerSearchControl : UserControl { public event EventHandler CurrentChanged; public Guid SelectedUID() => Guid.Empty; }
    public class CustomerPaneControl : UserControl { public void Display(Guid uid, bool b) { } }
}
namespace IMSCore.Customers.Classes { public static class FormManager { public static void EditCustomer(Guid uid, global::Common.Constants.RefreshCallbackDelegate callback) { } } }
namespace Raters.Classes { public static class RaterShared { public static Action<Guid, global::Common.Constants.RefreshCallbackDelegate> RaterCustomerEditForm { get; set; } } }
namespace IMSCore.AgencyRecords.Controls
{
    public class AgencyRecordSearchControl : UserControl { public event EventHandler CurrentChanged; public Guid SelectedUID() => Guid.Empty; }
    public class AgencyRecordPaneControl : UserControl { public void Display(Guid uid, bool b) { } }
}
namespace IMSCore.Appointments.Controls
{
    public class AppointmentDesktopControl : UserControl { public void UpdateIfNeeded() { } }
    public class AppointmentFilterControl : UserControl { public AppointmentDesktopControl Scheduler { get; set; } }
}
namespace IMS.Controls { public class ReportPaneControl : UserControl { public void SetUpControl() { } } }
namespace IMSCore.Accounting.Controls { public class CommissionDesktopControl : UserControl { public void Display() { } } }
namespace AL3.Classes { public class AL3Transaction { } }
namespace AL3.Controls
{
    public class AL3DesktopControl : UserControl { public void Display() { } }
    public class AL3UserSettingsEditControl : UserControl { public AL3DesktopControl Desktop { get; set; } }
}
namespace IMSCore.Quotes.Classes { public static class FormManager { public static void NewQuote(global::Common.Constants.RefreshCallbackDelegate callback) { } } }
