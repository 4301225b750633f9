/*
 * The application's main window. The constructor builds the helper forms and the appointment
 * desktop, then works through the startup steps in order: it hides navigation groups the user's
 * profile does not allow, starts the proxy refresh timer, registers switchboard message handlers
 * and opens the host that add-ins talk to. When a left-bar group becomes active, LoadPane hides
 * everything in mainPanelControl and shows that group's pane, creating it on first use. Admin
 * items then swap controls inside the admin pane. Shown restores the saved window layout and runs
 * the account checks. Closing saves the layout and shuts down hosts, timers and helper forms.
 */
using AdminLib.Password;
using AL3.Classes;
using AL3.Controls;
using CloudPhoneSystems.Classes;
using CloudPhoneSystems.Interfaces;
using CustomControls;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using Entities.Admin.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;
using Raters.Classes;

namespace IMS
{
    public partial class IMSForm : DevExpress.XtraEditors.XtraForm
    {
        //Form Controls
        private InstantMessenger.Forms.InstantMessengerMainForm _instantMessengerMainForm;
        /// <summary>
        /// Created on the first Call Center selection when the user does not use the cloud phone,
        /// then reused; disposed in Dispose.
        /// </summary>
        private IMSCore.CallCenter.Forms.CallCenterLinesForm _callCenterLinesForm;

        //Services
        private System.ServiceModel.ServiceHost _appCommunicationHost;
        /// <summary>
        /// TCP host, created only when the user has a port override, so it can stay null;
        /// FormClosed therefore reads its state with a null-conditional.
        /// </summary>
        private System.ServiceModel.ServiceHost _appCommunicationHost2;

        //Initial Loads
        private bool _onStartup;
        /// <summary>
        /// Set to true by OpenTcpCommunicationHost only after Open succeeds; the port-probing
        /// overload polls it from another thread to decide whether to move on to the next port.
        /// </summary>
        private bool _tcpPortOpen;

        //Threads
        private System.Threading.Timer _refreshProxies;
        /// <summary>
        /// One settings dialog is kept and reshown each time, with its DataSource reset to the
        /// current user before every show.
        /// </summary>
        private AdminLib.Users.Forms.UserSettingsForm _userSettings;
        /// <summary>
        /// Reused for every verification; VerifyTasks hands it the current unverified task list
        /// before each modal show.
        /// </summary>
        private IMSCore.Tasks.Forms.VerificationForm _verificationForm;

        #region Main Windows Application

        /// <summary>
        /// Order matters here: controls must exist before the fields below use them, and
        /// ApplyUserRights and RegisterForRefreshes read SystemShared.SystemGlobals.User and
        /// ApplicationUID, so a user must already be logged in before this form is constructed.
        /// </summary>
        public IMSForm()
        {
            InitializeComponent();

            //Set Up Controls That Will Be Displayed if User Rights are Applicable
            _callCenterLinesForm = null;
            // Built once here so every later click on Edit Settings reuses the same dialog.
            _userSettings = new AdminLib.Users.Forms.UserSettingsForm();
            _verificationForm = new IMSCore.Tasks.Forms.VerificationForm();
            _appCommunicationHost = new System.ServiceModel.ServiceHost(typeof(AppCommunicationService), new Uri("net.pipe://localhost/" + Environment.UserName));
            // Unlike the other panes, the appointment desktop is created eagerly and hidden,
            // because the appointment filter in the left bar needs a scheduler to point at before
            // the group is ever opened.
            AppointmentDesktop = new IMSCore.Appointments.Controls.AppointmentDesktopControl { Parent = mainPanelControl, Dock = DockStyle.Fill, Visible = false };
            // Links the filter control in the Appointments group to the desktop it filters.
            appointmentFilterControl1.Scheduler = AppointmentDesktop;
            // Runs before any group is activated, so hidden groups are never shown or loaded.
            ApplyUserRights();
            // Starts the periodic connection refresh and also refreshes all connections once right
            // away.
            OpenProxies();
            RegisterForRefreshes();
            // The host is opened last, after proxies and switchboard registrations exist.
            OpenAppCommunicationHost();

            // Raises the whole process to High priority; OpenProxies sets the same value as well.
            System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
        }

        #region Fields and Properties

        /// <summary>
        /// The pane properties below are all null until their navigation group is first activated.
        /// LoadPane then creates each pane once, parents it to mainPanelControl and reuses it on
        /// later visits.
        /// </summary>
        private IMSCore.Customers.Controls.CustomerPaneControl CustomerPaneControl { get; set; }
        private IMSCore.AgencyRecords.Controls.AgencyRecordPaneControl AgencyRecordPaneControl { get; set; }
        /// <summary>
        /// The exception is AppointmentDesktop, which the constructor creates up front.
        /// </summary>
        private IMSCore.Appointments.Controls.AppointmentDesktopControl AppointmentDesktop { get; set; }
        private IMS.Controls.AdminPaneControl AdminPaneControl { get; set; }
        private IMSCore.Entity.Controls.SummaryPaneControl SummaryPaneControl { get; set; }
        /// <summary>
        /// Besides its own pane, this desktop is handed to the AL3 settings control in the left bar
        /// when it is first created.
        /// </summary>
        private AL3.Controls.AL3DesktopControl Al3Desktop { get; set; }
        private IMS.Controls.StartScreenControl StartScreen { get; set; }
        private IMS.Controls.ReportPaneControl ReportScreen { get; set; }
        private IMSCore.Accounting.Controls.CommissionDesktopControl CommissionDesktopControl { get; set; }
        /// <summary>
        /// Created when Load switches to the Dashboard group. FormClosing calls into it without a
        /// null check, so it relies on that first activation having happened.
        /// </summary>
        private Dashboards.Controls.Shared.MainDashboardControl DashboardControl { get; set; }

        /// <summary>
        /// Besides the pane, creating this also wires the update manager's template callback and
        /// the switchboard's SendMessage into it.
        /// </summary>
        private Reports.Merge.Controls.MergeTemplateDesktopControl MergeTemplateControl { get; set; }

        #endregion

        #region Application Control

        private void Application_Idle(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fetches the clients currently known to the switchboard and opens a modal list with the
        /// current user, those clients and the licensed maximum user count. The using block
        /// disposes the form once the dialog closes.
        /// </summary>
        private void DisplayUsersLoggedInForm()
        {
            using (IMS.Forms.UsersLoggedInForm form = new IMS.Forms.UsersLoggedInForm())
            {
                List<Entities.Messaging.Client> clients = IMSCore.Core.Shared.Globals.MessageSwitchboard.GetCurrentClients();
                form.Open(SystemShared.SystemGlobals.User, clients, SystemShared.SystemGlobals.MaxUserCount, false);
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Forces a password change when the password has expired or fails the current strength
        /// rules. The super user is exempt. Cancelling the change prompt closes the main window.
        /// </summary>
        private void PasswordCheck()
        {
            if (SystemShared.SystemGlobals.SuperUserUID == SystemShared.SystemGlobals.User.UID)
                return;

            //See if password needs to be updated
            DateTime lastUpdate = Proxies.ProxyManager.ThinDataServiceProxy.GetLastPasswordUpdate(SystemShared.SystemGlobals.User.UID);
            // The expiry period comes from the general settings shared by all users, not from the
            // user record.
            Entities.Admin.GeneralSetting generalSettings = Proxies.ProxyManager.ThinDataServiceProxy.GetGeneralSettings();
            bool updateRequired = false;
            DateTime now = DateTime.Now;

            // A null or zero frequency means passwords never expire. For example, a 90-day
            // frequency with the last update 100 days ago gives now >= last update + 90 days, so
            // updateRequired becomes true.
            if (generalSettings.PasswordFrequency.HasValue && generalSettings.PasswordFrequency > 0)
            {
                updateRequired = now >= lastUpdate.AddDays(generalSettings.PasswordFrequency.Value);
            }

            // Either condition triggers the prompt. When both hold, the weak-password message wins
            // because the strength test is checked first below.
            if (updateRequired || !PasswordPrompt.IsExistingPasswordStrongEnough(SystemShared.SystemGlobals.User.Password))
            {
                if (!PasswordPrompt.IsExistingPasswordStrongEnough(SystemShared.SystemGlobals.User.Password))
                {
                    // A weak password is reported even if it has not expired.
                    MessageBox.Show("There are new IMS password requirements and your password does not meet the requirements. You must update before proceeding.", "Password Update Needed");
                }
                else
                {
                    MessageBox.Show("Your password has expired. You must update before proceeding.", "Password Update Needed");
                }

                // The prompt is bound to the user's UID. The using block disposes it whichever
                // button ends the dialog.
                using (PasswordPrompt prompt = new PasswordPrompt(SystemShared.SystemGlobals.User.UID, false))
                {
                    if (prompt.ShowDialog() == DialogResult.OK)
                    {
                        // The new password is stored on the in-memory user first and then saved
                        // through the thick data proxy, so both stay in step.
                        SystemShared.SystemGlobals.User.Password = prompt.NewPassword;
                        Proxies.ProxyManager.ThickDataServiceProxy.SaveUser(SystemShared.SystemGlobals.User);
                    }
                    else
                    {
                        // Refusing to change the password closes the main window, so the user
                        // cannot continue without a valid password.
                        Close();
                    }
                }
            }
        }
        // Method to Check and Display a Google Authentication Required Message.
        private void GmailCheck()
        {
            // Use SystemShared.SystemGlobals.User.EmailHostUID to see Email Host UID (should be same for Text Host UID)
            // Google is 85385765-9271-4b4c-ad29-53aaf3709f51   
            // Microsoft 365 is C5F3F5FA-D740-401C-A084-4473224D7CD0

            // Check if EmailHostUID is Google, but don't do anything if blank
            if ((SystemShared.SystemGlobals.User.EmailHostUID == Guid.Parse("85385765-9271-4b4c-ad29-53aaf3709f51")) | (SystemShared.SystemGlobals.User.TextHostUID == Guid.Parse("85385765-9271-4b4c-ad29-53aaf3709f51")))
                {
                    // Check if Google Auth file is saved
                    if (!SystemShared.SystemGlobals.User.IntegrationAccounts.Any())
                    {
                        // Shown when the user has no integration accounts of any kind; the
                        // Microsoft check below instead looks for one whose code contains "IMS".
                        MessageBox.Show("Recent Changes to Google Require Authenticating Your Gmail Account. Please Go to User Settings to Authenticate.", "Google Authentication", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }

        }

        // Method to Check and Display a Microsoft Authentication Required Message.
        private void MicrosoftCheck()
        {
            // Check for the Microsoft Profile Option
            if (!SystemShared.SystemGlobals.User.UseOutlookProfile)
            {
                // Check if EmailHostUID is 365 options, but don't do anything if blank
                if ((SystemShared.SystemGlobals.User.EmailHostUID == Guid.Parse("C5F3F5FA-D740-401C-A084-4473224D7CD0")) | (SystemShared.SystemGlobals.User.TextHostUID == Guid.Parse("C5F3F5FA-D740-401C-A084-4473224D7CD0"))) {
                    // Check if Microsoft Auth is saved
                    if (!SystemShared.SystemGlobals.User.IntegrationAccounts.Any(i => i.IntegrationCode.Contains("IMS"))) {
                        // Reached only when UseOutlookProfile is false, the email or text host
                        // matches, and no integration account code contains "IMS".
                        MessageBox.Show("Recent Changes to Microsoft Require Authenticating Your Microsoft Office 365 Account. Please Go to User Settings to Authenticate.", "Microsoft Authentication", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
        }

        //Establish Cloud Phone System
        private void CloudPhoneStatus()
        {
            // Passed to the cloud phone as its OnConnect callback. The Contains test keeps
            // repeated connections from appending the marker more than once.
            if (!Text.Contains(@"[Logged in to Cloud Phone System]"))
            {
                // The marker is appended after whatever the title already holds, such as the user
                // display name added in Load.
                Text = Text + @"   [Logged in to Cloud Phone System]";
            }
        }

        /// <summary>
        /// Subscribes this application instance, under its ApplicationUID, to one switchboard
        /// message code per call. Most record-type codes share UpdateRecord, while appointments,
        /// tasks, users, instant messages and the kill message each have their own handler.
        /// </summary>
        private void RegisterForRefreshes()
        {
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "APPT", IMSCore.Core.Shared.UpdateManager.UpdateAppointments);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "TASK", IMSCore.Core.Shared.UpdateManager.UpdateTasks);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "POL", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "CUST", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "AL3TR", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "INV", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "RECPT", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "CLAIM", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "ACT", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "ALERT", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "XDATE", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "TEMPL", IMSCore.Core.Shared.UpdateManager.UpdateRecord);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "Main", IMSCore.Core.Shared.UpdateManager.UpdateUsers);
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "IM", IMSCore.Core.Shared.UpdateManager.UpdateInstantMessages);
            // Call center messages are only subscribed when the call center feature is allowed,
            // which matches the visibility rule in ApplyUserRights.
            if (SystemShared.SystemGlobals.AllowCallCenter)
            {
                IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "CC", IMSCore.Core.Shared.UpdateManager.UpdateCallCenter);
            }
            // The "Kill" code routes to KillIms; FormClosing checks CloseFromMessage so that this
            // kind of shutdown skips the in-progress prompt.
            IMSCore.Core.Shared.Globals.MessageSwitchboard.RegisterClient(SystemShared.SystemGlobals.ApplicationUID, "Kill", IMSCore.Core.Shared.UpdateManager.KillIms);
        }

        /// <summary>
        /// The timer first fires after 1000 ms and then every 30000 ms on a thread-pool thread. The
        /// field keeps a reference to it so it keeps running until Dispose releases it.
        /// </summary>
        private void OpenProxies()
        {
            //Open Proxies
            _refreshProxies = new System.Threading.Timer(refreshServices_Tick, new System.Threading.AutoResetEvent(false), 1000, 30000);
            // Repeats the High priority setting from the constructor.
            System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
            // Refreshes synchronously once now, so connections are ready before the first timer
            // tick a second later.
            Proxies.ProxyManager.RefreshAllConnections();
        }

        //Called by Timer
        private void refreshServices_Tick(object sender)
        {
            // Requests a one-time large object heap compaction, which the runtime performs at the
            // next blocking full collection and then resets to the default mode. Setting it on
            // every tick re-arms it every 30 seconds.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            Proxies.ProxyManager.RefreshAllConnections();
        }

        /// <summary>
        /// Chooses the transport for add-in communication. A positive port override on the user
        /// opens a TCP host on exactly that port; otherwise the named-pipe host created in the
        /// constructor gets its endpoint and is opened. Any exception is logged and swallowed, so
        /// the form still opens without a host.
        /// </summary>
        private void OpenAppCommunicationHost()
        {
            try
            {
                if (SystemShared.SystemGlobals.User.XanPortOverride.GetValueOrDefault() > 0)
                {
                    // GetValueOrDefault turns a null override into 0, which takes the named-pipe
                    // branch instead.
                    OpenTcpCommunicationHost(SystemShared.SystemGlobals.User.XanPortOverride.GetValueOrDefault());

                }
                else
                {
                    //Open the WCF Service for OutlookAddin to Communicate With
                    _appCommunicationHost.AddServiceEndpoint(typeof(IAppCommunicationService), new System.ServiceModel.NetNamedPipeBinding(), "AppCommunicationService");
                    // Subscribed before Open so that a fault at any point hands the host to
                    // ServiceFaulted for rebuilding.
                    _appCommunicationHost.Faulted += ServiceFaulted;
                    _appCommunicationHost.Open();
                }
                
            }
            catch (Exception ex)
            {
                SystemShared.SystemGlobals.EventTracking.LogException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Probes for a free TCP port starting at the given one. It opens the host on a background
        /// thread and checks _tcpPortOpen once a second, 21 times (tries 0 through 20). If the host
        /// never opens, it aborts that thread and retries with port + 1. For example, 8000 timing
        /// out leads to 8001. It stops once the port exceeds IPEndPoint.MaxPort, 65535. The calling
        /// thread is blocked while it polls.
        /// </summary>
        private void OpenAppCommunicationHost(int port)
        {

            if (port > System.Net.IPEndPoint.MaxPort)
                return;

            int tries = 0;
            // Reset so that a success flag left from an earlier port cannot end this attempt
            // early.
            _tcpPortOpen = false;
            var th = new System.Threading.Thread(() => OpenTcpCommunicationHost(port));
            // A background thread does not keep the process alive if the application exits during
            // the probe.
            th.IsBackground = true;
            th.Start();

            while (tries <= 20)
            {
                if (_tcpPortOpen) return;
                System.Threading.Thread.Sleep(1000);
                tries += 1;
            }

            Common.Methods.InvokeMethod(new MethodInvoker(() =>
            {
                th.Abort();
            }), this);

            // Each failed port adds another level of recursion until a port opens or MaxPort is
            // passed.
            OpenAppCommunicationHost(port + 1);
        }

        private void OpenTcpCommunicationHost(int port)
        {
            try
            {
                //Open the WCF Service for Winform Add-ins to Communicate With
                _appCommunicationHost2 = new System.ServiceModel.ServiceHost(typeof(AppCommunicationService),
                                                                             new Uri(string.Format("net.tcp://{0}:{1}/{2}", SystemShared.SystemMethods.GetLocalIP(),
                                                                                                                            port, Environment.UserName)));
                _appCommunicationHost2.AddServiceEndpoint(typeof(IAppCommunicationService), new System.ServiceModel.NetTcpBinding(), "AppCommunicationService");
                _appCommunicationHost2.Faulted += ServiceFaulted;
                _appCommunicationHost2.Open();
                // Set only after Open returns, so the polling overload sees true only for a host
                // that is actually listening.
                _tcpPortOpen = true;
                SystemShared.SystemMethods.WriteConfigAppSetting(SystemShared.SystemGlobals.XanOverrideElementName, port.ToString());


            }
            catch (Exception ex)
            {
                SystemShared.SystemGlobals.EventTracking.LogException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Handles a fault on either host. It aborts the faulted host on the UI thread, then,
        /// unless _onStartup is set, builds a replacement from the old host's service type, first
        /// base address and first endpoint and opens it.
        /// </summary>
        private void ServiceFaulted(object sender, EventArgs e)
        {
            var oldHost = sender as System.ServiceModel.ServiceHost;

            try
            {
                Common.Methods.InvokeMethod(new MethodInvoker(() =>
                {
                    oldHost.Abort();
                }), this);

                if (!_onStartup)
                {
                    // Only the first base address and first endpoint are copied, which is all that
                    // either host is given when it is set up.
                    var newHost = new System.ServiceModel.ServiceHost(oldHost.Description.ServiceType, oldHost.BaseAddresses[0]);
                    newHost.AddServiceEndpoint(oldHost.Description.Endpoints[0]);
                    // The replacement gets the same handler, so later faults are also recovered.
                    newHost.Faulted += ServiceFaulted;
                    newHost.Open();

                    // Identity comparison decides which field the new host replaces, so FormClosed
                    // closes the live instance rather than the aborted one.
                    if (oldHost == _appCommunicationHost)
                        _appCommunicationHost = newHost;
                    else
                        _appCommunicationHost2 = newHost;
                }
            }
            catch (Exception ex)
            {
                SystemShared.SystemGlobals.EventTracking.LogException(MethodBase.GetCurrentMethod(), ex);
            }
        }
        
        #endregion

        #region Window Methods

        /// <summary>
        /// Shows the pane for the selected left-bar group. It first resets the back colour and
        /// hides every child of mainPanelControl, then creates the group's pane if needed and makes
        /// it visible. Groups with no branch here leave the panel with everything hidden.
        /// </summary>
        private void LoadPane(NavBarGroup navGroup)
        {
            // Reset on every switch, because the Appointments, Commissions and AL3 branches change
            // it to white.
            this.BackColor = Constants.AppearanceColor.FormBackColor;

            foreach (Control ctrl in mainPanelControl.Controls)
            {
                ctrl.Visible = false;
            }

            if (navGroup == customersNavBarGroup)
            {
                #region Customers
                // Created once and then reused, so the pane keeps its state between group
                // switches.
                if (CustomerPaneControl == null)
                {
                    CustomerPaneControl = new IMSCore.Customers.Controls.CustomerPaneControl();
                    CustomerPaneControl.Parent = mainPanelControl;
                    CustomerPaneControl.Dock = DockStyle.Fill;
                }
                CustomerPaneControl.Visible = true;
                #endregion
            }
            else if (navGroup == agencyRecordsNavBarGroup)
            {
                #region Agency Records

                if (AgencyRecordPaneControl == null)
                {
                    AgencyRecordPaneControl = new IMSCore.AgencyRecords.Controls.AgencyRecordPaneControl();
                    AgencyRecordPaneControl.Parent = mainPanelControl;
                    AgencyRecordPaneControl.Dock = DockStyle.Fill;
                }
                AgencyRecordPaneControl.Visible = true;
                #endregion
            }
            else if (navGroup == schedulerNavBarGroup)
            {
                #region Appointments
                this.BackColor = System.Drawing.Color.White;
                // The appointment desktop already exists from the constructor; it only gets a
                // refresh check before it is shown.
                AppointmentDesktop.UpdateIfNeeded();
                AppointmentDesktop.Visible = true;
                #endregion
            }
            else if (navGroup == commissionNavBarGroup)
            {
                #region Commissions
                this.BackColor = System.Drawing.Color.White;
                if (CommissionDesktopControl == null)
                {
                    CommissionDesktopControl = new IMSCore.Accounting.Controls.CommissionDesktopControl();
                    CommissionDesktopControl.Parent = mainPanelControl;
                    CommissionDesktopControl.Dock = DockStyle.Fill;
                }
                // Display runs on every activation, not only when the control is first created.
                this.CommissionDesktopControl.Display();
                CommissionDesktopControl.Visible = true;
                #endregion
            }
            else if (navGroup == adminNavBarGroup)
            {
                #region Admin

                if (AdminPaneControl == null)
                {
                    AdminPaneControl = new Controls.AdminPaneControl();
                    AdminPaneControl.Parent = mainPanelControl;
                    AdminPaneControl.Dock = DockStyle.Fill;
                }

                AdminPaneControl.Visible = true;
                #endregion
            }
            else if (navGroup == summaryNavBarGroup)
            {
                #region Dashboards
                if (DashboardControl == null)
                {
                    DashboardControl = new Dashboards.Controls.Shared.MainDashboardControl();
                    DashboardControl.Parent = mainPanelControl;
                    DashboardControl.Dock = DockStyle.Fill;
                }
                DashboardControl.Visible = true;
                #endregion
            }
            else if (navGroup == al3NavBarGroup)
            {
                #region AL3
                this.BackColor = System.Drawing.Color.White;
                if (Al3Desktop == null)
                {
                    Al3Desktop = new AL3DesktopControl();
                    Al3Desktop.Parent = mainPanelControl;
                    Al3Desktop.Dock = DockStyle.Fill;
                    // Gives the AL3 settings control in the left bar the desktop it works against;
                    // this happens only once, when the desktop is first built.
                    aL3UserSettingsEditControl1.Desktop = Al3Desktop;
                }
                // This branch relies on Display alone and does not set Visible itself.
                Al3Desktop.Display();
                #endregion
            }
            else if (navGroup == reportsNavBarGroup)
            {
                #region Report
                if (ReportScreen == null)
                {
                    ReportScreen = new Controls.ReportPaneControl();
                    ReportScreen.Parent = mainPanelControl;
                    ReportScreen.Dock = DockStyle.Fill;
                }

                // Unlike the template pane, the report pane runs its setup on every activation.
                ReportScreen.SetUpControl();
                ReportScreen.Visible = true;
                #endregion
            }
            else if (navGroup == editTemplateNavBarGroup)
            {
                #region Edit Template
                if (MergeTemplateControl == null)
                {
                    MergeTemplateControl = new Reports.Merge.Controls.MergeTemplateDesktopControl();
                    MergeTemplateControl.Parent = mainPanelControl;
                    MergeTemplateControl.Dock = DockStyle.Fill;
                    // Registers this control as the update manager's template-updated callback and
                    // lets it send switchboard messages; both, and the setup call, happen only at
                    // creation.
                    IMSCore.Core.Shared.UpdateManager.TemplateUpdated = MergeTemplateControl.UpdateTemplate;
                    MergeTemplateControl.SendMessage = IMSCore.Core.Shared.Globals.MessageSwitchboard.SendMessage;
                    MergeTemplateControl.SetUpControl();
                }
                MergeTemplateControl.Visible = true;
                #endregion
            }
            else if (navGroup == fileCenterNavBarGroup)
            {
                // The File Center group is hidden in the designer, so this branch is reached only
                // if something makes it visible.
                MessageBox.Show("Coming Soon!"); 
            }
        }

        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// The designer leaves the reserved group active, so switching to the Dashboard group here
        /// raises ActiveGroupChanged. That runs LoadPane and creates DashboardControl, which
        /// FormClosing later relies on.
        /// </summary>
        private void IMSForm_Load_1(object sender, EventArgs e)
        {
            // Force the desktop to load the first panel
            navBarControl1.ActiveGroup = summaryNavBarGroup;
            navBarControl2.ActiveGroup = tasksNavBarGroup;

            if (SystemShared.SystemGlobals.User != null)
            {
                // The title becomes the designer text plus " - User: " and the display name; the
                // cloud phone marker and the closing marker may be appended after it.
                this.Text = this.Text + @" - User: " + SystemShared.SystemGlobals.User.DisplayName;
            }
        }

        private void contactListControl1_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void navBarControl1_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            // Clears any selected entity (empty type, Guid.Empty) before the pane changes, so
            // nothing stays selected from the previous pane.
            IMSCore.Core.Shared.Globals.SetSelectedEntity(string.Empty, System.Guid.Empty);
            LoadPane(e.Group);
        }

        private void mainPanelControl_Paint(object sender, PaintEventArgs e) {}

        /// <summary>
        /// Each Admin item handler follows the same pattern: a fresh control is built on every
        /// click and passed to AdminPaneControl.ShowControl. Only when that returns true is the
        /// group caption retitled. AdminPaneControl exists only after LoadPane has activated the
        /// Admin group.
        /// </summary>
        private void usersNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {

            // A new instance is created per click, so no state carries over from a previous visit
            // to this screen.
            var control = new AdminLib.Users.Controls.UserDesktopControl();

            if (AdminPaneControl.ShowControl(control))
            {
                // The sender is the clicked NavBarItem, so the caption reads, for example, "Admin
                // - Users".
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void linesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Lines.Controls.LineDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void categoriesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Categories.Controls.CategoryDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void agenciesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Agencies.Controls.AgencyDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void producersNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Producers.Controls.ProducerDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void csrsNavBar_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.CSRs.Controls.CSRDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// The designer wires this handler to the Tags item, so it opens the tag desktop.
        /// </summary>
        private void statusCodesNavBar_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Tags.Controls.TagDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void accountsNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Accounts.Controls.AccountDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Wired to the "Carriers / Brokerage Co." item in the Admin group.
        /// </summary>
        private void navBarItem1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Carriers.Controls.CarrierDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Shows the record selected in the left-bar search in the customer pane, passing false as
        /// the second argument. The pane is created when the Customers group is first activated.
        /// </summary>
        private void customerSearchControl1_CurrentChanged(object sender, EventArgs e)
        {
            CustomerPaneControl.Display(customerSearchControl1.SelectedUID(), false);
        }

        private void emailHostsNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.EmailHosts.Controls.EmailHostDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Same as the customer search, but for the agency record pane, which is created on the
        /// first visit to the Agency Records group.
        /// </summary>
        private void agencyRecordSearchControl1_CurrentChanged(object sender, EventArgs e)
        {
            AgencyRecordPaneControl.Display(agencyRecordSearchControl1.SelectedUID(), false);
        }

        /// <summary>
        /// Saves the window layout before anything can cancel the close. If forms are still in
        /// progress and the close was not triggered by a switchboard message, the user is asked
        /// whether to finish them.
        /// </summary>
        private void IMSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveWindowPosition();

            if (formManagerControl1.HasOpenForms() && !IMSCore.Core.Shared.UpdateManager.CloseFromMessage)
            {
                if (MessageBox.Show("You have items in progress. Do you want to finish these items?", "Items in progress!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Answering Yes cancels the close and switches the right bar to In Progress;
                    // answering No lets the close continue.
                    e.Cancel = true;
                    navBarControl2.ActiveGroup = this.inProgressNavBarGroup;
                }
            }

            if (!e.Cancel)
            {
                // Dashboards are minimized only when the close actually goes ahead.
                DashboardControl.MinimizeAllOpenDashboards();
            }
        }

        /// <summary>
        /// Runs after the window has closed. It cleans up, logs out of the switchboard, closes any
        /// opened hosts and deletes the temp folder. It then stops the dashboard scheduler and
        /// disposes the cloud phone if one was created.
        /// </summary>
        private void IMSForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IMSCore.Core.Shared.Cleanup.CleanOnStartupShutdown();
            IMSCore.Core.Shared.Globals.MessageSwitchboard.LogoutClient();

            // Only opened hosts are closed; a host that never opened or is already faulted is left
            // to ServiceFaulted.
            if (_appCommunicationHost.State == System.ServiceModel.CommunicationState.Opened)
            {
                _appCommunicationHost.Close();
                _appCommunicationHost.Abort();
            }

            // The TCP host exists only when a port override was used, hence the null-conditional.
            if (_appCommunicationHost2?.State == System.ServiceModel.CommunicationState.Opened)
            {
                _appCommunicationHost2.Close();
                _appCommunicationHost2.Abort();
            }

            try
            {
                // Recursive delete of the temp folder. Any failure, such as a file still in use or
                // a missing folder, is ignored so that shutdown continues.
                Directory.Delete(IMSCore.Core.Shared.Globals.TempPath, true);
            }
            catch { }

            Dashboards.Classes.DashboardMethods.StopScheduler();

            if (IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem != null)
            {
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem.Dispose();
            }
        }

        private void attachmentsBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.AttachmentTypes.Controls.AttachmentTypeDesktop()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void memosBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Memos.Controls.MemoDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void memoBarItem_LinkClicked(object sender, NavBarLinkEventArgs e) {}

        private void summaryBarItem_LinkClicked(object sender, NavBarLinkEventArgs e) {}

        /// <summary>
        /// Applies one skin to the default look-and-feel and to both navigation bars. For example,
        /// "Office 2013 Dark Gray" gives both bars the paint style "SkinNav:Office 2013 Dark Gray".
        /// </summary>
        private void ChangeSkins(String skinName)
        {
            defaultLookAndFeel.LookAndFeel.UseDefaultLookAndFeel = false;
            defaultLookAndFeel.LookAndFeel.SkinName = skinName;
            navBarControl1.PaintStyleName = @"SkinNav:" + skinName;
            navBarControl2.PaintStyleName = @"SkinNav:" + skinName;
        }

        private void lossTypesBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.LossTypes.Controls.LossTypeDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void adjustorsBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Adjustors.Controls.AdjustorDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// The Stamps item no longer opens an editor; it shows a message panel that points to Edit
        /// Templates and retitles the group like the other Admin items.
        /// </summary>
        private void navBarItem2_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowEmptyControl("Editing Stamps has Moved to Templates"
                , "Stamps are now a part of the new Templates feature. To edit stamps, please see 'Edit Templates'."))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Maps the user's profile rights to group visibility. It is called from the constructor,
        /// so User and its Profile must already be set. A hidden group cannot be activated, so
        /// LoadPane never builds its pane.
        /// </summary>
        private void ApplyUserRights()
        {
            Entities.Profile profile = SystemShared.SystemGlobals.User.Profile;
            //Assign Rights
            agencyRecordsNavBarGroup.Visible = profile.HasAgencyRecordRights;                 //      Agency Records
            adminNavBarGroup.Visible = profile.HasAdminRights;                                //      Admin Data
            reportsNavBarGroup.Visible = profile.HasReportRights;                             //      Reports
            al3NavBarGroup.Visible = profile.HasAL3Rights;                                    //      AL3 Downloads
            schedulerNavBarGroup.Visible = profile.HasAppointmentRights;                      //      Schedule
            customersNavBarGroup.Visible = profile.HasCustomerRights;                         //      Customers
            // Both conditions are needed: accounting rights without AllowCommission still hide
            // Commissions.
            commissionNavBarGroup.Visible = profile.HasAccountingRights && profile.AccountingRights.AllowCommission;  //      Accounting
            callCenterNavBarGroup.Visible = SystemShared.SystemGlobals.AllowCallCenter;       //      Call Center
            // Only the super user sees the reserved tools group with its worksheets, SQL editor
            // and error viewer.
            xuoNavBarGroup.Visible = (SystemShared.SystemGlobals.User.UID == SystemShared.SystemGlobals.SuperUserUID);//      Telnenia Use Only
            producersNavBarItem.Visible = profile.HasAdminRights;                             //      Producers
            // Admin rights alone are enough. Without them, report rights also need
            // AllowEditTemplates; for example, report rights without that flag leave the group
            // hidden.
            editTemplateNavBarGroup.Visible = ((profile.HasReportRights && profile.ReportRights.AllowEditTemplates) || profile.HasAdminRights);//      Templates
        }

        private void additionalFieldsNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.AdditionalFieldNames.Controls.AdditionalFieldNamesDesktop()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Keeps the window no larger than the primary screen. On a 1920x1080 screen, a height of
        /// 1200 is cut to 1080. Setting Height or Width raises this method again, and the nested
        /// call finds the size already within bounds.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            var area = Screen.PrimaryScreen.Bounds;
            if (Height > area.Height)
                Height = area.Height;

            if (Width > area.Width)
                Width = area.Width;

            base.OnSizeChanged(e);
        }

        private void customerSearchControl1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ignored while the form is not yet visible. Otherwise the messenger window is created and
        /// shown on first use, and later calls reshow and activate the same instance.
        /// </summary>
        private void chatNavBarGroup_ItemChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            if (_instantMessengerMainForm == null)
            {
                _instantMessengerMainForm = new InstantMessenger.Forms.InstantMessengerMainForm(true);
                _instantMessengerMainForm.Show();
            }
            else
            {
                _instantMessengerMainForm.Show();
                _instantMessengerMainForm.Activate();
            }
        }

        /// <summary>
        /// Ignored while the form is not visible. Cloud phone users get a fresh phone object each
        /// time, which then connects with the credentials stored on the user. Other users get the
        /// call center lines window, created once and then reshown.
        /// </summary>
        private void callCenterNavBarGroup_ItemChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            if (SystemShared.SystemGlobals.User.UseCloudPhone)
            {
                WireUpCloudPhone();
                // The connect call uses the login, password, extension and direct number from the
                // user record.
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem.Connect(SystemShared.SystemGlobals.User.CloudPhoneLogin,
                                                                                SystemShared.SystemGlobals.User.CloudPhonePassword,
                                                                                SystemShared.SystemGlobals.User.CloudPhoneExtension,
                                                                                SystemShared.SystemGlobals.User.CloudPhoneDirectNumber);
            }
            else
            {
                if (_callCenterLinesForm == null)
                {
                    _callCenterLinesForm = new IMSCore.CallCenter.Forms.CallCenterLinesForm();
                    // Subscribed only when the lines window is first created, so repeated
                    // selections do not add duplicate handlers.
                    IMSCore.Core.Shared.UpdateManager.UpdateCall += _callCenterLinesForm.UpdateCall;
                    _callCenterLinesForm.Show();
                }
                else
                {
                    _callCenterLinesForm.Show();
                    _callCenterLinesForm.Activate();
                }
            }
        }

        private void telneniaUseOnly_LinkClicked(object sender, NavBarLinkEventArgs e) {}

        /// <summary>
        /// The three worksheet handlers each open a modal dialog and dispose it through the using
        /// block when it closes.
        /// </summary>
        private void carriersWSNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (AdminLib.Tools.Forms.carrierWorksheet form = new AdminLib.Tools.Forms.carrierWorksheet())
            {
                form.ShowDialog();
            }
        }

        private void writingCompaniesWSNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (AdminLib.Tools.Forms.writingCompanyWorksheet form = new AdminLib.Tools.Forms.writingCompanyWorksheet())
            {
                form.ShowDialog();
            }
        }

        private void linesWSNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (AdminLib.Tools.Forms.lineWorksheet form = new AdminLib.Tools.Forms.lineWorksheet())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Task filters are refreshed both before and after the window position is restored. The
        /// password and account checks run once the window is on screen.
        /// </summary>
        private void IMSForm_Shown(object sender, EventArgs e)
        {
            IMSCore.Core.Shared.UpdateManager.UpdateFilteredTasks();
            RestoreWindowPosition();
            IMSCore.Core.Shared.UpdateManager.UpdateFilteredTasks();
            // PasswordCheck can close the main window if the user declines to change the password.
            PasswordCheck();
            MicrosoftCheck();
        }

        /// <summary>
        /// Reads the saved layout from the Startup subkey under the current user's registry hive.
        /// If the key is missing, the designer's size and position stay in effect.
        /// </summary>
        private void RestoreWindowPosition()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser;
            regKey = regKey.OpenSubKey(@"Telnenia\Startup");

            //See if reg key exists
            if (regKey == null) return;

            // A missing value converts to 0, so with no saved width the rule below gives 800.
            short x = Convert.ToInt16(regKey.GetValue("X"));
            short y = Convert.ToInt16(regKey.GetValue("Y"));
            short w = Convert.ToInt16(regKey.GetValue("W"));
            short h = Convert.ToInt16(regKey.GetValue("H"));

            // Negative coordinates are clamped to 0; for example, a saved X of -8 places the
            // window at X 0.
            DesktopLocation = new Point((x >= 0) ? x : 0, (y >= 0) ? y : 0);
            // Enforces a minimum of 800x600; a saved width of 640 becomes 800.
            Width = (w < 800) ? 800 : w;
            Height = (h < 600) ? 600 : h;

            // A missing flag converts to false, so the pane starts collapsed; the same applies to
            // SideExpanded and Maximized.
            navBarControl1.OptionsNavPane.NavPaneState = Convert.ToBoolean(regKey.GetValue("MainExpanded")) ? DevExpress.XtraNavBar.NavPaneState.Expanded : DevExpress.XtraNavBar.NavPaneState.Collapsed;
            navBarControl2.OptionsNavPane.NavPaneState = Convert.ToBoolean(regKey.GetValue("SideExpanded")) ? DevExpress.XtraNavBar.NavPaneState.Expanded : DevExpress.XtraNavBar.NavPaneState.Collapsed;
            WindowState = Convert.ToBoolean(regKey.GetValue("Maximized")) ? FormWindowState.Maximized : FormWindowState.Normal;
            regKey.Close();
        }

        /// <summary>
        /// Writes the layout that RestoreWindowPosition reads back. CreateSubKey opens the key or
        /// creates it on first run.
        /// </summary>
        private void SaveWindowPosition()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser;
            regKey = regKey.CreateSubKey(@"Telnenia\Startup");

            regKey.SetValue("MainExpanded", navBarControl1.OptionsNavPane.NavPaneState == DevExpress.XtraNavBar.NavPaneState.Expanded);
            regKey.SetValue("SideExpanded", navBarControl2.OptionsNavPane.NavPaneState == DevExpress.XtraNavBar.NavPaneState.Expanded);
            // The pane and maximized flags are written even when the window is minimized.
            regKey.SetValue("Maximized", WindowState == FormWindowState.Maximized);

            //Window is minimized
            if (WindowState == FormWindowState.Minimized)
            {
                // A minimized window has no useful position or size, so the previously saved
                // values are kept.
                regKey.Close();
                return;
            }

            //Save Location
            regKey.SetValue("X", DesktopLocation.X);
            regKey.SetValue("Y", DesktopLocation.Y);

            //Save Size
            if (Width >= 800 && Height >= 600)
            {
                // Sizes below 800x600 are not saved, which matches the minimum enforced on
                // restore.
                regKey.SetValue("W", Width);
                regKey.SetValue("H", Height);
            }

            regKey.Close();
        }

        private void userSettingsNavBarGroup_ItemChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hands the current user object to the reused settings dialog before each modal show.
        /// </summary>
        private void navBarItem3_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            _userSettings.DataSource = SystemShared.SystemGlobals.User;
            _userSettings.ShowDialog();
        }

        /// <summary>
        /// Both the warning button and the link in the red banner call this. Each call loads the
        /// current unverified tasks into the reused dialog and shows it modally.
        /// </summary>
        private void VerifyTasks()
        {
            _verificationForm.Tasks = IMSCore.Core.Shared.UpdateManager.UnverifiedTasks;
            _verificationForm.ShowDialog();
        }

        private void flatButton1_Click(object sender, EventArgs e)
        {
            VerifyTasks();
        }

        private void hyperlinkLabelControl1_Click(object sender, EventArgs e)
        {
            VerifyTasks();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        private void policySettingsNavBar_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.Policies.Controls.PolicySettingsDesktopControl()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Builds the cloud phone object for the user's vendor code. Any existing instance is
        /// disposed first, so each call replaces the previous connection.
        /// </summary>
        private void WireUpCloudPhone()
        {
            if (SystemShared.SystemGlobals.User.UseCloudPhone)
            {
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem?.Dispose();

                switch (SystemShared.SystemGlobals.User.CloudPhoneVendor)
                {
                    case "NXTVA":
                        {
                            IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem = new NextivaAPI();
                            break;
                        }
                    case "RNGCN":
                        {
                            IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem = new RingCentralAPI();
                            break;
                        }

                    case "LTSPD":
                        {
                            IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem = new LightSpeedAPI();
                            break;
                        }
                }

                // Gives the phone object this form as parent and wires its callbacks: connecting
                // appends the title marker, and notifications create notes through the notes
                // FormManager.
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem.Parent = this;
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem.OnConnect = CloudPhoneStatus;
                IMSCore.Core.Shared.UpdateManager.CloudPhoneSystem.OnNotify = IMSCore.Notes.Classes.FormManager.NewCloudPhoneNote;
            }
        }

        /// <summary>
        /// The wait form covers construction of the SQL editor. Because the editor is shown
        /// modeless, the wait form closes as soon as Show returns.
        /// </summary>
        private void sqlEditorWSnavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            IMSCore.Core.Shared.UpdateManager.ShowWaitForm("Loading SQL Editor. Please hold", DevExpress.XtraWaitForm.ShowFormOnTopMode.Default);
            Reports.Shared.Forms.SQLEditor formSQLEditor = new Reports.Shared.Forms.SQLEditor();
            formSQLEditor.Show();
            IMSCore.Core.Shared.UpdateManager.CloseWaitForm();

           
        }

        private void actionsNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Setup runs before ShowControl here, whereas the Active Campaign handler sets up only
            // after ShowControl succeeds.
            var control = new AdminLib.Actions.Controls.HeaderDesktopControl();
            control.SetUpControl();

            if (AdminPaneControl.ShowControl(control))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Shows a new merge template control inside the admin pane and retitles the group when
        /// ShowControl accepts it.
        /// </summary>
        private void mergeNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            var templateControl = new Reports.Merge.Controls.MergeTemplateDesktopControl();

            if (AdminPaneControl.ShowControl(templateControl))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        private void usersLoggedInNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e) {}

        /// <summary>
        /// Both "Import from Excel" items, in the Admin group and in the right bar, are wired to
        /// this handler. It opens the prospect importer modally and disposes it afterwards.
        /// </summary>
        private void excelImportNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (IMSCore.ProspectImporter.Forms.ProspectImporter form = new IMSCore.ProspectImporter.Forms.ProspectImporter())
            {
                form.ShowDialog();
            }

        }

        /// <summary>
        /// The log path is relative to the working directory and named by today's date in MMddyyyy
        /// form; for example, month 3, day 7 gives Logs_0307 followed by the four-digit year.
        /// </summary>
        private void eventViewerNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            var eventViewer = new TelneniaEventViewer.EventViewer(@".\Logs\Logs_" + DateTime.Now.ToString("MMddyyyy") + ".xml");
            eventViewer.Show();
        }

        private void ralsatiaNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (AdminPaneControl.ShowControl(new AdminLib.RalsaTia.Controls.RalsaTiaDesktop()))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
            }
        }

        /// <summary>
        /// Points the rater's customer-edit hook at the customer FormManager before starting a new
        /// quote, and passes RefreshDesktop as the quote's callback.
        /// </summary>
        private void quickQuoteNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            RaterShared.RaterCustomerEditForm = IMSCore.Customers.Classes.FormManager.EditCustomer;
            IMSCore.Quotes.Classes.FormManager.NewQuote(RefreshDesktop);
        }

        /// <summary>
        /// Used as the callback for a new quote. It shows the "Opening Quote Form" wait form and
        /// closes it straight away.
        /// </summary>
        public void RefreshDesktop(object value = null)
        {
            IMSCore.Core.Shared.UpdateManager.ShowWaitForm("Opening Quote Form", DevExpress.XtraWaitForm.ShowFormOnTopMode.Default);
            IMSCore.Core.Shared.UpdateManager.CloseWaitForm();
        }

        private void activeCampaignNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            var control = new AdminLib.ActiveCampaigns.Controls.ActiveCampaignSettingsDesktopControl();
            // SetupControl runs only after the admin pane has accepted the control.
            if (AdminPaneControl.ShowControl(control))
            {
                adminNavBarGroup.Caption = @"Admin - " + (sender as NavBarItem).Caption;
                control.SetupControl();
            }
        }

        private void alphaGroup_ItemChanged(object sender, EventArgs e) {}

        /// <summary>
        /// Opens the same dated log file as the event viewer item, but behind a wait form from
        /// WaitFormManager.
        /// </summary>
        private void errorViewerNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            WaitFormManager.ShowWaitForm("Loading Event Viewer", DevExpress.XtraWaitForm.ShowFormOnTopMode.Default);

            var eventViewer = new TelneniaEventViewer.EventViewer(@".\Logs\Logs_" + DateTime.Now.ToString("MMddyyyy") + ".xml");
            eventViewer.Show();

            WaitFormManager.CloseWaitForm();
        }

        #endregion

        /// <summary>
        /// Shuts the application down. It marks the title, turns off Common.Constants.AllowInvoke,
        /// unregisters every switchboard client and closes all open forms. It then disposes the
        /// helper forms and the refresh timer before the designer components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Text = this.Text + @" - Closing....";

            Common.Constants.AllowInvoke = false;
            IMSCore.Core.Shared.Globals.MessageSwitchboard.UnRegisterAllClients();

            // Iterates backwards because closing a form removes it from Application.OpenForms;
            // counting forward would skip the form that shifts into the closed one's index.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Application.OpenForms[i].Close();
            }

            // Any exception while disposing the helper forms or the timer is swallowed, so the
            // components and the base form are still disposed below.
            try
            {
                if (_callCenterLinesForm != null)
                {
                    _callCenterLinesForm.Dispose();
                    _callCenterLinesForm = null;
                }

                if (_verificationForm != null)
                {
                    _verificationForm.Dispose();
                    _verificationForm = null;
                }

                if (_instantMessengerMainForm != null)
                {
                    _instantMessengerMainForm.Dispose();
                    _instantMessengerMainForm = null;
                }

                // Disposing the timer stops further proxy refresh callbacks from running during
                // shutdown.
                if (_refreshProxies != null)
                {
                    _refreshProxies.Dispose();
                    _refreshProxies = null;
                }

            }
            catch (Exception)
            {
                //Do Nothing
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
