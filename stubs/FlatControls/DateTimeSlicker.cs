// Stand-in for FlatControls.DateTimeSlicker: a date/time picker whose Value is an object, the
// picked DateTime, or null while its check box (ShowCheckBox) is cleared. FormFiller reads null
// as "no date" and writes a date by setting Checked and Value; the designers assign Value from
// resources.GetObject(...) (null for a picker stored unchecked) or from a DateTime.
using System;
using System.Windows.Forms;

namespace FlatControls
{
    public class DateTimeSlicker : DateTimePicker
    {
        private bool _lastChecked;

        /// <summary>Raised when the check box changes, by the user or by code.</summary>
        public event EventHandler CheckedChanged;

        public DateTimeSlicker()
        {
            _lastChecked = base.Checked;
        }

        /// <summary>
        /// The picked DateTime, or null when ShowCheckBox is on and the box is cleared. Setting
        /// null clears the box; setting a DateTime shows that date and leaves the box as it is, so
        /// a designer "Checked = false" before "Value = ..." stays unchecked.
        /// </summary>
        public new object Value
        {
            get
            {
                if (ShowCheckBox && !base.Checked)
                {
                    return null;
                }
                return base.Value;
            }
            set
            {
                if (value == null)
                {
                    Checked = false;
                    return;
                }
                bool wasChecked = base.Checked;
                base.Value = (DateTime)value;
                // the base picker may tick its box when a date is set; the box is the caller's
                if (base.Checked != wasChecked)
                {
                    base.Checked = wasChecked;
                }
            }
        }

        public new bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
                RaiseCheckedChanged();
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            RaiseCheckedChanged();
        }

        // The base picker toggles its box on a click or the space key without a separate event,
        // so the state is compared after mouse and key input.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseCheckedChanged();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RaiseCheckedChanged();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            RaiseCheckedChanged();
        }

        private void RaiseCheckedChanged()
        {
            if (base.Checked == _lastChecked)
            {
                return;
            }
            _lastChecked = base.Checked;
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }
    }
}
