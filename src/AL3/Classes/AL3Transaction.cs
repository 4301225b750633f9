/*
 * A downloaded AL3 transaction (new business, renewal, endorsement, ...) as the AL3 desktop lists it.
 */
using System;
using System.ComponentModel;

namespace AL3.Classes
{
    public class AL3Transaction
    {
        public DateTime Downloaded { get; set; }
        [DisplayName("Type")]
        public string TransactionType { get; set; }
        public string Carrier { get; set; }
        [DisplayName("Policy")]
        public string PolicyNumber { get; set; }
        [DisplayName("Customer")]
        public string CustomerName { get; set; }
        [DisplayName("Effective")]
        public DateTime? EffectiveDate { get; set; }
    }
}
