/* Admin - Accounts: the accounts table in the shared grid desktop. */
namespace AdminLib.Accounts.Controls
{
    public class AccountDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public AccountDesktopControl() : base("accounts") { }
    }
}
