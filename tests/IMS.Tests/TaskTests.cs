// Tasks, task verification, In Progress and Help & Support, through the main window.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IMS.Tests
{
    public class TaskTests : DbTest
    {
        /// <summary>
        /// Record window used by the In Progress tests; the comment inside its Dispose explains why
        /// it leaves OpenForms itself.
        /// </summary>
        class RecordForm : CustomControls.FMCForm
        {
            // Leaves the list when a failed test disposes it unclosed, so closing IMS does not ask.
            protected override void Dispose(bool disposing)
            {
                OpenForms.Remove(this);
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Inserts an open or completed task for AdminUID unless another user is given, due the
        /// given number of days from today, and returns its uid so a test can query that row later.
        /// </summary>
        static Guid AddTask(string subject, int dueInDays, bool completed = false, Guid? user = null)
        {
            var uid = Guid.NewGuid();
            Db.Execute("INSERT INTO tasks (uid, useruid, subject, duedate, completed) VALUES (@p0, @p1, @p2, @p3, @p4)",
                uid, user ?? AdminUID, subject, DateTime.Today.AddDays(dueInDays), completed);
            return uid;
        }

        /// <summary>
        /// Reads each item as the list shows it, through GetItemText, with surrounding spaces
        /// trimmed.
        /// </summary>
        static string[] Items(ListBox list) => list.Items.Cast<object>().Select(i => list.GetItemText(i).Trim()).ToArray();

        [Fact]
        public void TasksGroupListsTheUsersOpenTasksAfterShownAndOnUpdate()
        {
            AddTask("Call Smith", 0);
            AddTask("Done already", 0, completed: true);
            AddTask("Not mine", 0, user: new Guid("7e1c3b0a-5d2f-4c61-9a8e-0f3b2d4c5e6f"));
            using (var form = ShowMainWindow())
            {
                // The task list is the first ListBox inside the window's private
                // taskFilterControl1.
                var list = Find<ListBox>(Field<Control>(form, "taskFilterControl1"));
                // Only one task shows: the completed task and the task owned by another user are
                // left out, and an item reads as the due date in MM/dd, two spaces, then the
                // subject.
                Assert.Equal(new[] { DateTime.Today.ToString("MM/dd") + "  Call Smith" }, Items(list));
                // A task added while the window is open is not shown until UpdateFilteredTasks
                // runs on the next line.
                AddTask("Renew Jones", 3);
                IMSCore.Core.Shared.UpdateManager.UpdateFilteredTasks();
                Assert.Equal(2, list.Items.Count);
                form.Close();
            }
        }

        [Theory]
        [InlineData("All", "Late,Today,Later")]
        [InlineData("Due Today", "Today")]
        [InlineData("Overdue", "Late")]
        public void FilterChoosesTasksByDueDate(string filter, string expected)
        {
            // The tasks are due yesterday, today and in 40 days, and the expected strings list
            // them in that order.
            AddTask("Late", -1);
            AddTask("Today", 0);
            AddTask("Later", 40);
            var tasks = Proxies.ProxyManager.ThinDataServiceProxy.GetOpenTasks(AdminUID, filter);
            Assert.Equal(expected, string.Join(",", tasks.Select(t => t.Subject)));
        }

        [Fact]
        public void BannerVerifiesTheCheckedTasksOnly()
        {
            var first = AddTask("First", -2, completed: true);
            AddTask("Second", -1, completed: true);
            AddTask("Open", 1);
            using (var form = ShowMainWindow())
            {
                string[] offered = null;
                // Builds a dialog answer that records the offered items, checks the first item
                // when check is true, and presses the dialog's first button.
                Func<bool, Func<Form, DialogResult>> verify = check => dialog =>
                {
                    var list = Find<CheckedListBox>(dialog);
                    // Drops the first seven characters of each item so that only the subject is
                    // compared.
                    offered = Items(list).Select(s => s.Substring(7)).ToArray();
                    if (check)
                        list.SetItemChecked(0, true);
                    Find<Button>(dialog).PerformClick();
                    // None keeps DialogWatcher from setting a result and closing the dialog, since
                    // the button click already handled it.
                    return DialogResult.None;
                };
                using (new DialogWatcher { Answer = verify(true) })
                    Field<Button>(form, "flatButton1").PerformClick();
                Assert.Equal(new[] { "First", "Second" }, offered);
                // Checking the first item and pressing the button marked task First as verified.
                Assert.Equal(true, Db.Scalar("SELECT verified FROM tasks WHERE uid = @p0", first));

                // Control has no public way to raise Click, so the protected OnClick is invoked
                // through reflection.
                using (new DialogWatcher { Answer = verify(false) })
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Field<Control>(form, "hyperlinkLabelControl1"), new object[] { EventArgs.Empty });
                // First is no longer offered because it is verified, and nothing is checked this
                // time, so the count stays at one.
                Assert.Equal(new[] { "Second" }, offered);
                Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM tasks WHERE verified"));
                form.Close();
            }
        }

        [Fact]
        public void InProgressListsOpenRecordFormsUntilTheyClose()
        {
            using (var form = ShowMainWindow())
            using (var record = new RecordForm { Text = "Quote for Smith" })
            {
                var list = Find<ListBox>(Field<Control>(form, "formManagerControl1"));
                record.Show();
                // Lets the pending window messages run before the list is read.
                Application.DoEvents();
                Assert.Equal(new[] { "Quote for Smith" }, Items(list));
                record.Close();
                // The list is read right after Close, with no DoEvents in between.
                Assert.Empty(list.Items);
                form.Close();
            }
        }

        [Theory]
        [InlineData(DialogResult.Yes)]
        [InlineData(DialogResult.No)]
        public void ClosingWithARecordOpenAsksToFinishIt(DialogResult answer)
        {
            using (var form = ShowMainWindow())
            using (var record = new RecordForm { Text = "Note" })
            {
                record.Show();
                Application.DoEvents();
                using (var w = new DialogWatcher { Answer = f => answer })
                {
                    form.Close();
                    // Exactly one dialog appears, and its recorded text joins its title, its
                    // control texts and its string fields.
                    Assert.Contains("Items in progress!: Yes No You have items in progress. Do you want to finish these items?", Assert.Single(w.Texts));
                }
                var navBar = Field<DevExpress.XtraNavBar.NavBarControl>(form, "navBarControl2");
                // Yes keeps the main window open and No lets it close.
                Assert.Equal(answer == DialogResult.Yes, form.Visible);
                if (answer == DialogResult.Yes)
                    Assert.Same(Field<object>(form, "inProgressNavBarGroup"), navBar.ActiveGroup);
                record.Close();
                form.Close();
            }
        }

        [Fact]
        public void HelpAndSupportShowsTheContactAndVersion()
        {
            using (var form = ShowMainWindow())
            {
                // The first Label inside supportControl1 holds both the contact address and the
                // version.
                string text = Find<Label>(Field<Control>(form, "supportControl1")).Text;
                Assert.Contains("support@ims.example", text);
                Assert.Contains("4.0.0", text);
                form.Close();
            }
        }
    }
}
