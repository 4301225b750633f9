/*
 * What the cloud phone vendors' clients share: signing the extension in to the vendor's service
 * (stubs/CloudPhone stands in for it, at the CloudPhoneUrl setting), reporting the sign-in and each
 * incoming call on Parent's thread, and signing out on Dispose. A refused sign-in is logged in
 * Logs\CloudPhone_MMddyyyy.txt.
 */
using CloudPhone;
using CloudPhoneSystems.Interfaces;
using Common;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace CloudPhoneSystems.Classes
{
    public abstract class CloudPhoneAPI : ICloudPhoneSystem
    {
        public static string Url { get; set; } = ConfigurationManager.AppSettings["CloudPhoneUrl"];

        private readonly string _vendor;
        private string _extension;

        protected CloudPhoneAPI(string vendor)
        {
            _vendor = vendor;
        }

        public Form Parent { get; set; }
        public Action OnConnect { get; set; }
        public Action<string> OnNotify { get; set; }

        public void Connect(string login, string password, string extension, string directNumber)
        {
            string refused;
            try
            {
                refused = CloudPhoneService.SignIn(_vendor, Url, login, password, extension, Ring);
            }
            catch (Exception ex)
            {
                refused = ex.Message;
            }
            if (refused != null)
            {
                LogMethods.AppendToLog(LogMethods.CreateLog("CloudPhone"), _vendor + ": " + refused);
                return;
            }
            _extension = extension;
            Parent.Invoke(OnConnect);
        }

        private void Ring(string from)
        {
            Parent.BeginInvoke(OnNotify, from);
        }

        public void Dispose()
        {
            if (_extension != null)
                CloudPhoneService.SignOut(_extension, Ring);
            _extension = null;
        }
    }
}
