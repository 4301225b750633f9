/*
 * A report kept in the database: its name and the SQL that gives its rows.
 */
using System;

namespace Entities.Reports
{
    public class Report
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public string Sql { get; set; }
    }
}
