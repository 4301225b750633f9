/* Admin - System Settings: the generalsettings table in the shared grid desktop. */
namespace AdminLib.Policies.Controls
{
    public class PolicySettingsDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public PolicySettingsDesktopControl() : base("generalsettings") { }
    }
}
