/*
 * The reads and writes of the Dashboard: today's appointments, expiring policies, partners,
 * policy alerts and claims.
 */
using Entities;
using Entities.Appointments;
using Entities.Dashboard;
using Entities.Policies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Proxies
{
    public partial class ThinDataService
    {
        /// <summary>
        /// The shared select ends in a space so that WHERE or ORDER BY can be appended. The inner
        /// JOIN drops policies without a customer, while the LEFT JOIN keeps those without a
        /// carrier.
        /// </summary>
        private const string PoliciesViewSql = "SELECT p.uid, p.policynumber, p.expirationdate, c.name AS customername, ca.name AS carriername " +
            "FROM policies p JOIN customers c ON c.uid = p.customeruid LEFT JOIN carriers ca ON ca.uid = p.carrieruid ";

        public List<AppointmentSummary> GetAppointmentSummary(DateTime from, DateTime to, Guid userUID)
        {
            // BETWEEN includes both ends, so an appointment starting exactly at "to" is returned.
            return Query<AppointmentSummary>("SELECT * FROM appointments WHERE useruid = @p0 AND starttime BETWEEN @p1 AND @p2 ORDER BY starttime", userUID, from, to);
        }

        /// <summary>The producer's policies expiring from today to today + days; quoted ones only when includeQuoted.</summary>
        public List<ExDatesView> GetExDateViewsByProducer(Guid producerUID, bool includeQuoted, int days)
        {
            // current_date + days is a date, so days = 30 covers today through 30 days ahead,
            // inclusive. coalesce counts a null isquoted as not quoted.
            return Query<ExDatesView>("SELECT p.uid, p.policynumber, p.expirationdate, p.isquoted, c.name AS customername, l.name AS linename " +
                "FROM policies p JOIN customers c ON c.uid = p.customeruid LEFT JOIN lines l ON l.uid = p.lineuid " +
                "WHERE p.produceruid = @p0 AND p.expirationdate BETWEEN current_date AND current_date + @p1 AND (@p2 OR NOT coalesce(p.isquoted, false))",
                producerUID, days, includeQuoted);
        }

        /// <summary>The agencies' policies expiring from today + firstDay to today + lastDay.</summary>
        public List<PoliciesView> GetUpcomingRenewals(int firstDay, int lastDay, List<Guid> agencies)
        {
            // The list goes as a Guid array for ANY, so an empty list returns no rows. firstDay 0
            // and lastDay 60 cover today through 60 days ahead.
            return Query<PoliciesView>(PoliciesViewSql + "WHERE p.agencyuid = ANY(@p0) AND p.expirationdate BETWEEN current_date + @p1 AND current_date + @p2",
                agencies.ToArray(), firstDay, lastDay);
        }

        public List<PoliciesView> GetPoliciesViews()
        {
            return Query<PoliciesView>(PoliciesViewSql + "ORDER BY p.policynumber");
        }

        public List<Partner> GetPartners()
        {
            return Query<Partner>("SELECT * FROM partners ORDER BY name");
        }

        private const string PolicyAlertSql = "SELECT a.*, p.policynumber FROM policyalerts a LEFT JOIN policies p ON p.uid = a.policyuid ";

        /// <summary>The alerts of the policy parentUID, or all alerts when it is empty.</summary>
        public List<PolicyAlert> GetPolicyAlerts(Guid parentUID)
        {
            // When parentUID equals Guid.Empty, @p0 = @p1 holds for every row and all alerts come
            // back, ordered by type and then creation time.
            return Query<PolicyAlert>(PolicyAlertSql + "WHERE @p0 = @p1 OR a.policyuid = @p0 ORDER BY a.type, a.created", parentUID, Guid.Empty);
        }

        public PolicyAlert GetPolicyAlert(Guid uid)
        {
            // Gives null when no alert has that uid.
            return Query<PolicyAlert>(PolicyAlertSql + "WHERE a.uid = @p0", uid).FirstOrDefault();
        }

        public Claim GetClaim(Guid uid)
        {
            // The LEFT JOIN keeps an unassigned claim, and its assignedusername stays unset.
            return Query<Claim>("SELECT c.*, u.displayname AS assignedusername FROM claims c LEFT JOIN users u ON u.uid = c.assigneduseruid WHERE c.uid = @p0", uid).FirstOrDefault();
        }
    }

    public partial class ThickDataService
    {
        public void LinkAlertToPolicy(Guid alertUID, Guid policyUID, string linkType)
        {
            // Parameters go in order, so the alert UID is @p0 even though it is used last in the
            // SQL.
            Execute("UPDATE policyalerts SET policyuid = @p1, linktype = @p2 WHERE uid = @p0", alertUID, policyUID, linkType);
        }

        public void AssignClaim(Guid claimUID, Guid userUID)
        {
            Execute("UPDATE claims SET assigneduseruid = @p1 WHERE uid = @p0", claimUID, userUID);
        }
    }
}
