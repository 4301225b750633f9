/* Admin - Tags: the tags table in the shared grid desktop. */
namespace AdminLib.Tags.Controls
{
    public class TagDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public TagDesktopControl() : base("tags") { }
    }
}
