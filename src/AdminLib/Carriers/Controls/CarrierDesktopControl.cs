/* Admin - Carriers: the carriers table in the shared grid desktop. */
namespace AdminLib.Carriers.Controls
{
    public class CarrierDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public CarrierDesktopControl() : base("carriers") { }
    }
}
