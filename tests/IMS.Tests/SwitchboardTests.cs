// The switchboard between two clients in one process: this one (an IMSForm on
// Globals.MessageSwitchboard) and another (a second MessageSwitchboard), each polled directly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Entities.Messaging;
using IMSCore.Core.Shared;
using SystemShared;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// Runs two switchboard clients in one process: this one, through Globals.MessageSwitchboard
    /// and an IMSForm, and a second MessageSwitchboard registered under a fresh uid for the IM and
    /// Main codes. The second client records each message it receives as "Code Value". Nothing is
    /// delivered on its own: after each send, the receiving side's Poll is called, so a test
    /// decides exactly when handlers run. Dispose unregisters the second client and resets the
    /// static UpdateManager.CloseFromMessage flag so later tests start clean.
    /// </summary>
    public class SwitchboardTests : DbTest, IDisposable
    {
        private readonly MessageSwitchboard _other = new MessageSwitchboard();
        private readonly Guid _otherUID = Guid.NewGuid();
        private readonly List<string> _otherGot = new List<string>();

        public SwitchboardTests()
        {
            // One uid is registered under both codes, so the other side counts as a single client.
            foreach (var code in new[] { "IM", "Main" })
                _other.RegisterClient(_otherUID, code, m => _otherGot.Add(m.Code + " " + m.Value));
        }

        public void Dispose()
        {
            _other.UnRegisterAllClients();
            UpdateManager.CloseFromMessage = false;
        }

        /// <summary>
        /// Activates a nav bar group through the form's private fields, as a click would.
        /// </summary>
        private static void Choose(IMSForm form, string navBar, string group) =>
            Field<NavBarControl>(form, navBar).ActiveGroup = Field<NavBarGroup>(form, group);

        [Fact]
        public void KillClosesTheClientWithoutAskingAboutItemsInProgress()
        {
            // A record form is left open, the kind of item in progress a normal close might ask
            // about.
            var record = new CustomControls.FMCForm();
            record.Show();
            var form = ShowMainWindow();
            using (var w = new DialogWatcher())
            {
                // The value is this client's ApplicationUID, which targets the Kill message at it.
                _other.SendMessage("Kill", SystemGlobals.ApplicationUID.ToString());
                Globals.MessageSwitchboard.Poll();
                Assert.True(form.IsDisposed);
                Assert.Empty(w.Texts);
            }
        }

        [Fact]
        public void ACustomerMessageFromTheOtherClientRedisplaysTheShownCustomer()
        {
            var uid = (Guid)Db.Scalar("INSERT INTO customers (name) VALUES ('Old Name') RETURNING uid");
            using (var form = ShowMainWindow())
            {
                Choose(form, "navBarControl1", "customersNavBarGroup");
                var pane = Field<IMSCore.Customers.Controls.CustomerPaneControl>(form, "CustomerPaneControl");
                // The customer is shown before its name changes in the database, so only the CUST
                // message can bring the new name onto the screen.
                pane.Display(uid, false);
                Db.Execute("UPDATE customers SET name = 'New Name' WHERE uid = @p0", uid);
                _other.SendMessage("CUST", uid.ToString());
                Globals.MessageSwitchboard.Poll();
                Assert.Contains(DialogWatcher.AllControls(pane), c => c.Text == "New Name");
                form.Close();
            }
        }

        [Theory]
        [InlineData("TASK", "tasks")]
        [InlineData("APPT", "appointments")]
        [InlineData("CUST", "record")]
        [InlineData("XDATE", "record")]
        [InlineData("Main", "users")]
        public void AMessageFromTheOtherClientRaisesItsRefreshAndOwnMessagesDoNot(string code, string expected)
        {
            // Each client first polls its own message, which must fire nothing; then the same code
            // from the other client must fire exactly one handler. CUST and XDATE both map to
            // RecordChanged.
            var fired = new List<string>();
            EventHandler tasks = (s, e) => fired.Add("tasks");
            MessageSwitchboard.MessageHandler appointments = m => fired.Add("appointments"), record = m => fired.Add("record"), users = m => fired.Add("users");
            UpdateManager.TasksChanged += tasks;
            UpdateManager.AppointmentsChanged += appointments;
            UpdateManager.RecordChanged += record;
            UpdateManager.UsersChanged += users;
            using (new IMSForm())
            {
                Globals.MessageSwitchboard.SendMessage(code, "1");
                Globals.MessageSwitchboard.Poll();
                _other.SendMessage(code, "1");
                Globals.MessageSwitchboard.Poll();
            }
            // The events are static, so the handlers are detached to keep them out of later tests.
            UpdateManager.TasksChanged -= tasks;
            UpdateManager.AppointmentsChanged -= appointments;
            UpdateManager.RecordChanged -= record;
            UpdateManager.UsersChanged -= users;
            Assert.Equal(new[] { expected }, fired);
        }

        [Fact]
        public void ASavedTemplateShowsInTheOtherClientsTemplateDesktop()
        {
            Db.Execute("INSERT INTO templates (name, body) VALUES ('Welcome', 'Dear customer')");
            using (var form = new IMSForm())
            using (var editor = new Reports.Merge.Controls.MergeTemplateDesktopControl { SendMessage = _other.SendMessage })
            {
                Choose(form, "navBarControl1", "editTemplateNavBarGroup");
                editor.SetUpControl();
                DialogWatcher.AllControls(editor).OfType<TextBox>().Single(t => t.Multiline).Text = "Dear Ann";
                DialogWatcher.AllControls(editor).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                Globals.MessageSwitchboard.Poll();
                var shown = Find<Reports.Merge.Controls.MergeTemplateDesktopControl>(form);
                // After polling, the template desktop shown in the main form carries the body
                // saved by the editor.
                Assert.Equal("Dear Ann", DialogWatcher.AllControls(shown).OfType<TextBox>().Single(t => t.Multiline).Text);
            }
        }

        [Fact]
        public void ChatOpensOneMessengerThatSendsAndReceives()
        {
            using (var form = ShowMainWindow())
            {
                Choose(form, "navBarControl2", "chatNavBarGroup");
                var messenger = Application.OpenForms.OfType<InstantMessenger.Forms.InstantMessengerMainForm>().Single();
                // Closing the messenger and choosing chat again must bring back the same instance,
                // visible, rather than a second one.
                messenger.Close();
                Choose(form, "navBarControl2", "tasksNavBarGroup");
                Choose(form, "navBarControl2", "chatNavBarGroup");
                Assert.Same(messenger, Application.OpenForms.OfType<InstantMessenger.Forms.InstantMessengerMainForm>().Single());
                Assert.True(messenger.Visible);

                // An IM value is "target uid|sender name|text"; here it is addressed to this
                // client and shown as "sender: text".
                _other.SendMessage("IM", SystemGlobals.ApplicationUID + "|IMS Support|Hello there");
                Globals.MessageSwitchboard.Poll();
                Assert.Contains("IMS Support: Hello there", DialogWatcher.AllControls(messenger).OfType<TextBox>().Single(t => t.Multiline).Text);

                DialogWatcher.AllControls(messenger).OfType<TextBox>().Single(t => !t.Multiline).Text = "Hi";
                Find<Button>(messenger).PerformClick();
                _other.Poll();
                // The reply arrives at the other client addressed to its uid and signed with this
                // user's display name.
                Assert.Contains("IM " + _otherUID + "|Administrator|Hi", _otherGot);

                // When the other client logs out, this client's messenger list loses its only
                // entry.
                _other.LogoutClient();
                Globals.MessageSwitchboard.Poll();
                Assert.Empty(Find<ListBox>(messenger).Items);
            }
        }

        [Fact]
        public void ACallCenterMessageUpdatesItsLineInTheOpenForm()
        {
            Db.Execute("INSERT INTO callcenterlines (line) VALUES ('101'), ('102')");
            using (var form = ShowMainWindow())
            {
                Choose(form, "navBarControl2", "callCenterNavBarGroup");
                var lines = Application.OpenForms.OfType<IMSCore.CallCenter.Forms.CallCenterLinesForm>().Single();
                _other.SendMessage("CC", "102|Ringing|555-0100");
                Globals.MessageSwitchboard.Poll();
                var row = Find<DataGridView>(lines).Rows[1];
                Assert.Equal(new object[] { "102", "Ringing", "555-0100" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
        }

        [Fact]
        public void UsersLoggedInListsTheClientsAgainstTheMaximum()
        {
            using (var form = new IMS.Forms.UsersLoggedInForm())
            {
                // The other switchboard lists one client, the uid registered in the constructor,
                // against a maximum of 10.
                form.Open(SystemGlobals.User, _other.GetCurrentClients(), 10, false);
                Assert.Equal("1 of 10 users", Find<Label>(form).Text);
                Assert.Single(Find<ListBox>(form).Items);
            }
        }

        [Fact]
        public void ClosingAClientSignsItOutOfTheOtherClientsList()
        {
            var form = ShowMainWindow();
            Assert.Contains(_other.GetCurrentClients(), c => c.UID == SystemGlobals.ApplicationUID);
            form.Close();
            _other.Poll();
            Assert.DoesNotContain(_other.GetCurrentClients(), c => c.UID == SystemGlobals.ApplicationUID);
            // Closing the form both removes this client from the other's list and sends it a Main
            // message with the value Logout.
            Assert.Equal("Main Logout", _otherGot.Last());
        }
    }
}
