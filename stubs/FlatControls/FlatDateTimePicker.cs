// Stand-in for FlatControls.FlatDateTimePicker: the date picker of the report settings
// (ReportSet). Value is a DateTime; CloseUp, on which ReportSet switches to the explicit period,
// is raised when the drop-down calendar closes.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FlatControls
{
    public class FlatDateTimePicker : DateTimePicker
    {
        private bool _droppedDown;

        public FlatDateTimePicker()
        {
            DropDown += new EventHandler(OnCalendarDropDown);
            // Mono's picker shows its drop-down calendar (the field month_calendar) and hides it
            // again without ever raising CloseUp, so the hiding is taken as the close. The
            // Windows picker has no such field and raises CloseUp itself.
            FieldInfo field = typeof(DateTimePicker).GetField("month_calendar", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null)
            {
                MonthCalendar calendar = field.GetValue(this) as MonthCalendar;
                if (calendar != null)
                {
                    calendar.VisibleChanged += new EventHandler(OnCalendarVisibleChanged);
                }
            }
        }

        private void OnCalendarDropDown(object sender, EventArgs e)
        {
            _droppedDown = true;
        }

        private void OnCalendarVisibleChanged(object sender, EventArgs e)
        {
            if (_droppedDown && !((Control)sender).Visible)
            {
                OnCloseUp(EventArgs.Empty);
            }
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            _droppedDown = false;
            base.OnCloseUp(eventargs);
        }
    }
}
