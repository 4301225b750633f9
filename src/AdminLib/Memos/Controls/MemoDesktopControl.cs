/* Admin - Office Memos: the memos table in the shared grid desktop. */
namespace AdminLib.Memos.Controls
{
    public class MemoDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public MemoDesktopControl() : base("memos") { }
    }
}
