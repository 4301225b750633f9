/*
 * What the whole program shares: the signed-in user, the main window, this run's UID and the
 * agency-wide limits, and the exception log that the Error Viewer reads.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SystemShared
{
    public static class SystemGlobals
    {
        public static readonly Guid SuperUserUID = new Guid("7e1c3b0a-5d2f-4c61-9a8e-0f3b2d4c5e6f");
        public const string XanOverrideElementName = "XanPortOverride";

        public static Entities.User User { get; set; }
        public static Form MainForm { get; set; }
        public static Guid ApplicationUID { get; set; }

        /// <summary>
        /// Each read of these two properties queries generalsettings again, with no caching. An
        /// empty table gives the defaults of a new GeneralSetting.
        /// </summary>
        public static int MaxUserCount => Proxies.ProxyManager.ThinDataServiceProxy.GetGeneralSettings().MaxUserCount;
        public static bool AllowCallCenter => Proxies.ProxyManager.ThinDataServiceProxy.GetGeneralSettings().AllowCallCenter;

        public static class EventTracking
        {
            private static readonly object _lock = new object();

            /// <summary>Appends the exception to today's log, Logs\Logs_MMddyyyy.xml.</summary>
            public static void LogException(MethodBase method, Exception ex)
            {
                lock (_lock)
                {
                    string path = Path.Combine("Logs", "Logs_" + DateTime.Now.ToString("MMddyyyy") + ".xml");
                    Directory.CreateDirectory("Logs");
                    var document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Logs"));
                    // Time uses the sortable "s" format. Method is empty when no method is given.
                    // The element's text is ex.ToString(), including the stack trace, and
                    // EventViewer shows it as the entry's detail.
                    document.Root.Add(new XElement("Entry",
                        new XAttribute("Time", DateTime.Now.ToString("s")),
                        new XAttribute("Method", method == null ? "" : method.DeclaringType?.FullName + "." + method.Name),
                        new XAttribute("Message", ex.Message),
                        ex.ToString()));
                    document.Save(path);
                }
            }
        }
    }
}
