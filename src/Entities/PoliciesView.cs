/*
 * A policy as the renewal list and the policy picker show it.
 */
using System;

namespace Entities
{
    public class PoliciesView
    {
        public Guid UID { get; set; }
        public string PolicyNumber { get; set; }
        public string CustomerName { get; set; }
        public string CarrierName { get; set; }
        public DateTime ExpirationDate { get; set; }

        public override string ToString() => PolicyNumber + " - " + CustomerName + " (" + CarrierName + ")";
    }
}
