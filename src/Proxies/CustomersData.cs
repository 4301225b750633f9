/*
 * The reads and writes of the customer, agency record, appointment, report, commission, AL3 and
 * quick quote panes.
 */
using AL3.Classes;
using Entities.Customers;
using Entities.Quotes;
using Entities.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Proxies
{
    public partial class ThinDataService
    {
        /// <summary>The records of the table (customers, agencyrecords) whose name, phone or e-mail
        /// holds the text; a text without letters also matches the digits of the phone.</summary>
        public List<NamedRecord> SearchRecords(string table, string text)
        {
            // Digits are used only for text without letters. "(555) 123-4567" gives "5551234567",
            // while "Ann 5" gives "", which turns off the digit match.
            string digits = text.Any(char.IsLetter) ? "" : new string(text.Where(char.IsDigit).ToArray());
            // The table name goes into the SQL text, and the search values go as parameters. ILIKE
            // ignores case, and the @p1 <> '' test stops an empty digit string from matching every
            // phone through LIKE '%%'. At most 200 rows come back, in name order.
            return Query<NamedRecord>("SELECT uid, name, phone FROM " + table +
                " WHERE name ILIKE @p0 OR phone ILIKE @p0 OR email ILIKE @p0" +
                " OR (@p1 <> '' AND regexp_replace(phone, '\\D', '', 'g') LIKE '%' || @p1 || '%') ORDER BY name LIMIT 200",
                "%" + text + "%", digits);
        }

        /// <summary>The uid and name of every row of the table (customers, lines, carriers), by name.</summary>
        public List<NamedRecord> GetNamedRecords(string table)
        {
            // The table name is put into the SQL text. Query fills only the uid and name of each
            // NamedRecord.
            return Query<NamedRecord>("SELECT uid, name FROM " + table + " ORDER BY name");
        }

        public Customer GetCustomer(Guid uid)
        {
            // Gives null when no customer has that uid.
            return Query<Customer>("SELECT * FROM customers WHERE uid = @p0", uid).FirstOrDefault();
        }

        public DataTable GetCustomerDetails(Guid uid)
        {
            // concat_ws skips nulls, and nullif turns empty parts into nulls, so no stray
            // separators appear. Address "1 Main", city "" and state "OH" with zip "44101" give "1
            // Main, OH 44101". The LEFT JOINs keep customers with no agency or producer.
            return ExecuteSQL("SELECT c.name, c.phone AS \"Phone\", c.email AS \"E-mail\"," +
                " concat_ws(', ', nullif(c.address, ''), nullif(c.city, ''), nullif(concat_ws(' ', c.state, c.zip), '')) AS \"Address\"," +
                " CASE WHEN c.isprospect THEN 'Prospect' ELSE 'Customer' END AS \"Type\", a.name AS \"Agency\", p.name AS \"Producer\"" +
                " FROM customers c LEFT JOIN agencies a ON a.uid = c.agencyuid LEFT JOIN producers p ON p.uid = c.produceruid WHERE c.uid = @p0", uid);
        }

        public DataTable GetCustomerPolicies(Guid uid)
        {
            // NULLS FIRST puts rows without an expiration date on top, followed by the latest
            // expiring.
            return ExecuteSQL("SELECT p.policynumber AS \"Policy\", ca.name AS \"Carrier\", l.name AS \"Line\"," +
                " p.effectivedate AS \"Effective\", p.expirationdate AS \"Expires\", p.premium AS \"Premium\"," +
                " CASE WHEN p.isquoted THEN 'Quote' ELSE 'Policy' END AS \"Status\"" +
                " FROM policies p LEFT JOIN carriers ca ON ca.uid = p.carrieruid LEFT JOIN lines l ON l.uid = p.lineuid" +
                " WHERE p.customeruid = @p0 ORDER BY p.expirationdate DESC NULLS FIRST", uid);
        }

        public DataTable GetAgencyRecordDetails(Guid uid)
        {
            return ExecuteSQL("SELECT name, category AS \"Category\", phone AS \"Phone\", email AS \"E-mail\"," +
                " address AS \"Address\", notes AS \"Notes\" FROM agencyrecords WHERE uid = @p0", uid);
        }

        /// <summary>The user's appointments that start on the date.</summary>
        public DataTable GetAppointments(DateTime date, Guid userUID)
        {
            // Takes starts from midnight of the date up to, but not including, the next midnight.
            // FM drops the padding, so 09:05 shows as "9:05 AM".
            return ExecuteSQL("SELECT to_char(starttime, 'FMHH12:MI AM') AS \"Start\", to_char(endtime, 'FMHH12:MI AM') AS \"End\"," +
                " subject AS \"Subject\", location AS \"Location\" FROM appointments" +
                " WHERE useruid = @p0 AND starttime >= @p1 AND starttime < @p2 ORDER BY starttime", userUID, date.Date, date.Date.AddDays(1));
        }

        public List<Report> GetReports()
        {
            return Query<Report>("SELECT * FROM reports ORDER BY name");
        }

        public DataTable GetCommissions()
        {
            // The LEFT JOINs keep a commission even when its policy, customer, carrier or producer
            // row is missing.
            return ExecuteSQL("SELECT m.statementdate AS \"Statement\", c.name AS \"Customer\", p.policynumber AS \"Policy\"," +
                " ca.name AS \"Carrier\", pr.name AS \"Producer\", m.premium AS \"Premium\", m.rate AS \"Rate %\", m.amount AS \"Commission\"" +
                " FROM commissions m LEFT JOIN policies p ON p.uid = m.policyuid LEFT JOIN customers c ON c.uid = p.customeruid" +
                " LEFT JOIN carriers ca ON ca.uid = p.carrieruid LEFT JOIN producers pr ON pr.uid = m.produceruid" +
                " ORDER BY m.statementdate DESC, c.name");
        }

        /// <summary>The downloaded transactions whose type, carrier, policy or customer holds the filter (all when none).</summary>
        public List<AL3Transaction> GetAL3Transactions(string filter)
        {
            // A null or empty filter makes @p0 = '' true for every row. Otherwise the filter is
            // matched anywhere in each field, ignoring case.
            return Query<AL3Transaction>("SELECT * FROM al3transactions WHERE @p0 = '' OR transactiontype ILIKE @p1" +
                " OR carrier ILIKE @p1 OR policynumber ILIKE @p1 OR customername ILIKE @p1 ORDER BY downloaded DESC",
                filter ?? "", "%" + filter + "%");
        }
    }

    public partial class ThickDataService
    {
        public void SaveCustomer(Customer customer)
        {
            // Upserts by uid through DataService.Save, writing only the Customer properties that
            // are columns of customers.
            Save("customers", customer);
        }

        public void SaveQuote(Quote quote)
        {
            // The quote goes into the policies table through the same upsert, so only Quote
            // properties named like policies columns are written.
            Save("policies", quote);
        }
    }
}
