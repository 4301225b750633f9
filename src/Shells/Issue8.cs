// Shell types for the tasks issue; replaced by the real ones.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Entities.Tasks { public class UserTask { public Guid UID { get; set; } } }
namespace IMSCore.Tasks.Controls { public class TaskFilterControl : UserControl { } }
namespace IMSCore.Tasks.Forms { public class VerificationForm : Form { public List<Entities.Tasks.UserTask> Tasks { get; set; } } }
namespace IMSCore.Support.Controls { public class SupportControl : UserControl { } }
namespace Proxies { public partial class ThinDataService { public List<Entities.Tasks.UserTask> GetUnverifiedTasks(Guid userUID) => new List<Entities.Tasks.UserTask>(); } }
