/*
 * The rows behind the dashboard panes: a policy alert (with its policy's number), a claim (with its
 * assignee's name) and a partner of the agency.
 */
using System;

namespace Entities.Dashboard
{
    public class PolicyAlert
    {
        public Guid UID { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public Guid? PolicyUID { get; set; }
        public string PolicyNumber { get; set; }
        public string LinkType { get; set; }
        public DateTime Created { get; set; }
    }

    public class Claim
    {
        public Guid UID { get; set; }
        public string ClaimNumber { get; set; }
        public Guid? AssignedUserUID { get; set; }
        public string AssignedUserName { get; set; }
    }

    public class Partner
    {
        public string Name { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string WebSite { get; set; }
    }
}
