/*
 * Signs in the user named by the first argument (else the UserName setting) and runs the main
 * window for them.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace IMS
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A command-line argument wins over the UserName app setting.
            string loginName = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["UserName"];
            var user = Proxies.ProxyManager.ThinDataServiceProxy.GetUser(loginName);
            // An unknown login name ends the program with exit code 1 before anything is shown.
            if (user == null)
            {
                MessageBox.Show("There is no IMS user named '" + loginName + "'.", "IMS 4");
                return 1;
            }

            SystemShared.SystemGlobals.User = user;
            // A new UID for every run identifies this client; chat uses it to address and filter
            // messages.
            SystemShared.SystemGlobals.ApplicationUID = Guid.NewGuid();
            IMSCore.Core.Shared.Cleanup.CleanOnStartupShutdown();
            using (var form = new IMSForm())
            {
                // MainForm is set before Run starts the message loop, and the using disposes the
                // form once the loop ends.
                SystemShared.SystemGlobals.MainForm = form;
                Application.Run(form);
            }
            return 0;
        }
    }
}
