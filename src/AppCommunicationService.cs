/*
 * Handles requests from outside the main window: it logs and refreshes the main form, shows phone
 * call details in a message box, and routes an incoming image file. An image request shows a
 * prompt on the main form's thread. The option picked there sends the file to a new document, a
 * new batch, or the user's image folder, and the source file is then deleted. If the prompt is not
 * confirmed, the file is also deleted.
 */
using CustomControls;
using IMSCore.Core.Shared;
using IMSCore.FileCenter.Classes;
using IMSCore.FileCenter.Forms;
using System;
using System.IO;
using System.Windows.Forms;
using static Common.Constants;
using static IMSCore.FileCenter.Classes.Constants;

namespace IMS
{
    public class AppCommunicationService : IAppCommunicationService, IAppCommunicationServiceAlternate
    {
        public void WakeUp()
        {
            // The log entry is written before the refresh, so the attempt is recorded even if the
            // refresh call throws.
            Common.LogMethods.AppendToLog(Common.LogMethods.CreateLog("AntiFreeze"), "WakeUp attempted");
            Common.Methods.InvokeMethod(new MethodInvoker(() => SystemShared.SystemGlobals.MainForm.Refresh()), SystemShared.SystemGlobals.MainForm);
        }

        public void TransferImage(string fileName)
        {
            TransferImageWithCallback(fileName);
        }

        public void PhoneBridge(string phone, string direction, string status)
        {
            MessageBox.Show("Phone:" + phone + Environment.NewLine + "Direction:" + direction + Environment.NewLine + "Status:" + status);
        }

        public void TransferImageWithCallback(string fileName, RefreshCallbackDelegate refreshMethod = null, CustomControls.FMCForm.CancelCallbackDelegate cancelMethod = null)
        {
            using (var imagePrintPromptForm = new ImagePrintPromptForm())
            {
                imagePrintPromptForm.RefreshOnClose = true;
                imagePrintPromptForm.CancelCallbackMethod = cancelMethod;

                // When called off the UI thread, the same call is queued onto the main form's
                // thread and this one returns; the unused prompt is disposed by the using block.
                // With no main form, the dialog is shown without an owner.
                if (SystemShared.SystemGlobals.MainForm != null && SystemShared.SystemGlobals.MainForm.InvokeRequired)
                {
                    SystemShared.SystemGlobals.MainForm.BeginInvoke(new MethodInvoker(() => TransferImageWithCallback(fileName, refreshMethod, cancelMethod)));
                    return;
                }

                // Only OK continues; any other result deletes the file, because delete is passed
                // as true.
                if (imagePrintPromptForm.ShowDialog(SystemShared.SystemGlobals.MainForm) == DialogResult.OK)
                {
                    ProcessImage(fileName, imagePrintPromptForm.TransferOption, true, refreshMethod, cancelMethod);
                }
                else
                {
                    RemoveFile(fileName, true);
                }
            }
        }

        void ProcessAttachment(string fileName)
        {
            FormManager.NewAttachment(Guid.Empty, Guid.Empty, fileName);
        }

        void ProcessImage(string fileName, ImageTransferOptions destination, bool delete, RefreshCallbackDelegate refreshMethod, CustomControls.FMCForm.CancelCallbackDelegate cancelMethod = null)
        {
            // An option outside these three cases does nothing, so the file stays on disk.
            switch (destination)
            {
                case ImageTransferOptions.ImageTransfer:
                    TransferToImageTransfer(fileName, delete, refreshMethod, cancelMethod);
                    break;
                case ImageTransferOptions.Batch:
                    TransferToBatch(fileName, delete, refreshMethod, cancelMethod);
                    break;
                case ImageTransferOptions.MyImages:
                    TransferToMyImages(fileName, delete);
                    // Only this branch invokes the cancel callback here; the other two hand it to
                    // FormManager instead.
                    cancelMethod?.Invoke();
                    break;
            }
        }

        bool IsImageCapable(string fileName)
        {
            return Filter.ToLower().Contains(Path.GetExtension(fileName).ToLower());
        }

        void TransferToMyImages(string fileName, bool delete)
        {
            var name = Path.GetFileName(fileName);

            if (!Directory.Exists(SystemShared.SystemGlobals.User.ImagePaths))
            {
                Directory.CreateDirectory(SystemShared.SystemGlobals.User.ImagePaths);
            }

            var target = Path.Combine(SystemShared.SystemGlobals.User.ImagePaths, name);
            // Finds a free name by numbering from 2: if photo.jpg exists, it tries photo (2).jpg,
            // then photo (3).jpg, until no file has that name.
            for (int copy = 2; File.Exists(target); copy++)
            {
                target = Path.Combine(SystemShared.SystemGlobals.User.ImagePaths, Path.GetFileNameWithoutExtension(name) + " (" + copy + ")" + Path.GetExtension(name));
            }

            UpdateManager.ShowWaitForm("Transferring to My Images");
            // The copy does not overwrite, which is why the loop above must find a free target
            // first.
            File.Copy(fileName, target);
            // The source is removed only after the copy returns.
            RemoveFile(fileName, delete);
            UpdateManager.CloseWaitForm();
        }

        void TransferToBatch(string fileName, bool delete, RefreshCallbackDelegate refreshMethod, CustomControls.FMCForm.CancelCallbackDelegate cancelMethod = null)
        {
            FormManager.NewBatchFromFile(fileName, refreshMethod, cancelMethod);
            RemoveFile(fileName, delete);
        }

        void TransferToImageTransfer(string fileName, bool delete, RefreshCallbackDelegate refreshMethod, CustomControls.FMCForm.CancelCallbackDelegate cancelMethod = null)
        {
            // The shared AllowInvoke flag is set before the document form is opened and is not
            // reset in this class.
            Common.Constants.AllowInvoke = true;
            FormManager.NewDocument(fileName, refreshMethod, cancelMethod);
            RemoveFile(fileName, delete);
        }

        /// <summary>
        /// Deletes only when asked and only if the file still exists, so a missing file is skipped
        /// without error.
        /// </summary>
        void RemoveFile(string fileName, bool delete)
        {
            if (delete && File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
    }
}
