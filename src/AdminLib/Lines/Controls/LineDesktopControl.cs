/* Admin - Lines of Business: the lines table in the shared grid desktop. */
namespace AdminLib.Lines.Controls
{
    public class LineDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public LineDesktopControl() : base("lines") { }
    }
}
