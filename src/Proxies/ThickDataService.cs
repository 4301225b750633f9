/*
 * The writes of the program's data.
 */
using Entities;

namespace Proxies
{
    public partial class ThickDataService : DataService
    {
        /// <summary>Saves the user; a changed password restarts its age.</summary>
        public void SaveUser(User user)
        {
            Execute("UPDATE users SET passwordupdated = now() WHERE uid = @p0 AND password IS DISTINCT FROM @p1", user.UID, user.Password);
            Save("users", user);
        }
    }
}
