/* Admin - Adjustors: the adjustors table in the shared grid desktop. */
namespace AdminLib.Adjustors.Controls
{
    public class AdjustorDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public AdjustorDesktopControl() : base("adjustors") { }
    }
}
