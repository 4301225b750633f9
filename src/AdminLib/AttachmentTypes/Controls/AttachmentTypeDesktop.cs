/* Admin - Attachment Types: the attachmenttypes table in the shared grid desktop. */
namespace AdminLib.AttachmentTypes.Controls
{
    public class AttachmentTypeDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public AttachmentTypeDesktop() : base("attachmenttypes") { }
    }
}
