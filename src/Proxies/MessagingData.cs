/*
 * The data of the templates, the call center lines and the chat.
 */
using Entities.Messaging;
using Entities.Reports;
using System;
using System.Collections.Generic;
using System.Data;

namespace Proxies
{
    public partial class ThinDataService
    {
        public List<MergeTemplate> GetMergeTemplates()
        {
            return Query<MergeTemplate>("SELECT * FROM templates ORDER BY name");
        }

        public DataTable GetCallCenterLines()
        {
            return ExecuteSQL("SELECT line AS \"Line\", status AS \"Status\", caller AS \"Caller\" FROM callcenterlines ORDER BY line");
        }

        /// <summary>The IM messages that the client sent or was sent since it signed in.</summary>
        public List<Message> GetInstantMessages(Guid clientUID)
        {
            return Query<Message>("SELECT m.* FROM messages m JOIN clients c ON c.uid = @p0 " +
                "WHERE m.code = 'IM' AND m.created >= c.logintime AND (m.senderuid = @p0 OR m.value LIKE @p1) ORDER BY m.id",
                clientUID, clientUID + "|%");
        }
    }

    public partial class ThickDataService
    {
        public void SaveMergeTemplate(MergeTemplate template)
        {
            Save("templates", template);
        }
    }
}
