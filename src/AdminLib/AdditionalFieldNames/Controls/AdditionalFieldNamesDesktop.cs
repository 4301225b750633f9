/* Admin - Additional Fields: the additionalfieldnames table in the shared grid desktop. */
namespace AdminLib.AdditionalFieldNames.Controls
{
    public class AdditionalFieldNamesDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public AdditionalFieldNamesDesktop() : base("additionalfieldnames") { }
    }
}
