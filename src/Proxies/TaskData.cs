/*
 * The reads and writes of the users' tasks.
 */
using Entities.Tasks;
using System;
using System.Collections.Generic;

namespace Proxies
{
    public partial class ThinDataService
    {
        /// <summary>The task filters by name, each a condition on a task's due date (@p1 is today).</summary>
        public static readonly Dictionary<string, string> TaskFilters = new Dictionary<string, string>
        {
            ["All"] = "true",
            ["Due Today"] = "duedate = @p1",
            ["Overdue"] = "duedate < @p1",
            ["This Week"] = "date_trunc('week', duedate::timestamp) = date_trunc('week', @p1)",
        };

        public List<UserTask> GetOpenTasks(Guid userUID, string filter)
        {
            return Query<UserTask>("SELECT * FROM tasks WHERE useruid = @p0 AND NOT completed AND " + TaskFilters[filter]
                + " ORDER BY duedate NULLS LAST, subject", userUID, DateTime.Today);
        }

        /// <summary>The user's completed tasks that the user has not verified yet.</summary>
        public List<UserTask> GetUnverifiedTasks(Guid userUID)
        {
            return Query<UserTask>("SELECT * FROM tasks WHERE useruid = @p0 AND completed AND NOT verified ORDER BY duedate, subject", userUID);
        }
    }

    public partial class ThickDataService
    {
        public void VerifyTasks(Guid[] taskUIDs)
        {
            Execute("UPDATE tasks SET verified = true WHERE uid = ANY(@p0)", taskUIDs);
        }
    }
}
