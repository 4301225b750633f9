/*
 * A quick quote: a policies row marked as quoted.
 */
using System;

namespace Entities.Quotes
{
    public class Quote
    {
        public Guid UID { get; set; }
        public Guid CustomerUID { get; set; }
        public Guid LineUID { get; set; }
        public Guid CarrierUID { get; set; }
        public decimal Premium { get; set; }
        public bool IsQuoted { get; set; } = true;
    }
}
