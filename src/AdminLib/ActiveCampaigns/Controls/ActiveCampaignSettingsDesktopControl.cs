/* Admin - Active Campaign: the activecampaignsettings table in the shared grid desktop. */
namespace AdminLib.ActiveCampaigns.Controls
{
    public class ActiveCampaignSettingsDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl
    {
        public ActiveCampaignSettingsDesktopControl() : base("activecampaignsettings") { }

        public void SetupControl() => Display();
    }
}
