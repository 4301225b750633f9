/*
 * Shared delegates and switches, cross-thread calls and the dated text logs.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Common
{
    public static class Constants
    {
        /// <summary>
        /// When false, InvokeMethod drops calls that would have to cross threads, and same-thread
        /// calls still run.
        /// </summary>
        public static bool AllowInvoke = true;

        public delegate void RefreshCallbackDelegate(object value);
    }

    public static class Methods
    {
        /// <summary>
        /// Runs the method on the control's thread. A null control or a call already on that thread
        /// runs it directly, and a disposed control skips a cross-thread call.
        /// </summary>
        public static void InvokeMethod(MethodInvoker method, Control control)
        {
            if (control != null && control.InvokeRequired)
            {
                if (Constants.AllowInvoke && !control.IsDisposed)
                    control.Invoke(method);
            }
            else
            {
                method();
            }
        }
    }

    public static class LogMethods
    {
        /// <summary>The path of today's text log of that name under Logs\.</summary>
        public static string CreateLog(string name)
        {
            // The Logs folder is relative to the current working directory. Creating it again when
            // it exists does nothing.
            Directory.CreateDirectory("Logs");
            // The name carries the month, day and year, so each name gets one file per day.
            return Path.Combine("Logs", name + "_" + DateTime.Now.ToString("MMddyyyy") + ".txt");
        }

        public static void AppendToLog(string log, string text)
        {
            // Each entry is one line stamped with the general date and time of the current
            // culture.
            File.AppendAllText(log, DateTime.Now.ToString("G") + " " + text + Environment.NewLine);
        }
    }
}
