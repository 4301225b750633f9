/*
 * A row of the appointments table.
 */
using System;

namespace Entities.Appointments
{
    public class AppointmentSummary
    {
        public Guid UID { get; set; }
        public Guid UserUID { get; set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// When ReportToRTFDisplayControl shows appointments, StartTime and EndTime are put into
        /// one Time cell in the short-time pattern, joined by " - ".
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
