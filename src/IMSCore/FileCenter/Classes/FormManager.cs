/*
 * Opens the File Center's record forms and stores files sent to it. Each takes its copy of the file
 * before returning: the callers delete the file right after.
 */
using CustomControls;
using IMSCore.FileCenter.Forms;
using Proxies;
using System;
using System.IO;

namespace IMSCore.FileCenter.Classes
{
    public static class FormManager
    {
        /// <summary>Opens a document form for the file; saving stores it for the chosen customer.</summary>
        public static void NewDocument(string file, global::Common.Constants.RefreshCallbackDelegate refresh, FMCForm.CancelCallbackDelegate cancel)
        {
            new DocumentForm(file) { RefreshCallback = refresh, CancelCallback = cancel }.Show();
        }

        /// <summary>Stores the file as a new batch of the user at once.</summary>
        public static void NewBatchFromFile(string file, global::Common.Constants.RefreshCallbackDelegate refresh, FMCForm.CancelCallbackDelegate cancel)
        {
            var uid = ProxyManager.ThickDataServiceProxy.AddBatch(SystemShared.SystemGlobals.User.UID, Path.GetFileName(file), File.ReadAllBytes(file));
            refresh?.Invoke(uid);
        }

        public static void NewAttachment(Guid entityUID, Guid documentUID, string file)
        {
            ProxyManager.ThickDataServiceProxy.AddAttachment(entityUID, documentUID, Path.GetFileName(file), File.ReadAllBytes(file));
        }
    }
}
