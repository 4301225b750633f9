/*
 * A note on a call or a customer; CustomerName is shown, not stored.
 */
using System;

namespace Entities.Notes
{
    public class Note
    {
        public Guid UID { get; set; }
        public Guid? CustomerUID { get; set; }
        public string CustomerName { get; set; }
        public Guid UserUID { get; set; }
        public string Phone { get; set; }
        public string Text { get; set; }
        public DateTime Created { get; set; }
    }
}
