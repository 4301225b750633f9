// Shell types for the admin issue; replaced by the real ones.
using System;
using System.Windows.Forms;
namespace IMSCore.Core.Controls
{
    public class BaseFrameDesktopControl : UserControl { public bool IsFrameLive { get; set; } }
    public class EmptyScreenControl : UserControl { public string Caption { get; set; } public string SubCaption { get; set; } }
}
namespace AdminLib.Accounts.Controls { public class AccountDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Actions.Controls { public class HeaderDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { public void SetUpControl() { } } }
namespace AdminLib.ActiveCampaigns.Controls { public class ActiveCampaignSettingsDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { public void SetupControl() { } } }
namespace AdminLib.AdditionalFieldNames.Controls { public class AdditionalFieldNamesDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Adjustors.Controls { public class AdjustorDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Agencies.Controls { public class AgencyDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.AttachmentTypes.Controls { public class AttachmentTypeDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Carriers.Controls { public class CarrierDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Categories.Controls { public class CategoryDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.CSRs.Controls { public class CSRDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.EmailHosts.Controls { public class EmailHostDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Lines.Controls { public class LineDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.LossTypes.Controls { public class LossTypeDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Memos.Controls { public class MemoDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Producers.Controls { public class ProducerDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Policies.Controls { public class PolicySettingsDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.RalsaTia.Controls { public class RalsaTiaDesktop : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Tags.Controls { public class TagDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { } }
namespace AdminLib.Users.Controls { public class UserDesktopControl : IMSCore.Core.Controls.BaseFrameDesktopControl { public void Display() { } } }
namespace AdminLib.Tools.Forms { public class carrierWorksheet : Form { } public class writingCompanyWorksheet : Form { } public class lineWorksheet : Form { } }
namespace Reports.Shared.Forms { public class SQLEditor : Form { } }
namespace TelneniaEventViewer { public class EventViewer : Form { public EventViewer(string path) { } } }
namespace AdminLib.Users.Forms { public class UserSettingsForm : Form { public Entities.User DataSource { get; set; } } }
namespace IMSCore.ProspectImporter.Forms { public class ProspectImporter : Form { } }
