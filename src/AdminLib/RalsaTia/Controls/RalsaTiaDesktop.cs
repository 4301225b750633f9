/* Admin - RalsaTia: the ralsatia table in the shared grid desktop. */
namespace AdminLib.RalsaTia.Controls
{
    public class RalsaTiaDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public RalsaTiaDesktop() : base("ralsatia") { }
    }
}
