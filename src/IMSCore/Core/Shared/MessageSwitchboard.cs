/*
 * Carries messages between running IMS clients through the database: each client is a row of
 * clients, each message a row of messages. A registered client polls for the messages of other
 * clients and hands each to the handler of its code, on the UI thread.
 */
using Entities.Messaging;
using Proxies;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace IMSCore.Core.Shared
{
    public class MessageSwitchboard
    {
        public delegate void MessageHandler(Message message);

        private readonly Dictionary<string, MessageHandler> _handlers = new Dictionary<string, MessageHandler>();
        private System.Windows.Forms.Timer _timer;
        private Guid _clientUID;
        private long _lastID;

        /// <summary>Signs this client in on first use, and delivers messages of the code to the handler.</summary>
        public void RegisterClient(Guid applicationUID, string code, MessageHandler handler)
        {
            if (_clientUID != applicationUID)
            {
                UnRegisterAllClients();
                _clientUID = applicationUID;
                var user = SystemShared.SystemGlobals.User;
                ProxyManager.ThickDataServiceProxy.Execute(
                    "INSERT INTO clients (uid, useruid, displayname, logintime) VALUES (@p0, @p1, @p2, now()) ON CONFLICT (uid) DO NOTHING",
                    applicationUID, user.UID, user.DisplayName);
                _lastID = Convert.ToInt64(ProxyManager.ThinDataServiceProxy.Scalar("SELECT coalesce(max(id), 0) FROM messages"));
                _timer = new System.Windows.Forms.Timer { Interval = 1000 };
                _timer.Tick += (s, e) => Poll();
                _timer.Start();
                SendMessage("Main", "Login");
            }
            _handlers[code] = handler;
        }

        public void SendMessage(string code, string value)
        {
            ProxyManager.ThickDataServiceProxy.Execute("INSERT INTO messages (senderuid, code, value) VALUES (@p0, @p1, @p2)",
                _clientUID, code, value);
        }

        public List<Client> GetCurrentClients()
        {
            return ProxyManager.ThinDataServiceProxy.Query<Client>("SELECT * FROM clients ORDER BY logintime");
        }

        public void LogoutClient()
        {
            ProxyManager.ThickDataServiceProxy.Execute("DELETE FROM clients WHERE uid = @p0", _clientUID);
            SendMessage("Main", "Logout");
        }

        /// <summary>Stops polling and forgets the handlers; the next RegisterClient signs in afresh.</summary>
        public void UnRegisterAllClients()
        {
            _timer?.Dispose();
            _timer = null;
            _handlers.Clear();
            _clientUID = Guid.Empty;
        }

        /// <summary>Delivers the messages that other clients sent since the last poll.</summary>
        public void Poll()
        {
            try
            {
                foreach (var message in ProxyManager.ThinDataServiceProxy.Query<Message>(
                    "SELECT * FROM messages WHERE id > @p0 AND senderuid <> @p1 ORDER BY id", _lastID, _clientUID))
                {
                    _lastID = message.ID;
                    if (_handlers.TryGetValue(message.Code, out var handler))
                        handler(message);
                }
            }
            catch (Exception ex)
            {
                SystemShared.SystemGlobals.EventTracking.LogException(MethodBase.GetCurrentMethod(), ex);
            }
        }
    }
}
