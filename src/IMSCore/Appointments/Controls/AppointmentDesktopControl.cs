/*
 * The Schedule pane: the signed-in user's appointments of one date. They are read again only
 * when stale: after an APPT message or when the filter hands over another date.
 */
using Entities.Messaging;
using IMSCore.Core.Shared;
using System;

namespace IMSCore.Appointments.Controls
{
    public class AppointmentDesktopControl : IMSCore.Core.Controls.GridPaneControl
    {
        private DateTime _date = DateTime.Today;
        private bool _stale = true;

        public AppointmentDesktopControl()
        {
            UpdateManager.AppointmentsChanged += AppointmentsChanged;
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                if (value.Date != _date)
                {
                    _date = value.Date;
                    MarkStale();
                }
            }
        }

        public void UpdateIfNeeded()
        {
            if (!_stale)
                return;
            _stale = false;
            ShowRows("Appointments for " + _date.ToString("ddd, MMM d, yyyy"),
                Proxies.ProxyManager.ThinDataServiceProxy.GetAppointments(_date, SystemShared.SystemGlobals.User.UID));
        }

        private void AppointmentsChanged(Message message) => MarkStale();

        /// <summary>A shown desktop reloads at once; a hidden one when its pane is next shown.</summary>
        private void MarkStale()
        {
            _stale = true;
            if (Visible)
                UpdateIfNeeded();
        }

        protected override void Dispose(bool disposing)
        {
            UpdateManager.AppointmentsChanged -= AppointmentsChanged;
            base.Dispose(disposing);
        }
    }
}
