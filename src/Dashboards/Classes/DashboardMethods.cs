/*
 * The dashboard timer: refreshes every registered summary pane each RefreshInterval until
 * StopScheduler.
 */
using IMSCore.Entity.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dashboards.Classes
{
    public static class DashboardMethods
    {
        private static readonly List<SummaryPaneControl> _panes = new List<SummaryPaneControl>();
        private static Timer _timer;

        /// <summary>Milliseconds between refreshes of the running timer (at first five minutes).</summary>
        public static int RefreshInterval
        {
            get => _timer?.Interval ?? 300000;
            set => _timer.Interval = value;
        }

        /// <summary>Refreshes the pane on the timer until it is disposed; starts the timer.</summary>
        public static void Register(SummaryPaneControl pane)
        {
            _panes.Add(pane);
            pane.Disposed += (s, e) => _panes.Remove(pane);
            if (_timer == null)
            {
                _timer = new Timer { Interval = 300000 };
                _timer.Tick += (s, e) =>
                {
                    foreach (var registered in _panes.ToArray())
                        registered.FilterAndDisplay();
                };
                _timer.Start();
            }
        }

        public static void StopScheduler()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
