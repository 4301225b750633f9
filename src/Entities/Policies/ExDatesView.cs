/*
 * A producer's policy as the expiration-date list shows it.
 */
using System;

namespace Entities.Policies
{
    public class ExDatesView
    {
        public Guid UID { get; set; }
        public string PolicyNumber { get; set; }
        public string CustomerName { get; set; }
        public string LineName { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool? IsQuoted { get; set; }
    }
}
