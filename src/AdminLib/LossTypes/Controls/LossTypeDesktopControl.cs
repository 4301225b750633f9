/* Admin - Loss Types: the losstypes table in the shared grid desktop. */
namespace AdminLib.LossTypes.Controls
{
    public class LossTypeDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public LossTypeDesktopControl() : base("losstypes") { }
    }
}
