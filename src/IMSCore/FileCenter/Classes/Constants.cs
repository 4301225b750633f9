/*
 * The File Center's file filter (the image file extensions) and where a transferred image goes.
 */
namespace IMSCore.FileCenter.Classes
{
    public static class Constants
    {
        public const string Filter = ".pdf;.jpg;.jpeg;.png;.tif;.tiff;.bmp;.gif";

        public enum ImageTransferOptions
        {
            ImageTransfer,
            Batch,
            MyImages
        }
    }
}
