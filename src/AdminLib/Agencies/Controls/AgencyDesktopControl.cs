/* Admin - Agencies: the agencies table in the shared grid desktop. */
namespace AdminLib.Agencies.Controls
{
    public class AgencyDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public AgencyDesktopControl() : base("agencies") { }
    }
}
