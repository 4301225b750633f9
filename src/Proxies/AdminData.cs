/*
 * The admin tools' reads and writes: lookup lists for the settings form and imported prospects.
 */
using System.Data;

namespace Proxies
{
    public partial class ThinDataService
    {
        /// <summary>uid and name of the table's rows by name, after an empty choice.</summary>
        public DataTable GetLookup(string table)
        {
            return ExecuteSQL("SELECT NULL::uuid AS uid, '' AS name UNION ALL (SELECT uid, name FROM " + table + " ORDER BY name)");
        }
    }

    public partial class ThickDataService
    {
        public void AddProspect(string name, string phone, string email, string address, string city, string state, string zip)
        {
            Execute("INSERT INTO customers (name, phone, email, address, city, state, zip, isprospect) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, true)",
                name, phone, email, address, city, state, zip);
        }
    }
}
