// Stand-in for DevExpress WinForms, written for this project: splash screen and wait form, shown on the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// Creates splash and wait forms on the calling thread, unlike DevExpress, which runs them on a
    /// separate thread. They repaint only through the Refresh calls here or when the caller pumps
    /// messages. The fade flags and ShowFormOnTopMode are not used.
    /// </summary>
    public enum ShowFormOnTopMode { Default, ObsoleteAboveParent, AboveParent, AboveAll }

    public class WaitForm : XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; }
        public virtual void SetCaption(string caption) { Text = caption; }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraForm
    {
        public SplashScreen() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
    }

    // A SplashScreen type is shown at once and closed when the parent is first shown;
    // a WaitForm type makes this manager the Default one, showing the form on ShowWaitForm().
    public class SplashScreenManager : Component
    {
        readonly Form parent;
        readonly Type formType;
        Form form;

        public static SplashScreenManager Default { get; private set; }

        public SplashScreenManager(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            this.formType = formType;
            if (typeof(WaitForm).IsAssignableFrom(formType)) Default = this;
            else if (typeof(SplashScreen).IsAssignableFrom(formType))
            {
                Open(Screen.PrimaryScreen.WorkingArea);
                Application.DoEvents();
                if (parent != null) parent.Shown += CloseSplash;
            }
        }

        void CloseSplash(object sender, EventArgs e) { parent.Shown -= CloseSplash; CloseWaitForm(); }

        void Open(Rectangle area)
        {
            form = (Form)Activator.CreateInstance(formType);
            form.StartPosition = FormStartPosition.Manual;
            form.TopMost = true;
            form.Location = new Point(area.X + (area.Width - form.Width) / 2, area.Y + (area.Height - form.Height) / 2);
            form.Show();
            form.Refresh();
        }

        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        public void ShowWaitForm()
        {
            if (!IsSplashFormVisible) Open(parent != null && parent.Visible ? parent.Bounds : Screen.PrimaryScreen.WorkingArea);
        }

        public void CloseWaitForm()
        {
            var f = form;
            form = null;
            if (f != null && !f.IsDisposed) { f.Close(); f.Dispose(); }
        }

        public void SetWaitFormCaption(string caption) { (form as WaitForm)?.SetCaption(caption); form?.Refresh(); }
        public void SetWaitFormDescription(string description) { (form as WaitForm)?.SetDescription(description); form?.Refresh(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { CloseWaitForm(); if (Default == this) Default = null; }
            base.Dispose(disposing);
        }
    }
}
