/*
 * The reads of the program's data.
 */
using Entities;
using Entities.Admin;
using Entities.Policies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Proxies
{
    public partial class ThinDataService : DataService
    {
        /// <summary>
        /// Matches the login name ignoring case by lowering both sides. It gives null when no user
        /// matches. Otherwise it takes the first matching row and fills in its Profile (a new empty
        /// Profile when no profile row has its ProfileUID) and its integration accounts.
        /// </summary>
        public User GetUser(string loginName)
        {
            var user = Query<User>("SELECT * FROM users WHERE lower(loginname) = lower(@p0)", loginName).FirstOrDefault();
            if (user != null)
            {
                user.Profile = Query<Profile>("SELECT * FROM profiles WHERE uid = @p0", user.ProfileUID).FirstOrDefault() ?? new Profile();
                user.IntegrationAccounts = Query<IntegrationAccount>("SELECT * FROM integrationaccounts WHERE useruid = @p0", user.UID);
            }
            return user;
        }

        public DateTime GetLastPasswordUpdate(Guid userUID)
        {
            // The cast throws unless Scalar gives a boxed DateTime, so a null or any other value
            // fails here instead of becoming a default date.
            return (DateTime)Scalar("SELECT passwordupdated FROM users WHERE uid = @p0", userUID);
        }

        public GeneralSetting GetGeneralSettings()
        {
            // LIMIT 1 without ORDER BY takes whichever row the database returns first. An empty
            // table gives a new GeneralSetting with its default values.
            return Query<GeneralSetting>("SELECT * FROM generalsettings LIMIT 1").FirstOrDefault() ?? new GeneralSetting();
        }
    }
}
