// Shared by the tests: a fresh database for each test, signed in as the administrator, and a
// watcher that answers the dialogs and message boxes that the code under test shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IMS.Tests
{
    public abstract class DbTest
    {
        public static readonly Guid AdminUID = new Guid("5a0d8e33-1c3b-4f7e-8d2a-6b9e0c1d0001");
        const string Server = "Host=127.0.0.1;Port=5433;Username=postgres;Enlist=false;";
        static readonly string Name = Environment.GetEnvironmentVariable("IMS_TEST_DB") ?? "ims_test";

        protected DbTest()
        {
            foreach (var form in CustomControls.FMCForm.OpenForms.ToList())
                form.Close();
            CustomControls.FMCForm.OpenForms.Clear();
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            NpgsqlConnection.ClearAllPools();
            using (var connection = new NpgsqlConnection(Server + "Database=postgres"))
            {
                connection.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS " + Name + " WITH (FORCE); CREATE DATABASE " + Name, connection).ExecuteNonQuery();
            }
            Proxies.DataService.ConnectionString = Server + "Database=" + Name;
            Proxies.ProxyManager.RefreshAllConnections();
            Db.Execute(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DbTest).Assembly.Location), "IMS.sql")));
            SignIn("admin");
        }

        protected static Proxies.ThickDataService Db => Proxies.ProxyManager.ThickDataServiceProxy;

        protected static Entities.User SignIn(string loginName)
        {
            SystemShared.SystemGlobals.User = Proxies.ProxyManager.ThinDataServiceProxy.GetUser(loginName);
            SystemShared.SystemGlobals.ApplicationUID = Guid.NewGuid();
            return SystemShared.SystemGlobals.User;
        }

        /// <summary>A private instance field of owner, or else its private property.</summary>
        protected static T Field<T>(object owner, string name)
        {
            const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var field = owner.GetType().GetField(name, Hidden);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, Hidden).GetValue(owner));
        }

        /// <summary>The first control of type T under parent, named (or showing) name if given.</summary>
        protected static T Find<T>(Control parent, string name = null) where T : Control =>
            DialogWatcher.AllControls(parent).OfType<T>().First(c => name == null || c.Name == name || c.Text == name);

        /// <summary>Shows a new main window as IMS does, answering what it asks by watcher or else OK.</summary>
        protected static IMSForm ShowMainWindow(DialogWatcher watcher = null)
        {
            var form = new IMSForm();
            SystemShared.SystemGlobals.MainForm = form;
            using (watcher == null ? new DialogWatcher() : null)
            {
                form.Show();
                Application.DoEvents();
            }
            return form;
        }
    }

    /// <summary>While alive, closes each form that opens (a message box, a dialog) after
    /// handing it to Answer, and keeps the text that it showed.</summary>
    public sealed class DialogWatcher : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> _known;
        public readonly List<string> Texts = new List<string>();
        public Func<Form, DialogResult> Answer = f => DialogResult.OK;

        public DialogWatcher()
        {
            _known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !_known.Contains(f) && !(f is IMSForm)).ToList())
                {
                    _known.Add(form);
                    Texts.Add(form.Text + ": " + string.Join(" ", AllControls(form).Select(c => c.Text)
                        .Concat(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form)))));
                    var result = Answer(form);
                    if (result != DialogResult.None)
                    {
                        form.DialogResult = result;
                        form.Close();
                    }
                }
            };
            _timer.Start();
        }

        public static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        public void Dispose() => _timer.Dispose();
    }
}
