// Shell types for the switchboard issue; replaced by the real ones.
using System.Collections.Generic;
using System.Windows.Forms;
namespace Reports.Merge.Controls
{
    public class MergeTemplateDesktopControl : UserControl
    {
        public System.Action<string, string> SendMessage { get; set; }
        public void SetUpControl() { }
        public void UpdateTemplate(Entities.Messaging.Message message) { }
    }
}
namespace InstantMessenger.Forms { public class InstantMessengerMainForm : Form { public InstantMessengerMainForm(bool b) { } } }
namespace IMSCore.CallCenter.Forms { public class CallCenterLinesForm : Form { public void UpdateCall(Entities.Messaging.Message message) { } } }
namespace IMS.Forms { public class UsersLoggedInForm : Form { public void Open(Entities.User user, List<Entities.Messaging.Client> clients, int maxUsers, bool b) { } } }
