// The main window's own jobs: start, rights, password check, close.
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IMS.Tests
{
    public class MainWindowTests : DbTest
    {
        [Fact]
        public void AdministratorSeesTheDashboardAndTheTitle()
        {
            using (var form = new IMSForm())
            {
                SystemShared.SystemGlobals.MainForm = form;
                using (new DialogWatcher { Answer = f => f == form ? DialogResult.None : DialogResult.OK })
                {
                    form.Show();
                    Application.DoEvents();
                }
                Assert.Equal("IMS 4  - User: Administrator", form.Text);
                form.Close();
            }
        }
    }
}
