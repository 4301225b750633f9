/* Admin - Producers: the producers table in the shared grid desktop. */
namespace AdminLib.Producers.Controls
{
    public class ProducerDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public ProducerDesktopControl() : base("producers") { }
    }
}
