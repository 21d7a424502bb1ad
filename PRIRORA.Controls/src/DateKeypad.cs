/*
 * A date picker keypad that draws day, month or year cells straight onto the control from three
 * grids of DateLabel, rather than using one child control per cell. UpdateDisplay fills the grid
 * for the current mode from currentDateTime, minDate and maxDate, and OnPaint draws that grid plus
 * a header through an offscreen bitmap. A mouse click is mapped back to a cell with the same size
 * arithmetic the panel resize handlers use to place cells, so the two must change together.
 * Previous and Next step the date by a month, a year or ten years, clamp it to the range and
 * redraw; Mode zooms out Month → Year → Decade, and clicking a cell zooms back in. Enter and
 * Cancel both raise Validate; Cancel first restores the date last set through CurrentDateTime.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// custom keypad to change DateTime ; inherit of keypad
    /// </summary>
    public class DateKeypad : Keypad
    {
        #region default
        /// <summary>
        /// label before the children displays
        /// </summary>
        private class DateLabel
        {
            /// <summary>
            /// Date the cell stands for; a click on the cell copies it into currentDateTime, so it
            /// must already be a valid pick for the current mode.
            /// </summary>
            private System.DateTime date;
            private string text;
            /// <summary>
            /// Rectangle in keypad client coordinates, set by the panel resize handlers; hit
            /// testing in DateKeypad_MouseDown does not read it and recomputes cells from the panel
            /// size instead.
            /// </summary>
            private System.Drawing.RectangleF area;
            private System.Drawing.Color textColor;
            private System.Drawing.Font font;
            /// <summary>
            /// Starts false, so a cell is neither painted nor clickable until UpdateDisplay has
            /// filled it for its mode; cells outside minDate..maxDate are kept false.
            /// </summary>
            private bool visible;

            /// <summary>
            /// constructor of the label
            /// </summary>
            public DateLabel()
            {
            }

            /// <summary>
            /// get or set visible
            /// </summary>
            public bool Visible
            {
                get { return this.visible; }
                set { this.visible = value; }
            }

            /// <summary>
            /// get or set the font
            /// </summary>
            public System.Drawing.Font Font
            {
                get { return this.font; }
                set { this.font = value; }
            }

            /// <summary>
            /// get or set the text color
            /// </summary>
            public System.Drawing.Color TextColor
            {
                get { return this.textColor; }
                set { this.textColor = value; }
            }

            /// <summary>
            /// get or set the area
            /// </summary>
            public System.Drawing.RectangleF Area
            {
                get { return this.area; }
                set { this.area = value; }
            }

            /// <summary>
            /// get or set the text of the label
            /// </summary>
            public string Text
            {
                get { return this.text; }
                set { this.text = value; }
            }

            /// <summary>
            /// get or set the actual datetime
            /// </summary>
            public System.DateTime Date
            {
                get { return this.date; }
                set { this.date = value; }
            }

            /// <summary>
            /// Paint the label
            /// <param name="graphics">the graphics to use for paint the label</param>
            /// </summary>
            public void Paint(Graphics graphics)
            {
                // Hidden cells are skipped here, and MouseDown also rejects them, so out-of-range
                // dates can't be seen or picked.
                if (!this.visible)
                {
                    return;
                }
                DrawingExtended.DrawCenteredText(graphics, this.text, this.area, textColor, this.Font, false);
            }
        }

        /// <summary>
        /// type of display
        /// </summary>
        private enum DisplayMode
        {
            /// <summary>
            /// mode for select a month
            /// </summary>
            Month,

            /// <summary>
            /// mode for select a year
            /// </summary>
            Year,

            /// <summary>
            /// mode for select a decade
            /// </summary>
            Decade,
        }

        /// <summary>
        /// for the days to display
        /// </summary>
        private DateLabel[,] lbMonth = new DateLabel[7, 6];

        /// <summary>
        /// for the months to display
        /// </summary>
        private DateLabel[,] lbYear = new DateLabel[4, 3];

        /// <summary>
        /// for the years to display
        /// </summary>
        private DateLabel[,] lbDecade = new DateLabel[4, 3];

        /// <summary>
        /// the actual mode of the display
        /// </summary>
        private DisplayMode currentDisplayMode;

        /// <summary>
        /// the actual datetime
        /// </summary>
        private System.DateTime currentDateTime = System.DateTime.Now;

        /// <summary>
        /// last datetime
        /// </summary>
        private System.DateTime previousDateTime = System.DateTime.Now;

        /// <summary>
        /// the minimum datetime to display
        /// </summary>
        private System.DateTime minDate = new System.DateTime(1, 1, 1, 0, 0, 0);

        /// <summary>
        /// the maximum datetime to display
        /// </summary>
        private System.DateTime maxDate = new System.DateTime(9999, 12, 31, 23, 59, 59);

        /// <summary>
        /// the type of text for the current datetime
        /// </summary>
        private string formatCurrentDate;

        /// <summary>
        /// the area to display the actual datetime
        /// </summary>
        private System.Drawing.RectangleF areaCurrentDate;

        /// <summary>
        /// the text color
        /// </summary>
        private System.Drawing.Color textColor = System.Drawing.Color.Black;

        /// <summary>
        /// offscreen bitmap used to paint
        /// </summary>
        private System.Drawing.Bitmap bmpOffscreen = null;

        /// <summary>
        /// Graphics used to paint
        /// </summary>
        private Graphics currentGraphics;

        /// <summary>
        /// if true, can select a date in the month mode
        /// </summary>
        private bool canSelectDate = true;

        /// <summary>
        /// event to connect to validate the datetime
        /// </summary>
        public event System.EventHandler Validate;

        /// <summary>
        /// constructor of the class
        /// </summary>
        public DateKeypad()
        {
            // Must run first: the loops below read this.Font, which is taken from btEnter and
            // exists only after the designer code has built the buttons.
            this.InitializeComponent();

            // Grids are indexed [column, row]; the month grid is 7 weekday columns by 6 rows,
            // which gives 42 consecutive days.
            for (int y = 0; y < 6; y++)
            {
                for (int x = 0; x < 7; x++)
                {
                    // Month cells get no font here because UpdateDisplay gives every day cell a
                    // bold or regular font on each refresh.
                    this.lbMonth[x, y] = new DateKeypad.DateLabel();
                }
            }

            // One 4 x 3 loop serves both the month-name grid and the year grid, since both have 12
            // cells.
            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 4; x++)
                {
                    this.lbYear[x, y] = new DateKeypad.DateLabel();
                    // Bold copy of the control font; the Font setter rebuilds these when the font
                    // changes.
                    this.lbYear[x, y].Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, System.Drawing.FontStyle.Bold);

                    this.lbDecade[x, y] = new DateKeypad.DateLabel();
                    this.lbDecade[x, y].Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, System.Drawing.FontStyle.Bold);
                }
            }

            // The order must match UpdateDisplay, which maps cell [x, y] to month x + 1 + y * 4:
            // [0,0] is month 1, [3,2] is month 12.
            this.lbYear[0, 0].Text = "Jan";
            this.lbYear[1, 0].Text = "Feb";
            this.lbYear[2, 0].Text = "Mar";
            this.lbYear[3, 0].Text = "Apr";

            this.lbYear[0, 1].Text = "May";
            this.lbYear[1, 1].Text = "Jun";
            this.lbYear[2, 1].Text = "Jul";
            this.lbYear[3, 1].Text = "Aug";

            this.lbYear[0, 2].Text = "Sep";
            this.lbYear[1, 2].Text = "Oct";
            this.lbYear[2, 2].Text = "Nov";
            this.lbYear[3, 2].Text = "Dec";

            // currentDisplayMode still holds its default, Month, so this fills the day grid before
            // the first paint.
            this.UpdateDisplay();

            // Cells are not controls, so clicks reach the keypad itself and are resolved to a cell
            // in DateKeypad_MouseDown.
            this.MouseDown += new MouseEventHandler(DateKeypad_MouseDown);

            // The panels only serve as anchored layout rectangles for the grids; hiding them lets
            // the cells painted on the keypad show through.
            this.pnDecade.Visible = this.pnMonth.Visible = this.pnYear.Visible = false;

            // These calls run the layout once, because the panels and the keypad itself have not
            // been resized yet when the handlers are attached.
            this.PnYear_Resize(this, new System.EventArgs());
            this.PnMonth_Resize(this, new System.EventArgs());
            this.PnDecade_Resize(this, new System.EventArgs());
            // Also computes areaCurrentDate, which OnPaint needs for the header text.
            this.DateTimePickerTS_Resize(this, new System.EventArgs());
        }

        /// <summary>
        /// get or set tif it's can select a date in the month mode
        /// </summary>
        public bool CanSelectDate
        {
            get { return this.canSelectDate; }
            set
            {
                // Returning on an unchanged value leaves the current mode as it is, so setting the
                // same value again doesn't pull the view out of Year or Decade.
                if (this.canSelectDate == value)
                {
                    return;
                }
                this.canSelectDate = value;
                // True shows the day grid and false the month grid; either way any Decade view is
                // left.
                if (value)
                {
                    this.currentDisplayMode = DisplayMode.Month;
                }
                else
                {
                    this.currentDisplayMode = DisplayMode.Year;
                }
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// get or set the format
        /// </summary>
        public string FormatCurrentDate
        {
            get { return this.formatCurrentDate; }
            set
            {
                this.formatCurrentDate = value;
                // Only the exact string "MMM yyyy" turns day picking off, so the keypad opens on
                // months and a month click stays on the month grid; any other value, null
                // included, turns it on.
                this.CanSelectDate = (value != "MMM yyyy");
            }
        }

        /// <summary>
        /// get or set the maximum datetime
        /// </summary>
        public System.DateTime MaxDate
        {
            get { return this.maxDate; }
            set
            {
                // Moves the limit to the end of its day, e.g. 5 Mar 2024 10:00 becomes 5 Mar 2024
                // 23:59:59, so any time on that day still passes the <= checks.
                this.maxDate = new System.DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
                this.UpdateDisplay();

                // Only currentDateTime is clamped; previousDateTime keeps whatever CurrentDateTime
                // last set.
                if (this.currentDateTime > this.maxDate)
                {
                    this.currentDateTime = this.maxDate;
                }
            }
        }

        /// <summary>
        /// get or set the minimun datetime
        /// </summary>
        public System.DateTime MinDate
        {
            get { return this.minDate; }
            set
            {
                // Moves the limit to the start of its day, so a midnight cell date on that day is
                // not below it.
                this.minDate = new System.DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
                // Clamps before redrawing, so the grid is built around an in-range date.
                if (this.currentDateTime < this.minDate)
                {
                    this.currentDateTime = this.minDate;
                }
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// get or set the datetime
        /// </summary>
        public System.DateTime CurrentDateTime
        {
            get { return this.currentDateTime; }
            set
            {
                // This is the only place previousDateTime changes, so it is the value Cancel goes
                // back to; the value is not clamped to minDate or maxDate here.
                this.previousDateTime = value;
                this.currentDateTime = value;
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// get the font
        /// </summary>
        public override Font Font
        {
            get
            {
                // Reads btEnter's font instead of the base property, so the getter works only
                // after InitializeComponent has created the buttons.
                return this.btEnter.Font;
            }
            set
            {
                this.btCancel.Font = value;
                this.btEnter.Font = value;
                this.btMode.Font = value;
                this.btNext.Font = value;
                this.btPrevious.Font = value;

                for (int y = 0; y < 3; y++)
                {
                    for (int x = 0; x < 4; x++)
                    {
                        // InitializeComponent sets this.Font before the constructor creates the
                        // labels; the cells are still null then, so the loop stops and the
                        // constructor gives them fonts itself.
                        if (this.lbYear[x, y] == null)
                        {
                            return;
                        }
                        // this.Font now returns btEnter.Font, which was just set to value, so the
                        // cells follow the new font in bold.
                        this.lbYear[x, y].Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, System.Drawing.FontStyle.Bold);
                        this.lbDecade[x, y].Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, System.Drawing.FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the text color from the theme style for CustomLabel at this control's HierarchyUI
        /// level; the header uses it on the next paint, but cells only pick it up on the next
        /// UpdateDisplay.
        /// </summary>
        public override void ChangeColor()
        {
            base.ChangeColor();

            StyleLabel sl = new StyleLabel(
                (StyleLabel)ThemeCollection.Instance.GetStyle(typeof(CustomLabel), this.HierarchyUI));

            this.textColor = sl.ForeColor.ToColor();
        }

        /// <summary>
        /// Save
        /// </summary>
        public override void Saved()
        {
            // Same as pressing Enter: raises Validate with the current date left as it is.
            this.BtEnter_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Cancel 
        /// </summary>
        public void Canceled()
        {
            // Same as pressing Cancel: restores previousDateTime, then raises Validate.
            this.BtCancel_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// invoke the event Validate
        /// </summary>
        /// <param name="e">arguments of the event</param>
        protected virtual void OnValidate(EventArgs e)
        {
            // Nothing happens when no handler is attached.
            if (this.Validate != null)
            {
                this.Validate(this, e);
            }
        }

        /// <summary>
        /// Paint the background
        /// </summary>
        /// <param name="e">arguments of the event</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="e">arguments of the event</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The bitmap is kept between paints and rebuilt only when the client size changes; the
            // whole control is drawn into it and copied in one call, and OnPaintBackground is left
            // empty so the screen isn't cleared first.
            if (this.bmpOffscreen == null)
            {
                this.bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            }
            else if (this.bmpOffscreen.Height != this.ClientSize.Height || this.bmpOffscreen.Width != this.ClientSize.Width)
            {
                this.bmpOffscreen.Dispose();
                this.bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            }

            // A fresh Graphics on the bitmap for this paint only, disposed once the copy is done.
            this.currentGraphics = System.Drawing.Graphics.FromImage(bmpOffscreen);

            this.currentGraphics.Clear(this.BackColor);

            // The header shows currentDateTime in formatCurrentDate inside the band above btMode;
            // a null format falls back to DateTime's general format.
            DrawingExtended.DrawCenteredText(this.currentGraphics, this.currentDateTime.ToString(this.formatCurrentDate), this.areaCurrentDate, this.textColor, this.Font, false);

            // Only the grid of the current mode is drawn; hidden cells skip themselves.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:
                    for (int y = 0; y < 6; y++)
                    {
                        for (int x = 0; x < 7; x++)
                        {
                            this.lbMonth[x, y].Paint(this.currentGraphics);
                        }
                    }
                    break;
                case DisplayMode.Year:
                    for (int y = 0; y < 3; y++)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            this.lbYear[x, y].Paint(this.currentGraphics);
                        }
                    }
                    break;
                // Covers Decade.
                default:
                    for (int y = 0; y < 3; y++)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            this.lbDecade[x, y].Paint(this.currentGraphics);
                        }
                    }
                    break;
            }

            // The finished frame goes to the screen in one draw at the client origin.
            e.Graphics.DrawImage(this.bmpOffscreen, 0, 0);

            this.currentGraphics.Dispose();

            // Lets the base class raise Paint after the keypad has drawn itself.
            base.OnPaint(e);
        }

        /// <summary>
        /// Update the display with current mode
        /// </summary>
        private void UpdateDisplay()
        {
            int y;
            // Each branch rebuilds every cell of one grid from currentDateTime, minDate and
            // maxDate, sets the btMode caption and enables Previous and Next; Refresh at the end
            // repaints at once.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:

                    // The layout panels are hidden again on every update so they never cover the
                    // painted cells.
                    this.pnMonth.Visible = false;
                    this.pnYear.Visible = false;
                    this.pnDecade.Visible = false;

                    this.btMode.Text = this.currentDateTime.ToString("MMM yyyy");

                    int numberOfDaysInMonth = System.DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month);

                    DateTime firstDate = new DateTime(currentDateTime.Year, currentDateTime.Month, 1);

                    // Sunday is 0 through Saturday 6 in System.DayOfWeek.
                    int dayOfWeek = (int)firstDate.DayOfWeek;
                    // Counts the days to step back so that column 0 is a Monday and at least one
                    // day of the previous month leads: Tuesday (2) starts 1 day back, Sunday (0) 6
                    // back, Monday (1) a full 7 back.
                    int daysFirstWeek = (dayOfWeek == 1 ? 8 : dayOfWeek == 0 ? 7 : dayOfWeek);

                    // E.g. 1 Mar 2024 is a Friday (5), so the grid starts 4 days back on Monday 26
                    // Feb 2024.
                    DateTime dateStartDisplay = firstDate.AddDays(-1 * daysFirstWeek + 1);

                    // The arrows stop at the months that hold minDate and maxDate, comparing year
                    // and month only.
                    this.btPrevious.Enabled = !(this.currentDateTime.Year == this.minDate.Year && this.currentDateTime.Month == this.minDate.Month);
                    this.btNext.Enabled = !(this.currentDateTime.Year == this.maxDate.Year && this.currentDateTime.Month == this.maxDate.Month);

                    for (y = 0; y < 6; y++)
                    {
                        for (int x2 = 0; x2 < 7; x2++)
                        {
                            // Cell [x, y] is start + x + 7y; with at most 7 leading days and 31
                            // days in a month, the month ends by cell 37 of 42.
                            System.DateTime date = dateStartDisplay.AddDays((double)(x2 + y * 7));

                            // Only the cell for the current day is red.
                            if (date.Year == this.currentDateTime.Year && date.Month == this.currentDateTime.Month && date.Date == this.currentDateTime.Date)
                            {
                                this.lbMonth[x2, y].TextColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                this.lbMonth[x2, y].TextColor = this.textColor;
                            }

                            // Days from the neighbouring months are regular and the shown month's
                            // days are bold.
                            if (date.Month != this.currentDateTime.Month)
                            {
                                lbMonth[x2, y].Font = new Font(this.Font.Name, this.Font.Size, FontStyle.Regular);
                            }
                            else
                            {
                                lbMonth[x2, y].Font = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold);
                            }

                            // Cell dates are at midnight, minDate is at 00:00 and maxDate at
                            // 23:59:59, so both limit days stay visible.
                            if (this.minDate <= date && date <= this.maxDate)
                            {
                                lbMonth[x2, y].Visible = true;
                            }
                            else
                            {
                                lbMonth[x2, y].Visible = false;
                            }

                            lbMonth[x2, y].Text = date.Day.ToString();
                            lbMonth[x2, y].Date = date;
                        }
                    }
                    break;
                case DisplayMode.Year:

                    this.pnMonth.Visible = false;
                    this.pnYear.Visible = false;
                    this.pnDecade.Visible = false;

                    // In this mode the caption is just the year, since the grid lists its months.
                    this.btMode.Text = this.currentDateTime.ToString("yyyy");

                    // Arrows are disabled on the years of minDate and maxDate.
                    this.btPrevious.Enabled = (this.currentDateTime.Year != this.minDate.Year);
                    this.btNext.Enabled = (this.currentDateTime.Year != this.maxDate.Year);

                    for (y = 0; y < 3; y++)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            // Month x + 1 + y * 4, with the day clamped to that month's length:
                            // from 31 Jan 2023 the Feb cell holds 28 Feb 2023 and the Apr cell 30
                            // Apr 2023.
                            DateTime date = new DateTime(this.currentDateTime.Year, x + 1 + y * 4, Math.Min(DateTime.DaysInMonth(this.currentDateTime.Year, x + 1 + y * 4), this.currentDateTime.Day));

                            if (date.Month == this.currentDateTime.Month)
                            {
                                this.lbYear[x, y].TextColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                this.lbYear[x, y].TextColor = this.textColor;
                            }
                            this.lbYear[x, y].Date = date;

                            // A month is shown if it overlaps the range at all, days ignored: with
                            // minDate 15 Mar 2024 the March cell shows though its date may be 1
                            // Mar, and the click handler then clamps it to 15 Mar.
                            if ((this.minDate.Year < date.Year || (this.minDate.Year == date.Year && this.minDate.Month <= date.Month)) && (this.maxDate.Year > date.Year || (this.maxDate.Year == date.Year && this.maxDate.Month >= date.Month)))
                            {
                                this.lbYear[x, y].Visible = true;
                            }
                            else
                            {
                                this.lbYear[x, y].Visible = false;
                            }
                        }
                    }
                    break;
                default:
                    this.pnMonth.Visible = false;
                    this.pnYear.Visible = false;
                    this.pnDecade.Visible = false;

                    // The decade starts at the year rounded down to a multiple of ten, e.g. 2024
                    // gives 2020 and the caption "2020 - 2029".
                    int currentYear = this.currentDateTime.Year;
                    int yearStart = 0;
                    // A year that is already a multiple of ten needs its own caption: Ceiling
                    // would give 2020 for 2020, and the else branch would show "2020 - 2019".
                    if (Math.Floor((double)currentYear / 10) * 10 == currentYear)
                    {
                        this.btMode.Text = currentYear + " - " + (currentYear + 9);
                        yearStart = currentYear;
                    }
                    else
                    {
                        this.btMode.Text = Math.Floor((double)currentYear / 10) * 10 + " - " + (Math.Ceiling((double)currentYear / 10) * 10 - 1);
                        yearStart = System.Convert.ToInt32(Math.Floor((double)currentYear / 10) * 10);
                    }

                    // Previous is enabled only if minDate falls before the decade and Next only if
                    // maxDate falls after it.
                    this.btPrevious.Enabled = (this.minDate.Year < yearStart);
                    this.btNext.Enabled = (this.maxDate.Year > yearStart + 9);

                    for (y = 0; y < 3; y++)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            // The 12 cells run from one year before the decade to one after: for
                            // 2020 they hold 2019 at [0,0] through 2030 at [3,2].
                            int year = yearStart - 1 + x + y * 4;
                            if (year == this.currentDateTime.Year)
                            {
                                this.lbDecade[x, y].TextColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                this.lbDecade[x, y].TextColor = this.textColor;
                            }

                            // Keeps the month and clamps the day to that year's month, e.g. 29 Feb
                            // 2024 becomes 28 Feb 2023 in the 2023 cell.
                            this.lbDecade[x, y].Date = new DateTime(year, currentDateTime.Month, Math.Min(DateTime.DaysInMonth(year, currentDateTime.Month), currentDateTime.Day));
                            this.lbDecade[x, y].Text = year.ToString();
                            this.lbDecade[x, y].Visible = true;

                            // A year is shown if any day of it lies within minDate..maxDate.
                            if (this.minDate <= new System.DateTime(year, 12, 31) && new System.DateTime(year, 1, 1) <= this.maxDate)
                            {
                                this.lbDecade[x, y].Visible = true;
                            }
                            else
                            {
                                this.lbDecade[x, y].Visible = false;
                            }
                        }
                    }
                    break;
            }

            // Refresh repaints synchronously, so the new cell state is on screen when this
            // returns.
            this.Refresh();
        }

        /// <summary>
        /// a previous element to display
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void BtPrevious_Click(object sender, System.EventArgs e)
        {
            // Steps back one unit of the mode; AddMonths clamps the day, e.g. 31 Mar 2024 becomes
            // 29 Feb 2024.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:
                    this.currentDateTime = this.currentDateTime.AddMonths(-1);
                    break;
                case DisplayMode.Year:
                    this.currentDateTime = this.currentDateTime.AddYears(-1);
                    break;
                default:
                    this.currentDateTime = this.currentDateTime.AddYears(-10);
                    break;
            }

            // The step can pass minDate, e.g. ten years back from 2005 with minDate in 2000; the
            // result is clamped to the range before the redraw.
            if (this.currentDateTime < this.minDate)
            {
                this.currentDateTime = this.minDate;
            }
            else if (this.currentDateTime > this.maxDate)
            {
                this.currentDateTime = this.maxDate;
            }

            this.UpdateDisplay();
        }

        /// <summary>
        /// a next element to display
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void BtNext_Click(object sender, System.EventArgs e)
        {
            // Steps forward one month, one year or ten years to match the grid being shown.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:
                    this.currentDateTime = this.currentDateTime.AddMonths(1);
                    break;
                case DisplayMode.Year:
                    this.currentDateTime = this.currentDateTime.AddYears(1);
                    break;
                default:
                    this.currentDateTime = this.currentDateTime.AddYears(10);
                    break;
            }
            // Clamped like a backward step, so a step past maxDate lands on maxDate itself.
            if (this.currentDateTime < this.minDate)
            {
                this.currentDateTime = this.minDate;
            }
            else if (this.currentDateTime > this.maxDate)
            {
                this.currentDateTime = this.maxDate;
            }

            this.UpdateDisplay();
        }

        /// <summary>
        /// mouse changed status
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void DateKeypad_MouseDown(object sender, MouseEventArgs e)
        {
            DateLabel dateLabel = null;
            int x = 0;
            int y = 0;
            int posx = -1;
            int posy = -1;

            // Cell size and pitch are recomputed here with the same formulas as the Pn*_Resize
            // handlers; if those change, this must change with them.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:
                    // Clicks above or left of the grid, on the header and buttons, are ignored;
                    // clicks past the right or bottom give indexes the bounds check below rejects.
                    if (e.X < this.pnMonth.Location.X || e.Y < this.pnMonth.Location.Y)
                    {
                        return;
                    }

                    // Panel width less a 6 px margin and six 6 px gaps, split over 7 columns;
                    // height less five gaps over 6 rows. At the default 344 x 213 this gives 43 by
                    // 29.
                    x = (this.pnMonth.Width - 6 - 36) / 7;
                    y = (this.pnMonth.Height - 6 - 30) / 6;

                    // Cells are never taller than wide.
                    y = (y > x) ? x : y;

                    // The pitch is the cell size plus a 6 px gap: with 43-wide cells, a click at X
                    // = 100 on a panel at X = 3 gives (100 - 3) / 49 = 1, the second column.
                    posx = (e.X - this.pnMonth.Location.X) / (x + 6);
                    posy = (e.Y - this.pnMonth.Location.Y) / (y + 6);

                    // Out-of-bounds indexes and hidden cells both leave dateLabel null, so nothing
                    // changes.
                    if (0 <= posy && posy < this.lbMonth.GetLength(1) && 0 <= posx && posx < this.lbMonth.GetLength(0) && this.lbMonth[posx, posy].Visible)
                    {
                        // In the day view the mode stays; the click only picks the day.
                        dateLabel = this.lbMonth[posx, posy];
                    }
                    break;
                case DisplayMode.Year:
                    if (e.X < this.pnYear.Location.X || e.Y < this.pnYear.Location.Y)
                    {
                        return;
                    }

                    // Three gaps across 4 columns and two gaps down 3 rows; at 344 x 213 this
                    // gives 80 by 65.
                    x = (this.pnYear.Width - 6 - 18) / 4;
                    y = (this.pnYear.Height - 6 - 12) / 3;

                    y = (y > x) ? x : y;

                    posx = (e.X - this.pnYear.Location.X) / (x + 6);
                    posy = (e.Y - this.pnYear.Location.Y) / (y + 6);

                    if (0 <= posy && posy < this.lbYear.GetLength(1) && 0 <= posx && posx < this.lbYear.GetLength(0) && this.lbYear[posx, posy].Visible)
                    {
                        dateLabel = this.lbYear[posx, posy];
                        // With day picking on, a month click opens that month's day grid; with it
                        // off the month grid stays and only the date changes.
                        if (this.canSelectDate)
                        {
                            this.currentDisplayMode = DisplayMode.Month;
                        }
                    }
                    break;
                default:
                    if (e.X < this.pnDecade.Location.X || e.Y < this.pnDecade.Location.Y)
                    {
                        return;
                    }

                    x = (this.pnDecade.Width - 6 - 18) / 4;
                    y = (this.pnDecade.Height - 6 - 12) / 3;

                    y = (y > x) ? x : y;

                    posx = (e.X - this.pnDecade.Location.X) / (x + 6);
                    posy = (e.Y - this.pnDecade.Location.Y) / (y + 6);

                    if (0 <= posy && posy < this.lbDecade.GetLength(1) && 0 <= posx && posx < this.lbDecade.GetLength(0) && this.lbDecade[posx, posy].Visible)
                    {
                        dateLabel = this.lbDecade[posx, posy];
                        // A year click always opens the month grid of that year.
                        this.currentDisplayMode = DisplayMode.Year;
                    }
                    break;
            }

            // The click did not resolve to a visible cell.
            if (dateLabel == null)
            {
                return;
            }

            // A month or year cell can hold a day outside the range, so its date is clamped here
            // before the redraw.
            this.currentDateTime = dateLabel.Date;
            if (this.currentDateTime < this.minDate)
            {
                this.currentDateTime = this.minDate;
            }

            if (this.currentDateTime > this.maxDate)
            {
                this.currentDateTime = this.maxDate;
            }

            this.UpdateDisplay();
        }

        /// <summary>
        /// click to validate the current datetime
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void BtEnter_Click(object sender, System.EventArgs e)
        {
            // Enter leaves previousDateTime as is, so a later Cancel still goes back to the value
            // last set through CurrentDateTime.
            this.OnValidate(new System.EventArgs());
        }

        /// <summary>
        /// click to cancel the current datetime, restore last datetime
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void BtCancel_Click(object sender, System.EventArgs e)
        {
            // The restore is not redrawn here; handlers read the restored value through
            // CurrentDateTime.
            this.currentDateTime = this.previousDateTime;
            this.OnValidate(new System.EventArgs());
        }

        /// <summary>
        /// changed the display for a months mode
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void PnMonth_Resize(object sender, System.EventArgs e)
        {
            // Same cell arithmetic as the hit test; each cell is then placed 3 px inside the panel
            // at a pitch of size + 6, e.g. column x at panel X + 3 + 49x at the default size.
            int width = (this.pnMonth.Width - 6 - 36) / 7;
            int height = (this.pnMonth.Height - 6 - 30) / 6;

            height = (height > width) ? width : height;

            for (int y = 0; y < 6; y++)
            {
                for (int x = 0; x < 7; x++)
                {
                    // Cells not yet created are skipped; the constructor runs this handler again
                    // once all of them exist.
                    if (this.lbMonth[x, y] != null)
                    {
                        this.lbMonth[x, y].Area = new System.Drawing.RectangleF(this.pnMonth.Location.X + 3 + (width + 6) * x, this.pnMonth.Location.Y + 3 + (height + 6) * y, width, height);
                    }
                }
            }
        }

        /// <summary>
        /// changed the display for a years mode
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void PnYear_Resize(object sender, System.EventArgs e)
        {
            // The 4 x 3 month-name grid, with three column gaps and two row gaps taken out before
            // dividing.
            int width = (this.pnYear.Width - 6 - 18) / 4;
            int height = (this.pnYear.Height - 6 - 12) / 3;

            height = (height > width) ? width : height;

            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 4; x++)
                {
                    if (this.lbYear[x, y] != null)
                    {
                        this.lbYear[x, y].Area = new System.Drawing.RectangleF(this.pnYear.Location.X + 3 + (width + 6) * x, this.pnYear.Location.Y + 3 + (height + 6) * y, width, height);
                    }
                }
            }
        }

        /// <summary>
        /// changed the display for a decades mode
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void PnDecade_Resize(object sender, System.EventArgs e)
        {
            // The year grid has the same 4 x 3 shape and spacing as the month-name grid.
            int width = (this.pnDecade.Width - 6 - 18) / 4;
            int height = (this.pnDecade.Height - 6 - 12) / 3;

            height = (height > width) ? width : height;

            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 4; x++)
                {
                    if (this.lbDecade[x, y] != null)
                    {
                        this.lbDecade[x, y].Area = new System.Drawing.RectangleF(this.pnDecade.Location.X + 3 + (width + 6) * x, this.pnDecade.Location.Y + 3 + (height + 6) * y, width, height);
                    }
                }
            }
        }

        /// <summary>
        /// resize control
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void DateTimePickerTS_Resize(object sender, EventArgs e)
        {
            // Enter and Cancel each take half the width less margins, capped at 100: at 350 wide,
            // (350 - 18) / 2 = 166 becomes 100.
            int width = (this.Width - 18) / 2;
            if (width > 100)
            {
                width = 100;
            }

            this.btEnter.Width = width;
            this.btCancel.Width = width;
            // Centers the pair with a 6 px gap: (350 - 200 - 6) / 2 = 72, so Enter sits at 72 and
            // Cancel at 178.
            int space = (this.Width - this.btCancel.Width - this.btEnter.Width - 6) / 2;
            this.btEnter.Left = space;
            this.btCancel.Left = this.btEnter.Left + this.btEnter.Width + 6;

            // Both buttons sit on the bottom edge.
            this.btEnter.Top = this.Height - this.btEnter.Height;
            this.btCancel.Top = this.Height - this.btCancel.Height;

            // Previous and Next each get a quarter of the width less margins and Mode the rest: at
            // 350, 83 each and 166 for Mode, with Mode at X = 92 and Next at X = 264.
            width = (this.Width - 18) / 4;
            this.btNext.Width = this.btPrevious.Width = width;
            this.btMode.Width = this.Width - 18 - 2 * width;
            this.btPrevious.Left = 3;
            this.btMode.Left = 9 + width;
            this.btNext.Left = this.Width - 3 - width;

            // The header band spans btMode's width from the top edge down to btMode's top, which
            // this handler never moves; OnPaint writes the date there.
            this.areaCurrentDate = new System.Drawing.RectangleF(this.btMode.Location.X, 0, this.btMode.Width, this.btMode.Location.Y);
        }

        /// <summary>
        /// changed mode
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the arguments of the event</param>
        private void BtMode_Click(object sender, EventArgs e)
        {
            // Only zooms out; in Decade no case matches and the click just redraws, and going back
            // in is done by clicking a cell.
            switch (this.currentDisplayMode)
            {
                case DisplayMode.Month:
                    this.currentDisplayMode = DisplayMode.Year;
                    break;
                case DisplayMode.Year:
                    this.currentDisplayMode = DisplayMode.Decade;
                    break;
            }
            this.UpdateDisplay();
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// All three panels share one location and size and are anchored on every side, so they
        /// stretch with the keypad and serve as the layout frame for whichever grid is shown.
        /// </summary>
        private System.Windows.Forms.Panel pnMonth;
        private System.Windows.Forms.Panel pnYear;
        private System.Windows.Forms.Panel pnDecade;
        /// <summary>
        /// The five buttons are real child controls, unlike the date cells, and keep their own
        /// click handling.
        /// </summary>
        private ClassicButton btPrevious;
        private ClassicButton btNext;
        private ClassicButton btMode;
        private ClassicButton btEnter;
        private ClassicButton btCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez
        /// pas le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnMonth = new System.Windows.Forms.Panel();
            this.pnYear = new System.Windows.Forms.Panel();
            this.pnDecade = new System.Windows.Forms.Panel();
            this.btPrevious = new PRIRORA.Controls.ClassicButton();
            this.btNext = new PRIRORA.Controls.ClassicButton();
            this.btMode = new PRIRORA.Controls.ClassicButton();
            this.btEnter = new PRIRORA.Controls.ClassicButton();
            this.btCancel = new PRIRORA.Controls.ClassicButton();
            this.pnMonth.SuspendLayout();
            this.pnYear.SuspendLayout();
            this.pnDecade.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMonth
            // 
            this.pnMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnMonth.Location = new System.Drawing.Point(3, 76);
            this.pnMonth.Name = "pnMonth";
            this.pnMonth.Size = new System.Drawing.Size(344, 213);
            this.pnMonth.Tag = "full";
            this.pnMonth.Resize += new System.EventHandler(this.PnMonth_Resize);
            // 
            // pnYear
            // 
            this.pnYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnYear.Location = new System.Drawing.Point(3, 76);
            this.pnYear.Name = "pnYear";
            this.pnYear.Size = new System.Drawing.Size(344, 213);
            this.pnYear.Tag = "full";
            this.pnYear.Resize += new System.EventHandler(this.PnYear_Resize);
            // 
            // pnDecade
            // 
            this.pnDecade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnDecade.Location = new System.Drawing.Point(3, 76);
            this.pnDecade.Name = "pnDecade";
            this.pnDecade.Size = new System.Drawing.Size(344, 213);
            this.pnDecade.Tag = "full";
            this.pnDecade.Resize += new System.EventHandler(this.PnDecade_Resize);
            // 
            // btPrevious
            // 
            this.btPrevious.CornerRadius = 3;
            this.btPrevious.DeltaShadowLuminosity = 20;
            this.btPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPrevious.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btPrevious.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btPrevious.IsFontSizeAdaptable = false;
            this.btPrevious.IsPressed = false;
            this.btPrevious.IsSelected = false;
            this.btPrevious.Location = new System.Drawing.Point(3, 25);
            this.btPrevious.MaxDeltaGradient = 15;
            this.btPrevious.Name = "btPrevious";
            this.btPrevious.RatioTextArea = 0.75F;
            this.btPrevious.ShadowHeigth = 2;
            this.btPrevious.Size = new System.Drawing.Size(72, 45);
            this.btPrevious.TabIndex = 171;
            this.btPrevious.Text = "Previous";
            this.btPrevious.UsesTheme = true;
            this.btPrevious.DoubleClick += new System.EventHandler(this.BtPrevious_Click);
            this.btPrevious.Click += new System.EventHandler(this.BtPrevious_Click);
            // 
            // btNext
            // 
            this.btNext.CornerRadius = 3;
            this.btNext.DeltaShadowLuminosity = 20;
            this.btNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btNext.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btNext.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btNext.IsFontSizeAdaptable = false;
            this.btNext.IsPressed = false;
            this.btNext.IsSelected = false;
            this.btNext.Location = new System.Drawing.Point(275, 25);
            this.btNext.MaxDeltaGradient = 15;
            this.btNext.Name = "btNext";
            this.btNext.RatioTextArea = 0.75F;
            this.btNext.ShadowHeigth = 2;
            this.btNext.Size = new System.Drawing.Size(72, 45);
            this.btNext.TabIndex = 172;
            this.btNext.Text = "Next";
            this.btNext.UsesTheme = true;
            this.btNext.DoubleClick += new System.EventHandler(this.BtNext_Click);
            this.btNext.Click += new System.EventHandler(this.BtNext_Click);
            // 
            // btMode
            // 
            this.btMode.CornerRadius = 3;
            this.btMode.DeltaShadowLuminosity = 20;
            this.btMode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btMode.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btMode.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btMode.IsFontSizeAdaptable = false;
            this.btMode.IsPressed = false;
            this.btMode.IsSelected = false;
            this.btMode.Location = new System.Drawing.Point(81, 25);
            this.btMode.MaxDeltaGradient = 15;
            this.btMode.Name = "btMode";
            this.btMode.RatioTextArea = 0.75F;
            this.btMode.ShadowHeigth = 2;
            this.btMode.Size = new System.Drawing.Size(188, 45);
            this.btMode.TabIndex = 173;
            this.btMode.Text = "classicButton1";
            this.btMode.UsesTheme = true;
            this.btMode.DoubleClick += new System.EventHandler(this.BtMode_Click);
            this.btMode.Click += new System.EventHandler(this.BtMode_Click);
            // 
            // btEnter
            // 
            this.btEnter.CornerRadius = 3;
            this.btEnter.DeltaShadowLuminosity = 20;
            this.btEnter.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btEnter.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btEnter.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btEnter.IsFontSizeAdaptable = false;
            this.btEnter.IsPressed = false;
            this.btEnter.IsSelected = false;
            this.btEnter.Location = new System.Drawing.Point(72, 295);
            this.btEnter.MaxDeltaGradient = 15;
            this.btEnter.Name = "btEnter";
            this.btEnter.RatioTextArea = 0.75F;
            this.btEnter.ShadowHeigth = 2;
            this.btEnter.Size = new System.Drawing.Size(100, 52);
            this.btEnter.TabIndex = 174;
            this.btEnter.Text = "Enter";
            this.btEnter.UsesTheme = true;
            this.btEnter.Click += new System.EventHandler(this.BtEnter_Click);
            // 
            // btCancel
            // 
            this.btCancel.CornerRadius = 3;
            this.btCancel.DeltaShadowLuminosity = 20;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btCancel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btCancel.IsFontSizeAdaptable = false;
            this.btCancel.IsPressed = false;
            this.btCancel.IsSelected = false;
            this.btCancel.Location = new System.Drawing.Point(178, 295);
            this.btCancel.MaxDeltaGradient = 15;
            this.btCancel.Name = "btCancel";
            this.btCancel.RatioTextArea = 0.75F;
            this.btCancel.ShadowHeigth = 2;
            this.btCancel.Size = new System.Drawing.Size(100, 52);
            this.btCancel.TabIndex = 174;
            this.btCancel.Text = "Cancel";
            this.btCancel.UsesTheme = true;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // DateKeypad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btEnter);
            this.Controls.Add(this.btMode);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btPrevious);
            this.Controls.Add(this.pnYear);
            this.Controls.Add(this.pnMonth);
            this.Controls.Add(this.pnDecade);
            this.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "DateKeypad";
            this.Size = new System.Drawing.Size(350, 350);
            this.Resize += new System.EventHandler(this.DateTimePickerTS_Resize);
            this.pnMonth.ResumeLayout(false);
            this.pnYear.ResumeLayout(false);
            this.pnDecade.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
