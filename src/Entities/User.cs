/*
 * The signed-in user, with its profile of rights and its integration accounts.
 */
using Entities.Admin.Classes;
using System;
using System.Collections.Generic;

namespace Entities
{
    public class User
    {
        public Guid UID { get; set; }
        public string LoginName { get; set; }
        public string DisplayName { get; set; }
        public string Password { get; set; }
        public Guid? EmailHostUID { get; set; }
        public Guid? TextHostUID { get; set; }
        public bool UseOutlookProfile { get; set; }
        public Guid? ProfileUID { get; set; }
        public Profile Profile { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new User can have accounts read or added at once without
        /// first checking for null.
        /// </summary>
        public List<IntegrationAccount> IntegrationAccounts { get; set; } = new List<IntegrationAccount>();
        /// <summary>
        /// Starts as an empty array rather than null, so a user with no agencies can be enumerated
        /// the same way as one with many.
        /// </summary>
        public Guid[] Agencies { get; set; } = new Guid[0];
        public Guid? DefaultProducerUID { get; set; }
        public string ImagePaths { get; set; }
        public int? XanPortOverride { get; set; }
        public bool UseCloudPhone { get; set; }
        public string CloudPhoneVendor { get; set; }
        public string CloudPhoneLogin { get; set; }
        public string CloudPhonePassword { get; set; }
        public string CloudPhoneExtension { get; set; }
        public string CloudPhoneDirectNumber { get; set; }
        public string AL3Filter { get; set; }
    }

    public class IntegrationAccount
    {
        public Guid UID { get; set; }
        public Guid UserUID { get; set; }
        public string IntegrationCode { get; set; }
    }

    /// <summary>
    /// The Has...Rights flags are stored as plain bools; the two nested rights objects are not
    /// stored but derived from AllowCommission and AllowEditTemplates.
    /// </summary>
    public class Profile
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public bool HasAgencyRecordRights { get; set; }
        public bool HasAdminRights { get; set; }
        public bool HasReportRights { get; set; }
        public bool HasAL3Rights { get; set; }
        public bool HasAppointmentRights { get; set; }
        public bool HasCustomerRights { get; set; }
        public bool HasAccountingRights { get; set; }
        public bool AllowCommission { get; set; }
        public bool AllowEditTemplates { get; set; }
        /// <summary>
        /// A new AccountingRights is built on every read from the current AllowCommission, so
        /// setting AllowCommission on the returned object leaves the profile unchanged; set the
        /// profile's AllowCommission instead.
        /// </summary>
        public AccountingRights AccountingRights => new AccountingRights { AllowCommission = AllowCommission };
        /// <summary>
        /// Likewise a fresh ReportRights copied from AllowEditTemplates on each read; changes to it
        /// are not kept.
        /// </summary>
        public ReportRights ReportRights => new ReportRights { AllowEditTemplates = AllowEditTemplates };
    }
}
