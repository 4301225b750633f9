/*
 * The rights within a profile's areas.
 */
namespace Entities.Admin.Classes
{
    public class AccountingRights
    {
        public bool AllowCommission { get; set; }
    }

    public class ReportRights
    {
        public bool AllowEditTemplates { get; set; }
    }
}
