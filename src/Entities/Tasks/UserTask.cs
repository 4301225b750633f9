/*
 * A task of a user (a row of tasks). Open while not completed; a completed task waits for the
 * user to verify it.
 */
using System;

namespace Entities.Tasks
{
    public class UserTask
    {
        public Guid UID { get; set; }
        public Guid UserUID { get; set; }
        public string Subject { get; set; }
        public DateTime? DueDate { get; set; }
        public bool Completed { get; set; }
        public bool Verified { get; set; }

        public override string ToString() => $"{DueDate:MM/dd}  {Subject}";
    }
}
