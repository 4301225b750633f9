/*
 * The Schedule group's filter: a date (picked, or stepped a day at a time) that the scheduler
 * desktop shows.
 */
using System;
using System.Windows.Forms;

namespace IMSCore.Appointments.Controls
{
    public class AppointmentFilterControl : UserControl
    {
        private readonly DateTimePicker _datePicker = new DateTimePicker { Dock = DockStyle.Top, Format = DateTimePickerFormat.Custom, CustomFormat = "ddd, MMM d, yyyy" };

        public AppointmentFilterControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(DayButton("<", -1));
            buttons.Controls.Add(DayButton("Today", 0));
            buttons.Controls.Add(DayButton(">", 1));
            Controls.Add(buttons);
            // Added after the buttons, so it is docked first and sits above them: with Dock Top,
            // the last control added takes the topmost edge.
            Controls.Add(_datePicker);
            _datePicker.ValueChanged += (s, e) =>
            {
                // With no Scheduler set, a new date only shows in the picker; Scheduler.Date drops
                // the time of day and reloads only when the day differs.
                if (Scheduler != null)
                    Scheduler.Date = _datePicker.Value;
            };
        }

        public AppointmentDesktopControl Scheduler { get; set; }

        private Button DayButton(string text, int days)
        {
            var button = new Button { Text = text, Width = 60 };
            // Today (0) jumps to DateTime.Today, while the arrows step one day from the picker's
            // current value; setting Value raises ValueChanged, which hands the date on.
            button.Click += (s, e) => _datePicker.Value = days == 0 ? DateTime.Today : _datePicker.Value.AddDays(days);
            return button;
        }
    }
}
