/*
 * Turns the switchboard's messages into refreshes of the open panes and forms, which subscribe to
 * the events here; also holds the cloud phone connection and the shared wait form.
 */
using Entities.Messaging;
using System;
using System.Collections.Generic;
using static IMSCore.Core.Shared.MessageSwitchboard;

namespace IMSCore.Core.Shared
{
    /// <summary>
    /// Each Update method below has the MessageHandler shape that RegisterClient takes. It only
    /// raises the matching event, and the subscribers, such as RecordPaneControl for RecordChanged,
    /// do the refreshing.
    /// </summary>
    public static class UpdateManager
    {
        /// <summary>
        /// KillIms sets this to true just before it closes the main form.
        /// </summary>
        public static bool CloseFromMessage { get; set; }
        public static CloudPhoneSystems.Interfaces.ICloudPhoneSystem CloudPhoneSystem { get; set; }
        public static MessageHandler TemplateUpdated { get; set; }

        public static event MessageHandler UpdateCall;
        public static event MessageHandler AppointmentsChanged;
        public static event MessageHandler RecordChanged;
        public static event MessageHandler UsersChanged;
        public static event MessageHandler InstantMessageReceived;
        public static event EventHandler TasksChanged;

        /// <summary>
        /// This is not cached: each read queries the server again for the current user's unverified
        /// tasks.
        /// </summary>
        public static List<Entities.Tasks.UserTask> UnverifiedTasks =>
            Proxies.ProxyManager.ThinDataServiceProxy.GetUnverifiedTasks(SystemShared.SystemGlobals.User.UID);

        public static void UpdateAppointments(Message message) => AppointmentsChanged?.Invoke(message);

        /// <summary>
        /// The message's content is ignored; any task message just raises TasksChanged with a null
        /// sender.
        /// </summary>
        public static void UpdateTasks(Message message) => UpdateFilteredTasks();

        public static void UpdateRecord(Message message)
        {
            // A TEMPL message goes first to TemplateUpdated and then to RecordChanged; every other
            // code reaches RecordChanged only.
            if (message.Code == "TEMPL")
                TemplateUpdated?.Invoke(message);
            RecordChanged?.Invoke(message);
        }

        public static void UpdateUsers(Message message) => UsersChanged?.Invoke(message);

        public static void UpdateInstantMessages(Message message) => InstantMessageReceived?.Invoke(message);

        public static void UpdateCallCenter(Message message) => UpdateCall?.Invoke(message);

        /// <summary>Closes this client when the message names it (or no client).</summary>
        public static void KillIms(Message message)
        {
            // A null or empty value closes every client that gets the message; otherwise only the
            // client whose ApplicationUID string equals the value closes. Poll skips a client's
            // own messages, so a client cannot close itself this way.
            if (string.IsNullOrEmpty(message.Value) || message.Value == SystemShared.SystemGlobals.ApplicationUID.ToString())
            {
                CloseFromMessage = true;
                SystemShared.SystemGlobals.MainForm?.Close();
            }
        }

        public static void UpdateFilteredTasks() => TasksChanged?.Invoke(null, EventArgs.Empty);

        public static void ShowWaitForm(string caption, DevExpress.XtraWaitForm.ShowFormOnTopMode mode = DevExpress.XtraWaitForm.ShowFormOnTopMode.Default)
        {
            CustomControls.WaitFormManager.ShowWaitForm(caption, mode);
        }

        public static void CloseWaitForm() => CustomControls.WaitFormManager.CloseWaitForm();
    }
}
