/*
 * The Dashboard pane: the start screen of summary panes, each shown again whenever the pane
 * becomes visible, refreshed by the dashboard timer and by record messages from other clients.
 */
using DevExpress.XtraEditors;
using IMS.Controls;
using System;
using System.Windows.Forms;

namespace Dashboards.Controls.Shared
{
    public class MainDashboardControl : XtraUserControl
    {
        private readonly StartScreenControl _startScreen = new StartScreenControl { Dock = DockStyle.Fill };

        public MainDashboardControl()
        {
            Controls.Add(_startScreen);
            foreach (var pane in _startScreen.Panes)
                Classes.DashboardMethods.Register(pane);
            IMSCore.Core.Shared.UpdateManager.RecordChanged += RecordChanged;
        }

        private void RecordChanged(Entities.Messaging.Message message)
        {
            if (Visible)
                foreach (var pane in _startScreen.Panes)
                    pane.FilterAndDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            IMSCore.Core.Shared.UpdateManager.RecordChanged -= RecordChanged;
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                foreach (var pane in _startScreen.Panes)
                    pane.ShowModule(null);
        }

        /// <summary>Minimizes the windows that summary panes were opened in.</summary>
        public void MinimizeAllOpenDashboards()
        {
            foreach (var form in _startScreen.Windows)
                form.WindowState = FormWindowState.Minimized;
        }
    }
}
