/* Admin - Email Hosts: the emailhosts table in the shared grid desktop. */
namespace AdminLib.EmailHosts.Controls
{
    public class EmailHostDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public EmailHostDesktopControl() : base("emailhosts") { }
    }
}
