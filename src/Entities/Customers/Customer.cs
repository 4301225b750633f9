/*
 * A customer or prospect as its edit form changes it, and a found record (customer, agency record,
 * line, carrier) as the search lists and choice boxes show it.
 */
using System;

namespace Entities.Customers
{
    public class Customer
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public bool IsProspect { get; set; }
    }

    public class NamedRecord
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }

        public override string ToString() => string.IsNullOrEmpty(Phone) ? Name : Name + "   " + Phone;
    }
}
