/*
 * Machine-level helpers: this machine's address and the program's own config file.
 */
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace SystemShared
{
    public static class SystemMethods
    {
        /// <summary>The LocalIP setting when set, else the host's first IPv4 address.</summary>
        public static string GetLocalIP()
        {
            string configured = ConfigurationManager.AppSettings["LocalIP"];
            if (!string.IsNullOrEmpty(configured))
                return configured;
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList
                .First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
        }

        public static void WriteConfigAppSetting(string name, string value)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(name);
            config.AppSettings.Settings.Add(name, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
