// Shell types for the image transfer issue; replaced by the real ones.
using System;
using System.Windows.Forms;
namespace IMSCore.FileCenter.Classes
{
    public static class Constants { public const string Filter = ".pdf;.jpg;.jpeg;.png;.tif;.tiff;.bmp;.gif"; public enum ImageTransferOptions { ImageTransfer, Batch, MyImages } }
    public static class FormManager
    {
        public static void NewDocument(string file, global::Common.Constants.RefreshCallbackDelegate refresh, CustomControls.FMCForm.CancelCallbackDelegate cancel) { }
        public static void NewBatchFromFile(string file, global::Common.Constants.RefreshCallbackDelegate refresh, CustomControls.FMCForm.CancelCallbackDelegate cancel) { }
        public static void NewAttachment(Guid a, Guid b, string file) { }
    }
}
namespace IMSCore.FileCenter.Forms
{
    public class ImagePrintPromptForm : Form
    {
        public bool RefreshOnClose { get; set; }
        public CustomControls.FMCForm.CancelCallbackDelegate CancelCallbackMethod { get; set; }
        public IMSCore.FileCenter.Classes.Constants.ImageTransferOptions TransferOption { get; set; }
    }
}
