/* Admin - Actions: the actions table in the shared grid desktop. */
namespace AdminLib.Actions.Controls
{
    public class HeaderDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public HeaderDesktopControl() : base("actions") { }

        public void SetUpControl() => Display();
    }
}
