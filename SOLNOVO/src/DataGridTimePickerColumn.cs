/*
 * Edits a date or time column of a DataGrid by laying one hidden DateTimePicker over whichever
 * cell is being edited. Edit reads the cell value, sizes the picker inside the cell and subscribes
 * to its ValueChanged event. That handler sets isEditing and tells the grid editing began, and
 * Commit writes the picker's value back only when isEditing is set. Abort and Commit both
 * unsubscribe, so a later Edit starts clean. SetDataGridInColumn must attach the picker to a grid
 * before it can appear, and Paint draws the stored value as text in the pattern chosen by
 * FormatDate or FormatTime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SOLNOVO
{              
    public class DataGridTimePickerColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Chooses the text pattern in Paint: true gives the short time pattern, false (the
        /// starting value) the short date pattern.
        /// </summary>
        private bool _timeFormat;
        private object _defaultValue;

        /// <summary>
        /// One picker is shared by every row; it is moved over the edited cell rather than created
        /// per cell.
        /// </summary>
        private DateTimePicker myDateTimePicker = new DateTimePicker();
        /// <summary>
        /// Set only by TimePickerValueChanged, so a cell that was opened but not changed leaves
        /// Commit with nothing to write.
        /// </summary>
        private bool isEditing;

        public DataGridTimePickerColumn()
        {
            myDateTimePicker.Visible = false;
        }
        /// <summary>
        /// Date mode uses the short date format with a drop-down calendar; FormatTime switches to
        /// up-down buttons instead.
        /// </summary>
        public void FormatDate()
        {
            myDateTimePicker.Format = DateTimePickerFormat.Short;
            myDateTimePicker.ShowUpDown = false;
            _timeFormat = false;
        }
        public void FormatTime()
        {
            myDateTimePicker.Format = DateTimePickerFormat.Time;
            myDateTimePicker.ShowUpDown = true;
            _timeFormat = true;
        }
        /// <summary>
        /// Discards the edit: the picker's value is not written, and the handler is detached so
        /// moving the picker to another row cannot mark that row as edited.
        /// </summary>
        protected override void Abort(int rowNum)
        {
            isEditing = false;

            // Remove the event handler
            myDateTimePicker.ValueChanged -=
              new EventHandler(TimePickerValueChanged);

            // Force a repaint of the cell so
            // the last unedited data is displayed! 
            this.Invalidate();
        }
        /// <summary>
        /// Returns true when there was nothing to save or the save succeeded. Returns false when
        /// writing to the data source threw, and in that case Abort repaints the cell with the old
        /// value.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource,
                             int rowNum)
        {
            // Remove the DateTimePicker control from the grid.
            myDateTimePicker.Bounds = Rectangle.Empty;

            // Clear the ValueChanged event handler.
            myDateTimePicker.ValueChanged -=
                     new EventHandler(TimePickerValueChanged);

            // If no change was made to the data, no change is necessary.
            if (!isEditing)
            {
                return true;
            }

            isEditing = false;

            try
            {
                // Update the underlying data source with the new value.
                DateTime newTime = myDateTimePicker.Value;

                // Writes the picker's full DateTime, so the date part is stored even in time mode.
                SetColumnValueAtRow(dataSource, rowNum, newTime);
            }
            catch (Exception)
            {
                Abort(rowNum);
                return false;
            }
            // Call Invalidate() to repaint the grid cell.
            Invalidate();
            return true;
        }

        protected override void Edit(CurrencyManager source, int rowNum,
                                     Rectangle bounds, bool readOnly,
                                     string instantText, bool cellIsVisible)
        {
            // An empty (DBNull) cell opens with the current date and time. Other values are turned
            // to text and parsed back with the current culture, so the stored value must print in
            // a form DateTime.Parse accepts.
            DateTime currentTimeValue;

            if (this.GetColumnValueAtRow(source, rowNum).Equals(System.DBNull.Value))
            {
                currentTimeValue = DateTime.Now;
            }
            else
            {
                currentTimeValue = DateTime.Parse(this.GetColumnValueAtRow(source, rowNum).ToString());                
            }
                        
            if (cellIsVisible && !readOnly && !this.ReadOnly)
            {
                // Inset by 2 pixels on every side, so a 100x24 cell gives a picker at X+2, Y+2
                // sized 96x20, leaving the grid lines visible.
                myDateTimePicker.Bounds = new Rectangle(
                bounds.X + 2, bounds.Y + 2,
                bounds.Width - 4, bounds.Height - 4);

                // The value is set before the handler is attached so that loading the cell's own
                // value does not count as an edit.
                myDateTimePicker.Value = currentTimeValue;
                myDateTimePicker.Visible = true;
                // Add the event handler. 
                myDateTimePicker.ValueChanged +=
                    new EventHandler(TimePickerValueChanged);
            }
            else
            {
                // Read-only or hidden cells keep the picker invisible and never subscribe, so no
                // edit can start from them.
                myDateTimePicker.Value = currentTimeValue;
                myDateTimePicker.Visible = false;
            }
            if (myDateTimePicker.Visible)
            {
                // Repaints the cell area under the picker once it is shown.
                DataGridTableStyle.DataGrid.Invalidate(bounds);
            }

        }
        protected override Size GetPreferredSize(Graphics g, Object value)
        {
            // The 4 extra pixels match the 2-pixel inset used in Edit; with a PreferredHeight of
            // 20, rows are 24 high.
            return (new Size(100, myDateTimePicker.PreferredHeight + 4));
        }

        protected override int GetMinimumHeight()
        {
            return myDateTimePicker.PreferredHeight + 4;
        }

        protected override int GetPreferredHeight(Graphics g, Object value)
        {
            return myDateTimePicker.PreferredHeight + 4;
        }

        protected override void Paint(Graphics g, Rectangle bounds,
                                     CurrencyManager source, int rowNum)
        {
            // Both shorter overloads pass through to the brush overload with a red background and
            // blue text.
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g, Rectangle bounds,
                             CurrencyManager source, int rowNum, bool alignToRight)
        {
            Paint(g, bounds, source, rowNum,
                  Brushes.Red, Brushes.Blue, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds,
                                    CurrencyManager source, int rowNum,
                                    Brush backBrush, Brush foreBrush,
                                    bool alignToRight)
        {
            // DBNull draws as empty text; any other value goes through the same text-and-parse
            // step as Edit.
            string timeString = "";

            if (this.GetColumnValueAtRow(source, rowNum).Equals(System.DBNull.Value))
            {
                timeString = "";
            }
            else
            {
                DateTime dateTime = DateTime.Parse(this.GetColumnValueAtRow(source, rowNum).ToString());
                if (_timeFormat)
                {
                    timeString = dateTime.ToString("t");
                }
                else
                {
                    timeString = dateTime.ToString("d");
                }
            }

            Rectangle cellBounds = bounds;
            g.FillRectangle(backBrush, cellBounds);

            // Adjust the bounds down a bit to allow for the top line
            cellBounds.Offset(0, 2);
            // Shrinks the height by the same 2 pixels so the text keeps the cell's bottom edge:
            // Y=10, Height=20 becomes Y=12, Height=18.
            cellBounds.Height -= 2;

            // Draw the text within the bounds of the cell. 
            g.DrawString(timeString, DataGridTableStyle.DataGrid.Font,
                         foreBrush, cellBounds);
        }

        /// <summary>
        /// Runs when the column is attached to or detached from a grid. The picker must be in the
        /// grid's Controls to be drawn over its cells, and it is removed from any previous parent
        /// first so it never sits in two grids.
        /// </summary>
        protected override void SetDataGridInColumn(DataGrid value)
        {
            base.SetDataGridInColumn(value);
            if (myDateTimePicker.Parent != null)
            {
                // Remove the DateTimePicker from the old DataGrid.
                myDateTimePicker.Parent.Controls.Remove(myDateTimePicker);
            }

            if (value != null)
            {
                // Add the DateTimePicker to the DataGrid's controls collection.
                value.Controls.Add(myDateTimePicker);
            }
        }

        private void TimePickerValueChanged(object sender, EventArgs e)
        {
            // Notify the DataGrid that the contents of the cell have changed.
            isEditing = true;
            // Tells the grid the cell is being edited, so the grid later calls Commit to save it.
            base.ColumnStartedEditing((Control)myDateTimePicker);
        }

        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
    }
}
