/* Admin - Users: the users table in the shared grid desktop. */
namespace AdminLib.Users.Controls
{
    public class UserDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public UserDesktopControl() : base("users", "agencies") { }
    }
}
