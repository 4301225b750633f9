// The main window itself: start and rights, password check, Microsoft 365 warning, File
// Center, window position, closing, and the connection refresh.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// Starts the main window with ShowMainWindow as whichever user SignIn last chose, and inspects
    /// private nav bar groups and controls through Field. Dialogs shown along the way are captured
    /// or answered by a DialogWatcher, whose Texts say what the user was told. The tests cover
    /// rights-based group visibility, the forced password change, the Microsoft 365 warning, the
    /// File Center group, window layout kept between starts, cleanup on close, and reconnection
    /// after the database drops the connection.
    /// </summary>
    public class MainWindowTests : DbTest
    {
        [Fact]
        public void AdministratorStartsOnTheDashboardWithEveryGroupButSupportOnly()
        {
            using (var form = ShowMainWindow())
            {
                Assert.Equal("IMS 4  - User: Administrator", form.Text);
                // The admin starts with the summary group in the left bar and the tasks group in
                // the second bar.
                Assert.Same(Field<NavBarGroup>(form, "summaryNavBarGroup"), Field<NavBarControl>(form, "navBarControl1").ActiveGroup);
                Assert.Same(Field<NavBarGroup>(form, "tasksNavBarGroup"), Field<NavBarControl>(form, "navBarControl2").ActiveGroup);
                Assert.True(Field<NavBarGroup>(form, "adminNavBarGroup").Visible);
                // xuoNavBarGroup stays hidden even for the administrator; the support user does
                // see it.
                Assert.False(Field<NavBarGroup>(form, "xuoNavBarGroup").Visible);
                form.Close();
            }
        }

        [Fact]
        public void UserWithFewRightsSeesOnlyTheirGroupsAndSupportSeesItsOwn()
        {
            // This profile grants only customer rights, so every other group listed below must be
            // hidden.
            Db.Execute("INSERT INTO profiles (name, hascustomerrights) VALUES ('Clerk', true)");
            Db.Execute("INSERT INTO users (loginname, displayname, password, profileuid) SELECT 'clerk', 'Clerk', 'Clerk#2026', uid FROM profiles WHERE name = 'Clerk'");
            SignIn("clerk");
            using (var form = ShowMainWindow())
            {
                Assert.True(Field<NavBarGroup>(form, "customersNavBarGroup").Visible);
                // The group name is passed as the assertion message, so a failure says which group
                // was visible.
                foreach (var name in new[] { "adminNavBarGroup", "reportsNavBarGroup", "commissionNavBarGroup", "al3NavBarGroup", "xuoNavBarGroup", "editTemplateNavBarGroup" })
                    Assert.False(Field<NavBarGroup>(form, name).Visible, name);
                form.Close();
            }
            SignIn("support");
            using (var form = ShowMainWindow())
            {
                Assert.True(Field<NavBarGroup>(form, "xuoNavBarGroup").Visible);
                form.Close();
            }
        }

        [Fact]
        public void UnknownUserIsToldAndTheStartFails()
        {
            using (var watcher = new DialogWatcher())
            {
                // Main returns 1 for an unknown login name, and one of the dialogs names it.
                Assert.Equal(1, Program.Main(new[] { "nobody" }));
                Assert.Contains(watcher.Texts, t => t.Contains("nobody"));
            }
        }

        /// <summary>
        /// Case one: a strong password last changed 100 days ago is expired. Case two: a freshly
        /// set weak password fails the strength rules. Both must lead to the same change prompt.
        /// </summary>
        [Theory]
        [InlineData("Admin#2026", 100, "Your password has expired")]
        [InlineData("weak", 0, "new IMS password requirements")]
        public void OldOrWeakPasswordMustBeReplacedByAStrongOne(string password, int ageDays, string message)
        {
            Db.Execute("UPDATE users SET password = @p0, passwordupdated = now() - make_interval(days => @p1) WHERE loginname = 'admin'", password, ageDays);
            SignIn("admin");
            var watcher = new DialogWatcher();
            // accepted[0] records the attempt with mismatched boxes and must be refused with "do
            // not match"; accepted[1] records the matching retry and must succeed.
            var accepted = new bool[2];
            watcher.Answer = f =>
            {
                if (!(f is AdminLib.Password.PasswordPrompt prompt))
                    return DialogResult.OK;
                var boxes = DialogWatcher.AllControls(prompt).OfType<TextBox>().ToList();
                // The prompt is modal, so its boxes are filled through BeginInvoke, which runs
                // once the prompt's own loop is pumping. Answering None leaves the prompt open for
                // that.
                prompt.BeginInvoke(new Action(() =>
                {
                    boxes[0].Text = "Fresh#2027";
                    boxes[1].Text = "Other#2027";
                    accepted[0] = prompt.Accept();
                    boxes[1].Text = "Fresh#2027";
                    accepted[1] = prompt.Accept();
                }));
                return DialogResult.None;
            };
            using (watcher)
            using (var form = ShowMainWindow(watcher))
                form.Close();
            Assert.Equal(new[] { false, true }, accepted);
            Assert.Contains(watcher.Texts, t => t.Contains(message));
            Assert.Contains(watcher.Texts, t => t.Contains("do not match"));
            // The new password is stored for the admin.
            Assert.Equal("Fresh#2027", SignIn("admin").Password);
            using (var again = new DialogWatcher())
            using (var form = ShowMainWindow(again))
            {
                form.Close();
                // A second start with the new password shows no dialog at all, so the change
                // satisfied both the age and the strength checks.
                Assert.Empty(again.Texts);
            }
        }

        [Fact]
        public void ClosingTheMandatoryPasswordPromptEndsTheStart()
        {
            Db.Execute("UPDATE users SET password = 'weak' WHERE loginname = 'admin'");
            SignIn("admin");
            using (var watcher = new DialogWatcher { Answer = f => f is AdminLib.Password.PasswordPrompt ? DialogResult.Cancel : DialogResult.OK })
            using (var form = ShowMainWindow(watcher))
                Assert.True(form.IsDisposed);
            Assert.Equal("weak", SignIn("admin").Password);
        }

        [Theory]
        [InlineData(false, null, true)]
        [InlineData(true, null, false)]
        [InlineData(false, "IMS365", false)]
        public void Microsoft365UsersWithoutAnAccountAreWarned(bool outlookProfile, string integration, bool warned)
        {
            // The fixed email host uid marks the admin's mail host for this check. The warning is
            // expected only when no Outlook profile is used and the user has no IMS365 integration
            // account.
            Db.Execute("UPDATE users SET emailhostuid = 'C5F3F5FA-D740-401C-A084-4473224D7CD0', useoutlookprofile = @p0 WHERE loginname = 'admin'", outlookProfile);
            if (integration != null)
                Db.Execute("INSERT INTO integrationaccounts (useruid, integrationcode) VALUES (@p0, @p1)", AdminUID, integration);
            SignIn("admin");
            using (var watcher = new DialogWatcher())
            using (var form = ShowMainWindow(watcher))
            {
                form.Close();
                Assert.Equal(warned, watcher.Texts.Any(t => t.Contains("Microsoft Office 365")));
            }
        }

        [Fact]
        public void FileCenterIsComingSoon()
        {
            using (var form = ShowMainWindow())
            using (var watcher = new DialogWatcher())
            {
                var fileCenter = Field<NavBarGroup>(form, "fileCenterNavBarGroup");
                // The group is hidden by default, so it is made visible before it is activated.
                fileCenter.Visible = true;
                Field<NavBarControl>(form, "navBarControl1").ActiveGroup = fileCenter;
                Assert.Contains(watcher.Texts, t => t.Contains("Coming Soon!"));
                form.Close();
            }
        }

        [Fact]
        public void WindowPlaceAndPanesAreKeptForTheNextStart()
        {
            using (var form = ShowMainWindow())
            {
                // Only the size and the nav pane states are checked on the next start.
                form.DesktopLocation = new System.Drawing.Point(40, 30);
                form.Size = new System.Drawing.Size(900, 700);
                Field<NavBarControl>(form, "navBarControl2").OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
                form.Close();
            }
            using (var form = ShowMainWindow())
            {
                Assert.Equal(new System.Drawing.Size(900, 700), form.Size);
                Assert.Equal(NavPaneState.Collapsed, Field<NavBarControl>(form, "navBarControl2").OptionsNavPane.NavPaneState);
                // Only the collapsed bar keeps its collapsed state; the other stays expanded.
                Assert.Equal(NavPaneState.Expanded, Field<NavBarControl>(form, "navBarControl1").OptionsNavPane.NavPaneState);
                form.Close();
            }
        }

        [Fact]
        public void ClosingSignsOutAndCleansUp()
        {
            // ShowMainWindow is not in a using block here because the form must be closed and then
            // disposed before the checks.
            var form = ShowMainWindow();
            Assert.Single(IMSCore.Core.Shared.Globals.MessageSwitchboard.GetCurrentClients());
            Directory.CreateDirectory(IMSCore.Core.Shared.Globals.TempPath);
            File.WriteAllText(Path.Combine(IMSCore.Core.Shared.Globals.TempPath, "scratch.txt"), "x");
            form.Close();
            form.Dispose();
            Assert.Empty(IMSCore.Core.Shared.Globals.MessageSwitchboard.GetCurrentClients());
            // The temp folder is removed along with files left in it.
            Assert.False(Directory.Exists(IMSCore.Core.Shared.Globals.TempPath));
            Assert.NotEqual(System.ServiceModel.CommunicationState.Opened, Field<System.ServiceModel.ServiceHost>(form, "_appCommunicationHost").State);
        }

        [Fact]
        public void RefreshReplacesABrokenConnection()
        {
            var thin = Proxies.ProxyManager.ThinDataServiceProxy;
            // Ends every other session on the current database, so the proxy's open connection
            // breaks and the next call throws.
            Db.Execute("SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = current_database() AND pid <> pg_backend_pid()");
            Assert.ThrowsAny<Exception>(() => thin.GetGeneralSettings());
            Proxies.ProxyManager.RefreshAllConnections();
            // After the refresh, a fresh connection reads the stored general settings again; 90 is
            // the password frequency the settings hold.
            Assert.Equal(90, thin.GetGeneralSettings().PasswordFrequency);
        }
    }
}
