// The record panes through the main window: records, scheduler, reports, commissions, AL3, quotes.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Xunit;
using static IMS.Tests.DialogWatcher;

namespace IMS.Tests
{
    public class CustomerTests : DbTest
    {
        static readonly Guid JaneUID = Guid.NewGuid();

        static Control Part(IMSForm form, string name) => Field<Control>(form, name);

        /// <summary>
        /// The rows of the grid Find locates in the pane, as an array so they can be counted,
        /// indexed or taken with Single.
        /// </summary>
        static DataGridViewRow[] Rows(Control pane) => Find<DataGridView>(pane).Rows.Cast<DataGridViewRow>().ToArray();

        /// <summary>
        /// The last FMCForm in Application.OpenForms, which the quick-quote test takes to be the
        /// dialog its click just opened.
        /// </summary>
        static CustomControls.FMCForm LastForm => Application.OpenForms.OfType<CustomControls.FMCForm>().Last();

        static void Activate(IMSForm form, string group) =>
            Field<NavBarControl>(form, "navBarControl1").ActiveGroup = Field<NavBarGroup>(form, group);

        static void WithMainForm(Action<IMSForm> test)
        {
            using (var form = ShowMainWindow())
            {
                test(form);
                using (new DialogWatcher())
                    form.Close();
            }
        }

        /// <summary>
        /// Typing 1234567 must match Jane's stored (555) 123-4567 only, not Bob's 555-000-1111, and
        /// her phone must then show in the pane. Typing zzz must empty both the list and the pane.
        /// </summary>
        static void SearchAndChoose(IMSForm form, string group, string search, string pane, Action<Control> check)
        {
            Activate(form, group);
            Control box = Part(form, search), shown = Part(form, pane);
            Find<TextBox>(box).Text = "1234567";
            // The single list entry joins the name and the phone with three spaces.
            Assert.Equal("Jane Smith   (555) 123-4567", Find<ListBox>(box).Items.Cast<object>().Single().ToString());
            Assert.Contains(AllControls(shown), c => c.Text.StartsWith("Phone:  (555) 123-4567"));
            check(shown);
            Find<TextBox>(box).Text = "zzz";
            Assert.Empty(Find<ListBox>(box).Items);
            Assert.DoesNotContain(AllControls(shown), c => c.Text.StartsWith("Phone:"));
        }

        const string Records = " (uid, name, phone) VALUES (@p0, 'Jane Smith', '(555) 123-4567'), (@p1, 'Bob Jones', '555-000-1111');";

        [Fact]
        public void CustomerSearchShowsTheChosenCustomersDetailsAndPolicies()
        {
            // @p1 is both Bob's uid and the carrier's uid; the rows live in different tables.
            // Jane's one policy points at that carrier, so her grid row must show Acme.
            Db.Execute("INSERT INTO customers" + Records + "INSERT INTO carriers (uid, name) VALUES (@p1, 'Acme');" +
                " INSERT INTO policies (customeruid, carrieruid) VALUES (@p0, @p1)", JaneUID, Guid.NewGuid());
            WithMainForm(form => SearchAndChoose(form, "customersNavBarGroup", "customerSearchControl1", "CustomerPaneControl",
                pane => Assert.Equal("Acme", Rows(pane).Single().Cells["Carrier"].Value)));
        }

        [Fact]
        public void AgencyRecordSearchShowsTheChosenRecord()
        {
            Db.Execute("INSERT INTO agencyrecords" + Records, JaneUID, Guid.NewGuid());
            WithMainForm(form => SearchAndChoose(form, "agencyRecordsNavBarGroup", "agencyRecordSearchControl1", "AgencyRecordPaneControl", pane => { }));
        }

        static void AddAppointment(string subject, DateTime start) =>
            Db.Execute("INSERT INTO appointments (useruid, subject, starttime, endtime) VALUES (@p0, @p1, @p2, @p2)", AdminUID, subject, start);

        [Fact]
        public void SchedulerReloadsOnlyAfterAnApptMessageOrANewDate()
        {
            AddAppointment("Call Jane", DateTime.Today.AddHours(9));
            WithMainForm(form =>
            {
                Activate(form, "schedulerNavBarGroup");
                var desktop = Field<IMSCore.Appointments.Controls.AppointmentDesktopControl>(form, "AppointmentDesktop");
                // Only the appointment inserted before the window opened is expected.
                Assert.Single(Rows(desktop));
                Activate(form, "customersNavBarGroup");
                AddAppointment("Lunch", DateTime.Today.AddHours(12));
                // While another group is active, UpdateIfNeeded must not reload: Lunch stays
                // hidden until an APPT message flags the appointments as changed.
                desktop.UpdateIfNeeded();
                Assert.Single(Rows(desktop));
                IMSCore.Core.Shared.UpdateManager.UpdateAppointments(new Entities.Messaging.Message { Code = "APPT" });
                desktop.UpdateIfNeeded();
                Assert.Equal(2, Rows(desktop).Length);

                AddAppointment("Tomorrow", DateTime.Today.AddDays(1).AddHours(9));
                Activate(form, "schedulerNavBarGroup");
                // Moving the date picker to tomorrow must reload at once and show only the
                // Tomorrow appointment.
                Find<DateTimePicker>(Part(form, "appointmentFilterControl1")).Value = DateTime.Today.AddDays(1);
                Assert.Equal("Tomorrow", Rows(desktop).Single().Cells["Subject"].Value);
            });
        }

        [Fact]
        public void ReportsPaneListsTheReportsAndRunsTheChosenOne()
        {
            Db.Execute("INSERT INTO reports (name, sql) VALUES ('A broken', 'SELECT x FROM nowhere'), ('A carriers', 'SELECT name FROM carriers');" +
                " INSERT INTO carriers (name) VALUES ('Acme'), ('Beacon')");
            WithMainForm(form =>
            {
                Activate(form, "reportsNavBarGroup");
                var pane = Part(form, "ReportScreen");
                var list = Find<ListBox>(pane);
                // Five reports are expected, more than the two inserted here.
                Assert.Equal(5, list.Items.Count);
                // Runs every report from the last down to the first. Only index 0, A broken, may
                // show the failure text, and index 1, A carriers, must fill the grid with the two
                // carriers.
                for (int i = list.Items.Count - 1; i >= 0; i--)
                {
                    list.SelectedIndex = i;
                    Find<Button>(pane).PerformClick();
                    Assert.Equal(i == 0, AllControls(pane).Any(c => c.Text.StartsWith("A broken failed: ")));
                    // Holds trivially when i is not 1, so only the carriers report has its row
                    // count checked.
                    Assert.True(i != 1 || Rows(pane).Length == 2);
                }
            });
        }

        [Fact]
        public void CommissionDesktopListsTheCommissionRecords()
        {
            Db.Execute("INSERT INTO customers" + Records + " INSERT INTO policies (uid, customeruid) VALUES (@p1, @p0);" +
                " INSERT INTO commissions (policyuid, amount) VALUES (@p1, 150), (@p1, 25.5)", JaneUID, Guid.NewGuid());
            WithMainForm(form =>
            {
                Activate(form, "commissionNavBarGroup");
                var amounts = Rows(Part(form, "CommissionDesktopControl")).Select(r => r.Cells["Commission"].Value);
                // The amounts are sorted before comparing, so the grid may list them in any order;
                // they must come back as decimals.
                Assert.Equal(new object[] { 25.5m, 150m }, amounts.OrderBy(a => a));
            });
        }

        [Fact]
        public void AL3FilterIsSavedWithTheUserAndRedisplaysTheDesktop()
        {
            Db.Execute("INSERT INTO al3transactions (transactiontype, carrier) VALUES ('NBS', 'Acme'), ('RWL', 'Beacon')");
            WithMainForm(form =>
            {
                Activate(form, "al3NavBarGroup");
                Assert.Equal(2, Rows(Part(form, "Al3Desktop")).Length);
                var settings = Part(form, "aL3UserSettingsEditControl1");
                // Filtering on lowercase beacon must still match carrier Beacon, leaving only the
                // RWL transaction.
                Find<TextBox>(settings).Text = "beacon";
                Find<Button>(settings).PerformClick();
                Assert.Equal("RWL", ((AL3.Classes.AL3Transaction)Rows(Part(form, "Al3Desktop")).Single().DataBoundItem).TransactionType);
                // The filter must also be stored on the admin user's row.
                Assert.Equal("beacon", Db.Scalar("SELECT al3filter FROM users WHERE uid = @p0", AdminUID));
            });
        }

        [Fact]
        public void QuickQuoteSavesAQuotedPolicyAndCallsBackWhileCancelSavesNothing()
        {
            Db.Execute("INSERT INTO customers" + Records + " INSERT INTO lines (name) VALUES ('Auto'); INSERT INTO carriers (name) VALUES ('Acme')", JaneUID, Guid.NewGuid());
            WithMainForm(form =>
            {
                var quickQuote = Field<NavBarItem>(form, "quickQuoteNavBarItem");
                quickQuote.PerformClick();
                var quote = LastForm;
                // Index 1 must be Jane, since both the edited name and the saved policy end up on
                // her.
                Find<ComboBox>(quote, "customerComboBox").SelectedIndex = 1;
                Find<Button>(quote, "editCustomerButton").PerformClick();
                Find<TextBox>(LastForm, "nameTextBox").Text = "Jane A. Smith";
                Find<Button>(LastForm, "saveButton").PerformClick();
                Assert.Equal("Jane A. Smith", Find<ComboBox>(quote, "customerComboBox").Text);

                Find<NumericUpDown>(quote, "premiumEdit").Value = 950;
                // Wraps the existing callback so the saved value is captured, and still calls the
                // original so the desktop refreshes.
                var refreshDesktop = quote.RefreshCallback;
                object saved = null;
                quote.RefreshCallback = value => { saved = value; refreshDesktop(value); };
                Find<Button>(quote, "saveButton").PerformClick();
                // The original callback must be the desktop's RefreshDesktop method.
                Assert.Equal("RefreshDesktop", refreshDesktop.Method.Name);
                Assert.IsType<Entities.Quotes.Quote>(saved);
                Assert.Equal(950m, Db.Scalar("SELECT premium FROM policies WHERE customeruid = @p0 AND isquoted", JaneUID));

                quickQuote.PerformClick();
                Find<Button>(LastForm, "cancelButton").PerformClick();
                // Cancelling the second quote must leave the saved quote as the only policy.
                Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM policies"));
            });
        }
    }
}
