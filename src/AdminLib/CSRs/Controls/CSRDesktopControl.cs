/* Admin - CSRs: the csrs table in the shared grid desktop. */
namespace AdminLib.CSRs.Controls
{
    public class CSRDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public CSRDesktopControl() : base("csrs") { }
    }
}
