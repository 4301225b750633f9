/*
 * A message between IMS clients: a code (APPT, TASK, CUST, IM, Kill, ...) and a value.
 */
using System;

namespace Entities.Messaging
{
    public class Message
    {
        public long ID { get; set; }
        public Guid SenderUID { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
    }
}
