// The Dashboard and its summary panes, through the main window.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Dashboards.Classes;
using IMS.Controls;
using IMSCore.Core.Controls;
using IMSCore.Entity.Controls;
using SystemShared;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// Tests the dashboard's summary panes (partners, alerts, appointments, expiration dates and
    /// renewals) against rows each test inserts with raw SQL. A pane's output is read from the
    /// lines of its ReportToRTFDisplayControl, and each line is split on '|' to pick a column.
    /// Refresh drives a pane's period combo, order combo, exclude-quoted check box and button, the
    /// way a user would. Pump keeps the message loop running so timer-driven reloads can fire.
    /// DashboardMethods.RefreshInterval is static state: one test shortens it and then stops the
    /// scheduler.
    /// </summary>
    public class DashboardTests : DbTest
    {
        /// <summary>
        /// Reaches non-public instance members by reflection: the protected OnDoubleClick of a
        /// label and the msgbox_text field of a message box.
        /// </summary>
        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A second user besides AdminUID; the claim test expects this user's display name to be
        /// "IMS Support".
        /// </summary>
        static readonly Guid Support = new("7e1c3b0a-5d2f-4c61-9a8e-0f3b2d4c5e6f");
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own customer, and
        /// every policy Policy inserts belongs to it.
        /// </summary>
        readonly Guid _customer;

        public DashboardTests() => _customer = New("customers");

        /// <summary>
        /// Inserts a row whose only set column is name = 'x' and returns its generated uid. The
        /// table name is pasted into the SQL, so only literal names are passed.
        /// </summary>
        static Guid New(string table) => (Guid)Db.Scalar("INSERT INTO " + table + " (name) VALUES ('x') RETURNING uid");

        /// <summary>
        /// The expiration date is today plus days, so -1 is already expired and 10 is ten days out.
        /// quoted may be null, which lets a test see how a missing isquoted value is treated.
        /// </summary>
        void Policy(string number, int days, Guid? producer, Guid? agency = null, bool? quoted = false) =>
            Db.Execute("INSERT INTO policies (customeruid, policynumber, produceruid, agencyuid, expirationdate, isquoted) VALUES (@p0, @p1, @p2, @p3, current_date + @p4, @p5)",
                _customer, number, producer, agency, days, quoted);

        /// <summary>
        /// Callers pass everything after INSERT INTO, for example "partners (name) VALUES ('A')".
        /// </summary>
        static void Add(string sql) => Db.Execute("INSERT INTO " + sql);

        /// <summary>
        /// Takes one '|'-separated column from every displayed line, trims it and joins the values
        /// with commas. Column 1 is the default; the partners pane is read at column 0.
        /// </summary>
        static string Shown(SummaryPaneControl pane, int column = 1) =>
            string.Join(",", Find<ReportToRTFDisplayControl>(pane).Lines.Select(l => l.Split('|')[column].Trim()));

        /// <summary>
        /// The check box is only ever set here, never cleared, so once a call sets it, later calls
        /// on the same pane still exclude quoted policies.
        /// </summary>
        static string Refresh(SummaryPaneControl pane, int period, int order, bool excludeQuoted = false)
        {
            Find<ComboBoxEdit>(pane, "trimComboBoxEdit1").SelectedIndex = period;
            Find<ComboBoxEdit>(pane, "trimComboBoxEdit2").SelectedIndex = order;
            if (excludeQuoted)
                Find<CheckEdit>(pane).Checked = true;
            Find<Button>(pane).PerformClick();
            return Shown(pane);
        }

        /// <summary>
        /// Runs DoEvents every 20 ms for about 500 ms. Timer ticks are posted to this thread, so a
        /// 100 ms refresh interval gets several chances to reload the panes inside one Pump.
        /// </summary>
        static void Pump()
        {
            for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        [Fact]
        public void DashboardShowsRefreshesAndMinimizesPanes()
        {
            var form = ShowMainWindow();
            var partners = Find<PartnersSummaryBase>(form);
            // With no partners, the pane shows the single line "None".
            Assert.Equal("None", Shown(partners, 0));
            Add("partners (name) VALUES ('A')");
            var navBar = Find<NavBarControl>(form, "navBarControl1");
            // Switching the nav bar to another group and back reloads the dashboard, so partner A
            // appears without waiting for the timer.
            navBar.ActiveGroup = navBar.Groups[1];
            navBar.ActiveGroup = navBar.Groups[0];
            Assert.Equal("A", Shown(partners, 0));
            Add("partners (name) VALUES ('B')");
            DashboardMethods.RefreshInterval = 100;
            Pump();
            Assert.Equal("A,B", Shown(partners, 0));
            // After the scheduler stops, partner C is inserted and the message loop is pumped, yet
            // the pane still shows only A and B.
            DashboardMethods.StopScheduler();
            Add("partners (name) VALUES ('C')");
            Pump();
            Assert.Equal("A,B", Shown(partners, 0));
            var screen = Find<StartScreenControl>(form);
            // OnDoubleClick is protected, so it is invoked by reflection to open the partners
            // window from the start screen.
            typeof(Control).GetMethod("OnDoubleClick", Flags).Invoke(Find<LabelControl>(screen, "Partners"), new object[] { EventArgs.Empty });
            var window = screen.Windows.Single();
            form.Close();
            // Closing the main form leaves the window opened from the start screen open,
            // minimized, so the test closes it itself.
            Assert.Equal(FormWindowState.Minimized, window.WindowState);
            window.Close();
        }

        [Fact]
        public void AlertsGroupedExpandedReloadedAndOpened()
        {
            Add("policyalerts (type, description) VALUES ('Accident', 'a'), ('Accident', 'b')");
            var pane = new AlertSummaryBase();
            // Loads the two Accident alerts. Alert() then inserts a Claim alert before ClickLink
            // runs, and the second ShowModule must pick it up as a new group.
            pane.ShowModule(null);
            ClickLink(pane, "policyalert", Alert());
            pane.ShowModule(null);
            var groups = Find<TreeView>(pane).Nodes.Cast<TreeNode>().ToList();
            Assert.Equal(new[] { "Accident (2)", "Claim (1)" }, groups.Select(g => g.Text));
            Assert.All(groups, g => Assert.True(g.IsExpanded));
            // The form opened by the policyalert link carries the alert's type in its title and
            // its description in a text box.
            var form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Policy Alert - Claim");
            Assert.Contains("Hail", Find<TextBox>(form).Text);
            form.Close();
        }

        [Fact]
        public void AppointmentsOfUserToday()
        {
            // 'Late' starts at 23:58 today and 'Old' at one minute before midnight yesterday, both
            // for the admin. 'Other' falls today but belongs to another user, so only 'Late'
            // should be listed.
            Db.Execute("INSERT INTO appointments (useruid, subject, starttime, endtime) VALUES (@p0, 'Late', @p1, @p1), (@p0, 'Old', @p2, @p2), (@p3, 'Other', @p1, @p1)",
                AdminUID, DateTime.Today.AddMinutes(23 * 60 + 58), DateTime.Today.AddMinutes(-1), Support);
            var pane = new AppointmentSummaryBase();
            pane.ShowModule(null);
            Assert.Equal("Late", Shown(pane));
        }

        /// <summary>
        /// Traced cases: period 1 ascending lists everything up to 50 days, including the quoted
        /// Q20. Period 0 descending with quoted excluded gives A10,N5. Period 2 with quoted
        /// excluded reaches C80 but drops Q20, while N5 with a null isquoted stays. Z (expired) and
        /// X (other producer) never appear.
        /// </summary>
        [Theory]
        [InlineData(1, 0, false, "N5,A10,Q20,B50")]
        [InlineData(0, 1, true, "A10,N5")]
        [InlineData(2, 0, true, "N5,A10,B50,C80")]
        public void ExDatesOfProducerPeriodOrderQuoted(int period, int order, bool excludeQuoted, string expected)
        {
            var producer = New("producers");
            // The pane lists only policies of the user's default producer; X belongs to a second
            // producer.
            SystemGlobals.User.DefaultProducerUID = producer;
            Policy("A10", 10, producer);
            Policy("Q20", 20, producer, null, true);
            Policy("N5", 5, producer, null, null);
            Policy("B50", 50, producer);
            Policy("C80", 80, producer);
            Policy("Z", -1, producer);
            Policy("X", 10, New("producers"));
            var pane = new ExDateSummaryBase();
            pane.ShowModule(null);
            Assert.Equal(expected, Refresh(pane, period, order, excludeQuoted));
            // The second refresh runs with the default producer cleared, period 2 and the opposite
            // order, and must show the same text as the first.
            SystemGlobals.User.DefaultProducerUID = null;
            Assert.Equal(expected, Refresh(pane, 2, 1 - order));
        }

        [Fact]
        public void RenewalsOfUserAgenciesPeriodOrder()
        {
            Guid a1 = New("agencies"), a2 = New("agencies");
            // Only policies of the user's own agencies count, so O5, in a third agency, never
            // shows.
            SystemGlobals.User.Agencies = new[] { a1, a2 };
            Policy("P10", 10, null, a1);
            Policy("P40", 40, null, a2);
            Policy("P100", 100, null, a1);
            Policy("O5", 5, null, New("agencies"));
            var pane = new UpcomingRenewalSummaryBase();
            pane.ShowModule(null);
            // The pane's starting period holds P10 but not P40. Period 1 in order 1 adds P40 and
            // lists the dates descending, and P100 stays out.
            Assert.Equal("P10", Shown(pane));
            Assert.Equal("P40,P10", Refresh(pane, 1, 1));
        }

        /// <summary>
        /// Appends a line with the given link code and target uid to the pane's display and clicks
        /// it. The code decides what the pane does with the uid.
        /// </summary>
        static void ClickLink(AlertSummaryBase pane, string code, Guid link)
        {
            var html = Find<ReportToRTFDisplayControl>(pane);
            html.AddLine(code, link.ToString(), code);
            html.ClickLine(html.Lines.Count - 1);
        }

        static Guid Alert() => (Guid)Db.Scalar("INSERT INTO policyalerts (type, description) VALUES ('Claim', 'Hail') RETURNING uid");

        [Theory]
        [InlineData(false, true, "Claim CL-1 is assigned to Administrator.")]
        [InlineData(true, true, "Claim CL-1 is already assigned to IMS Support.")]
        [InlineData(false, false, "The claim was not found.")]
        public void ClaimLinkAssignsAndTells(bool taken, bool known, string expected)
        {
            // When the claim is not taken, its assignee starts as NULL.
            var claim = (Guid)Db.Scalar("INSERT INTO claims (claimnumber, assigneduseruid) VALUES ('CL-1', @p0) RETURNING uid", taken ? (object)Support : null);
            string shown = null;
            // Every dialog is answered OK after its title and its private message text are
            // recorded as "title: text".
            using (new DialogWatcher { Answer = f => { shown = f.Text + ": " + f.GetType().GetField("msgbox_text", Flags).GetValue(f); return DialogResult.OK; } })
                ClickLink(new AlertSummaryBase(), "claim", known ? claim : Guid.NewGuid());
            Assert.Equal("Claim Info: " + expected, shown);
            // A claim that is already taken keeps its assignee, a found claim is assigned to the
            // admin, and when the link points nowhere the stored claim stays unassigned (DBNull).
            // The object cast lets the conditional mix Guid and DBNull.
            Assert.Equal(taken ? Support : known ? AdminUID : (object)DBNull.Value, Db.Scalar("SELECT assigneduseruid FROM claims"));
        }

        [Theory]
        [InlineData("policyalertassign", "ACTNT")]
        [InlineData("claimassign", "CLAIM")]
        public void AssignLinksLinkAlertAndReload(string code, string linkType)
        {
            var alert = Alert();
            Policy("PN-7", 10, null);
            var pane = new AlertSummaryBase();
            pane.ShowModule(null);
            // The assign dialog picks the first list entry, which is the only policy, PN-7.
            using (new DialogWatcher { Answer = f => { Find<ListBox>(f).SelectedIndex = 0; return DialogResult.OK; } })
                ClickLink(pane, code, alert);
            Assert.Equal(linkType, Db.Scalar("SELECT linktype FROM policyalerts"));
            // The first group's first node reflects the new link, which shows that the pane
            // reloaded after the assignment.
            Assert.EndsWith("(policy PN-7, " + linkType + ")", Find<TreeView>(pane).Nodes[0].Nodes[0].Text);
        }
    }
}
