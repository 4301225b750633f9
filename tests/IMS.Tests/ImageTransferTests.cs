// The add-in service: image transfer to each destination or cancelled, WakeUp, PhoneBridge,
// and a WakeUp call over net.tcp to the host that the user's XanPortOverride opens.
using IMSCore.FileCenter.Forms;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static IMSCore.FileCenter.Classes.Constants;

namespace IMS.Tests
{
    /// <summary>
    /// Exercises AppCommunicationService in process: TransferImageWithCallback, with a
    /// DialogWatcher choosing the print prompt's transfer option; WakeUp; PhoneBridge; and a WakeUp
    /// sent over a NetTcpBinding channel to the host an IMSForm opens on the user's XanPortOverride
    /// port. WakeUp calls are checked by counting "WakeUp attempted" lines in the AntiFreeze log
    /// before and after, so lines from earlier runs do not matter. Transfer results are found by
    /// looking for the image's bytes in the documents table, the batches table and the user's
    /// ImagePaths folder.
    /// </summary>
    public class ImageTransferTests : DbTest
    {
        static string AntiFreezeLog => Common.LogMethods.CreateLog("AntiFreeze");

        /// <summary>
        /// A missing log counts as zero lines.
        /// </summary>
        static int LogLines() => File.Exists(AntiFreezeLog) ? File.ReadAllLines(AntiFreezeLog).Count(l => l.EndsWith("WakeUp attempted")) : 0;

        [Theory]
        [InlineData("ImageTransfer")]
        [InlineData("Batch")]
        [InlineData("MyImages")]
        [InlineData("Cancel")]
        public void TransferredImageGoesWhereThePromptSaysAndIsDeleted(string answer)
        {
            // Two customers make the document form's combo choice matter. The uid Scalar returns
            // is the one the test selects and later checks.
            var customer = (Guid)Db.Scalar("INSERT INTO customers (name) VALUES ('Zed'), ('Baker') RETURNING uid");
            var user = SystemShared.SystemGlobals.User;
            SystemShared.SystemGlobals.MainForm = null;
            // A fresh folder per run keeps the MyImages check from seeing files of other runs.
            user.ImagePaths = Path.Combine(Path.GetTempPath(), "ims-images-" + Guid.NewGuid());
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            var bytes = new byte[] { 1, 2, 3, 4 };
            File.WriteAllBytes(file, bytes);
            bool cancelled = false;
            using (var w = new DialogWatcher())
            {
                // The prompt gets the chosen option unless the case is Cancel. The document form
                // is filled and saved, and DialogResult.None leaves its closing to the form
                // itself. Every other dialog, including the prompt in the Cancel case, is
                // cancelled.
                w.Answer = f =>
                {
                    if (f is ImagePrintPromptForm prompt && answer != "Cancel")
                    {
                        prompt.TransferOption = (ImageTransferOptions)Enum.Parse(typeof(ImageTransferOptions), answer);
                        return DialogResult.OK;
                    }
                    if (f is DocumentForm)
                    {
                        var combo = DialogWatcher.AllControls(f).OfType<ComboBox>().Single();
                        combo.SelectedValue = customer;
                        DialogWatcher.AllControls(f).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                        return DialogResult.None;
                    }
                    return DialogResult.Cancel;
                };
                new AppCommunicationService().TransferImageWithCallback(file, null, () => cancelled = true);
                // Waits at most 20 × 100 ms = 2 s for any document form to close, pumping messages
                // so its Save can finish.
                for (int i = 0; i < 20 && Application.OpenForms.OfType<DocumentForm>().Any(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            // The source file is removed in every case, Cancel included.
            Assert.False(File.Exists(file));
            string myImage = Path.Combine(user.ImagePaths, Path.GetFileName(file));
            // Lists each destination holding exactly the written bytes. Exactly the chosen one
            // must match, or none when cancelled.
            var stored = new[]
            {
                Db.Scalar("SELECT data FROM documents WHERE customeruid = @p0", customer) is byte[] d && d.SequenceEqual(bytes) ? "ImageTransfer" : null,
                Db.Scalar("SELECT data FROM batches WHERE useruid = @p0", user.UID) is byte[] b && b.SequenceEqual(bytes) ? "Batch" : null,
                File.Exists(myImage) && File.ReadAllBytes(myImage).SequenceEqual(bytes) ? "MyImages" : null
            }.Where(s => s != null);
            Assert.Equal(answer == "Cancel" ? new string[0] : new[] { answer }, stored);
            // A cancelled transfer must have invoked the callback.
            Assert.True(answer != "Cancel" || cancelled);
        }

        [Fact]
        public void ImageNamedLikeOneInMyImagesIsKeptBesideIt()
        {
            var user = SystemShared.SystemGlobals.User;
            SystemShared.SystemGlobals.MainForm = null;
            user.ImagePaths = Path.Combine(Path.GetTempPath(), "ims-images-" + Guid.NewGuid());
            Directory.CreateDirectory(user.ImagePaths);
            // A fixed name is used here so that it collides with the file already in MyImages.
            string file = Path.Combine(Path.GetTempPath(), "scan.png");
            File.WriteAllBytes(file, new byte[] { 1 });
            File.WriteAllBytes(Path.Combine(user.ImagePaths, "scan.png"), new byte[] { 2 });
            using (var w = new DialogWatcher())
            {
                w.Answer = f =>
                {
                    if (f is ImagePrintPromptForm prompt)
                        prompt.TransferOption = ImageTransferOptions.MyImages;
                    return DialogResult.OK;
                };
                new AppCommunicationService().TransferImageWithCallback(file);
            }
            Assert.False(File.Exists(file));
            // The existing scan.png keeps its byte 2, and the transferred image is stored beside
            // it as "scan (2).png" with byte 1.
            Assert.Equal(new byte[] { 2, 1 }, new[] { "scan.png", "scan (2).png" }.Select(n => File.ReadAllBytes(Path.Combine(user.ImagePaths, n))[0]));
        }

        [Fact]
        public void DocumentIsNotSavedWithoutACustomer()
        {
            using (new DialogWatcher())
            using (var form = new DocumentForm(Path.GetTempFileName()))
            {
                form.Show();
                // Save is clicked with no customer chosen. The watcher absorbs any message, and
                // nothing is saved.
                DialogWatcher.AllControls(form).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                Assert.Null(form.SavedValue);
                Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM documents"));
            }
        }

        [Fact]
        public void WakeUpLogsTheAttempt()
        {
            using (var form = new Form())
            {
                // Any main form will do; the call only has to log one attempt.
                SystemShared.SystemGlobals.MainForm = form;
                int before = LogLines();
                new AppCommunicationService().WakeUp();
                Assert.Equal(before + 1, LogLines());
            }
        }

        [Fact]
        public void PhoneBridgeShowsWhatTheClientSent()
        {
            string shown = null;
            using (var w = new DialogWatcher())
            {
                w.Answer = f =>
                {
                    // Mono's message box paints its text, kept in this field, rather than showing it in a control.
                    shown = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string;
                    return DialogResult.OK;
                };
                new AppCommunicationService().PhoneBridge("555-0142", "Inbound", "Ringing");
            }
            // The message box text is three lines, each "Name:value", joined with
            // Environment.NewLine.
            Assert.Equal("Phone:555-0142" + Environment.NewLine + "Direction:Inbound" + Environment.NewLine + "Status:Ringing", shown);
        }

        [Fact]
        public void AddinReachesTheTcpHostOfTheUsersPort()
        {
            // Binding to port 0 lets the system pick a free port. Stopping the listener releases
            // it for the form's host.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            SystemShared.SystemGlobals.User.XanPortOverride = port;
            using (var form = new IMSForm())
            {
                SystemShared.SystemGlobals.MainForm = form;
                int before = LogLines();
                var address = string.Format("net.tcp://{0}:{1}/{2}/AppCommunicationService", SystemShared.SystemMethods.GetLocalIP(), port, Environment.UserName);
                // The call runs on a worker while this thread keeps pumping messages, so the
                // form's thread can still process messages until the call completes.
                var call = Task.Run(() => new ChannelFactory<IAppCommunicationService>(new NetTcpBinding(), address).CreateChannel().WakeUp());
                while (!call.IsCompleted)
                    Application.DoEvents();
                Assert.Null(call.Exception);
                Assert.Equal(before + 1, LogLines());
                // Besides answering on the port, the form has written it to the exe configuration
                // under XanOverrideElementName.
                Assert.Equal(port.ToString(), System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None)
                    .AppSettings.Settings[SystemShared.SystemGlobals.XanOverrideElementName].Value);
                form.Close();
            }
        }
    }
}
