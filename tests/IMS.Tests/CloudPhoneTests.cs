// Signing in to a cloud phone from the Call Center group, an incoming call's note, signing out on close.
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// Each test sets cloud phone options on the signed-in user, opens the main window and
    /// activates Call Center in navBarControl2. It then checks the title suffix, the note form an
    /// incoming call opens, or that closing signs out. The phone service is reached at a local URL.
    /// Ring calls that URL directly to simulate a call, and its plain-text reply, or the
    /// WebException it throws, is what the tests read.
    /// </summary>
    public class CloudPhoneTests : DbTest
    {
        /// <summary>
        /// The administrator's title with no phone sign-in; a successful sign-in appends the
        /// bracketed suffix.
        /// </summary>
        const string Title = "IMS 4  - User: Administrator";
        const string Url = "http://127.0.0.1:5487/";

        /// <summary>Shows IMS for the administrator with these cloud phone settings and chooses Call Center.</summary>
        private static IMSForm OpenCallCenter(string vendor, string login, string password)
        {
            // Points the API client at the local service before the window opens, since sign-in
            // happens when Call Center is chosen.
            CloudPhoneSystems.Classes.CloudPhoneAPI.Url = Url;
            var user = SystemShared.SystemGlobals.User;
            user.UseCloudPhone = true;
            user.CloudPhoneVendor = vendor;
            user.CloudPhoneLogin = login;
            user.CloudPhonePassword = password;
            user.CloudPhoneExtension = "101";
            var form = ShowMainWindow();
            Field<NavBarControl>(form, "navBarControl2").ActiveGroup = Field<NavBarGroup>(form, "callCenterNavBarGroup");
            return form;
        }

        /// <summary>
        /// Asks the service to ring extension 101 from the given number, with the number
        /// URL-escaped. DownloadString returns the reply text and throws WebException on an error
        /// status or a refused connection.
        /// </summary>
        private static string Ring(string from) =>
            new WebClient().DownloadString(Url + "ring?extension=101&from=" + Uri.EscapeDataString(from));

        [Theory]
        [InlineData("NXTVA")]
        [InlineData("RNGCN")]
        [InlineData("LTSPD")]
        public void ChoosingCallCenterSignsInOnce(string vendor)
        {
            using (var form = OpenCallCenter(vendor, Guid.NewGuid().ToString(), "secret"))
            {
                Assert.Equal(Title + "   [Logged in to Cloud Phone System]", form.Text);
                // Moving to another group must keep the suffix, so leaving Call Center does not
                // undo the sign-in.
                Field<NavBarControl>(form, "navBarControl2").ActiveGroup = Field<NavBarGroup>(form, "tasksNavBarGroup");
                Assert.Equal(Title + "   [Logged in to Cloud Phone System]", form.Text);
                form.Close();
            }
        }

        [Fact]
        public void WrongPasswordOrEmptyLoginLeavesTheTitle()
        {
            string login = Guid.NewGuid().ToString();
            // Signs in once with the right password, so the following wrong-password attempt uses
            // a login that has already signed in.
            using (var form = OpenCallCenter("NXTVA", login, "secret"))
                form.Close();
            // Neither a wrong password nor an empty login may add the suffix.
            foreach (var (name, password) in new[] { (login, "wrong"), ("", "secret") })
                using (var form = OpenCallCenter("NXTVA", name, password))
                {
                    Assert.Equal(Title, form.Text);
                    form.Close();
                }
        }

        [Fact]
        public void RingingOpensTheCallersNoteAndSaveStoresIt()
        {
            // The stored phone is formatted differently from the ringing "+1 555 123 4567". The
            // note must still name Ann Caller, matching across that formatting and the leading +1.
            var customer = Db.Scalar("INSERT INTO customers (name, phone) VALUES ('Ann Caller', '(555) 123-4567') RETURNING uid");
            using (var form = OpenCallCenter("RNGCN", Guid.NewGuid().ToString(), "secret"))
            {
                Assert.Equal("Ringing.\n", Ring("+1 555 123 4567"));
                Form note = null;
                // The note does not appear during Ring itself. Up to 50 rounds of DoEvents let the
                // window process the call and open the note form.
                for (int i = 0; i < 50 && note == null; i++)
                {
                    Application.DoEvents();
                    note = Application.OpenForms.OfType<IMSCore.Notes.Forms.CloudPhoneNoteForm>().FirstOrDefault();
                }
                Assert.Equal("Ann Caller", note.Controls.Find("customerTextBox", true)[0].Text);
                note.Controls.Find("noteTextBox", true)[0].Text = "Asked about renewal";
                ((Button)note.Controls.Find("saveButton", true)[0]).PerformClick();
                // Save must close and dispose the note.
                Assert.True(note.IsDisposed);
                var saved = Db.ExecuteSQL("SELECT customeruid, phone, text FROM notes").Rows.Cast<System.Data.DataRow>().Single();
                // The saved note holds the caller's uid, the number exactly as it rang, and the
                // typed text.
                Assert.Equal(new object[] { customer, "+1 555 123 4567", "Asked about renewal" }, saved.ItemArray);
                form.Close();
            }
        }

        [Fact]
        public void ClosingSignsTheExtensionOut()
        {
            using (var form = OpenCallCenter("LTSPD", Guid.NewGuid().ToString(), "secret"))
            {
                Assert.EndsWith("[Logged in to Cloud Phone System]", form.Text);
                form.Close();
            }
            // Once the window has closed, the extension is signed out, so the service refuses the
            // ring and WebClient throws.
            Assert.Throws<WebException>(() => Ring("5551234567"));
        }
    }
}
