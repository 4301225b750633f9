/*
 * A running IMS client signed in to the message switchboard.
 */
using System;

namespace Entities.Messaging
{
    public class Client
    {
        public Guid UID { get; set; }
        public Guid UserUID { get; set; }
        public string DisplayName { get; set; }
        public DateTime LoginTime { get; set; }
    }
}
