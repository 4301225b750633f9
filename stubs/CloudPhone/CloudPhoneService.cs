/*
 * Stand-in for the cloud phone services of Nextiva, RingCentral and LightSpeed, which cannot be had.
 * It signs extensions in and out, and rings a signed-in extension when a call is placed over HTTP:
 *     curl "http://127.0.0.1:5480/ring?extension=101&from=5551234567"
 * The first sign-in of a vendor's login sets its password (kept in AccountsFile); later sign-ins
 * must give the same one. The HTTP listener runs in the signing-in process, from the first sign-in
 * to the last sign-out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace CloudPhone
{
    public static class CloudPhoneService
    {
        public static string AccountsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudPhoneStandIn", "accounts.txt");

        private static readonly Dictionary<string, Action<string>> _extensions = new Dictionary<string, Action<string>>();
        private static readonly object _lock = new object();
        private static HttpListener _listener;

        /// <summary>Signs the extension in, listening at url; its calls then go to onCall (on the
        /// listener's thread) with the caller's number. Returns null, or why it was refused.</summary>
        public static string SignIn(string vendor, string url, string login, string password, string extension, Action<string> onCall)
        {
            if (string.IsNullOrEmpty(login))
                return "No login was given.";
            lock (_lock)
            {
                var account = File.Exists(AccountsFile)
                    ? File.ReadAllLines(AccountsFile).Select(l => l.Split('\t')).FirstOrDefault(a => a[0] == vendor && a[1] == login)
                    : null;
                if (account != null && account[2] != (password ?? ""))
                    return "Wrong password for " + login + ".";
                if (_listener == null)
                {
                    var listener = new HttpListener();
                    listener.Prefixes.Add(url);
                    listener.Start();
                    _listener = listener;
                    new Thread(() => Listen(listener)) { IsBackground = true }.Start();
                }
                if (account == null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(AccountsFile));
                    File.AppendAllText(AccountsFile, vendor + "\t" + login + "\t" + password + Environment.NewLine);
                }
                _extensions[extension] = onCall;
            }
            return null;
        }

        /// <summary>Signs the extension out if onCall still holds it; the last sign-out stops listening.</summary>
        public static void SignOut(string extension, Action<string> onCall)
        {
            lock (_lock)
            {
                if (_extensions.TryGetValue(extension, out var current) && current == onCall)
                    _extensions.Remove(extension);
                if (_extensions.Count == 0 && _listener != null)
                {
                    _listener.Close();
                    _listener = null;
                }
            }
        }

        private static void Listen(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var query = context.Request.QueryString;
                Action<string> onCall = null;
                lock (_lock)
                {
                    if (context.Request.Url.AbsolutePath.EndsWith("/ring"))
                        _extensions.TryGetValue(query["extension"] ?? "", out onCall);
                }
                onCall?.Invoke(query["from"] ?? "");
                byte[] body = Encoding.UTF8.GetBytes(onCall == null ? "No such extension is signed in.\n" : "Ringing.\n");
                context.Response.StatusCode = onCall == null ? 404 : 200;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
