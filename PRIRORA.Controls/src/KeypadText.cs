/*
 * Edits a text value on a touchscreen, using phone-style multi-tap letter keys or plain digit
 * keys, and writes the result back into an EditableLabel. SetButtonText binds a label, loads its
 * text into currentText and shows the keypad. The key handlers change currentText and mirror it
 * into textArea. Saved, Canceled and BtCancel_Click hand either the new text or previousValue to
 * OnValidate, which writes it into the label, unbinds the label and hides the keypad. In letter
 * mode each press starts a worker thread that sleeps one second and then marshals ThreadExit onto
 * the UI thread to commit the cycling letter; currentChar, isRunning, previousKey and isShifted
 * carry that state between clicks.
 */
namespace PRIRORA.Controls
{
    using NORROTIA.Framework.TouchScreenControl;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Class to generate a Keypad for Text input.
    /// </summary>
    public partial class KeypadText : Keypad
    {
        /// <summary>
        /// Checks if shift is active.
        /// </summary>
        private bool isShifted = true;

        /// <summary>
        /// Holds the current value of the EditableLabel.
        /// </summary>
        private string currentText = " ";

        /// <summary>
        /// Holds the previous value of the EditableLabel.
        /// </summary>
        private string previousValue = " ";

        /// <summary>
        /// Selected through DataType, which also sets the key layout that goes with it.
        /// </summary>
        private eKTSType type = eKTSType.Alphanumerical;

        /// <summary>
        /// Only CheckSize reads this limit. SetButtonText replaces it with the bound label's
        /// MaxLength, and 32767 matches the MaxLength the designer gives textArea.
        /// </summary>
        private int maxLength = 32767;

        /// <summary>
        /// The EditableLabel being edited.
        /// </summary>
        private EditableLabel bet2;

        /// <summary>
        /// The last digit button pressed.
        /// </summary>
        private ClassicButton previousKey;

        /// <summary>
        /// The character currently being cycled.
        /// </summary>
        private char currentChar;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadText"/> class.
        /// </summary>
        public KeypadText()
        {
            // Must run first, because every later line in the constructor touches controls it
            // creates.
            this.InitializeComponent();

            this.btBackspace.Icon = IconCharset.LongArrowLeft;
            this.btBackspace.FontIcon = new System.Drawing.Font("FontAwesome", 16, System.Drawing.FontStyle.Bold);
            this.currentText = " ";
            // Going through the setter relabels the digit keys with letters and calls ChangeShift.
            // Since isShifted starts true, the captions start upper case.
            this.IsNumerical = false;
            // Keeps textArea drawn above any button that overlaps it after a resize.
            this.textArea.BringToFront();
            this.textArea.Enabled = false;
        }

        /// <summary>
        /// Alphanumerical gives letter mode with the switch key shown. Numerical gives digit mode
        /// with no way back to letters. LimitedAlphanumerical gives letter mode with the switch key
        /// hidden, so only letters can be typed. Any other value only stores the field.
        /// </summary>
        public eKTSType DataType
        {
            get
            {
                return type;
            }
            set
            {
                type = value;

                if (type == eKTSType.Alphanumerical)
                {
                    IsNumerical = false;
                    btSwitchAlphaNumeric.Visible = true;
                }
                else if (type == eKTSType.Numerical)
                {
                    IsNumerical = true;
                    btSwitchAlphaNumeric.Visible = false;
                }
                else if (type == eKTSType.LimitedAlphanumerical)
                {
                    IsNumerical = false;
                    btSwitchAlphaNumeric.Visible = false;
                }

            }
        }

        /// <summary>
        /// Setting this does not call CheckSize, so the enabled state of the keys catches up on the
        /// next edit.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                maxLength = value;
            }
        }

        /// <summary>
        /// Delegate.
        /// </summary>
        private delegate void DgVV();

        /// <summary>
        /// Thread that ends the current character cycle.
        /// </summary>
        private Thread running;

        /// <summary>
        /// True from ThreadStart until ThreadExit commits on the UI thread. BtDigit_Click reads it
        /// to tell a repeat press within the one-second window from a fresh one.
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// Checks if Keyboard should show numbers or alpha.
        /// </summary>
        private bool isNumerical;

        /// <summary>
        /// Gets or sets a value indicating whether the keyboard shows the number or the alphabet.
        /// </summary>
        public bool IsNumerical
        {
            get
            {
                return this.isNumerical;
            }

            // Relabels the keys for the chosen mode. In letter mode ChangeShift is applied
            // afterwards, so the new captions match the current shift state.
            set
            {
                this.isNumerical = value;

                if (this.isNumerical)
                {
                    this.bt0.Text = "0";
                    this.bt2.Text = "2";
                    this.bt3.Text = "3";
                    this.bt4.Text = "4";
                    this.bt5.Text = "5";
                    this.bt6.Text = "6";
                    this.bt7.Text = "7";
                    this.bt8.Text = "8";
                    this.bt9.Text = "9";
                }
                else
                {
                    // bt0 is labelled with the symbols it cycles through in RollCurrentChar.
                    this.bt0.Text = "@ - _";
                    this.bt2.Text = "ABC";
                    this.bt3.Text = "DEF";
                    this.bt4.Text = "GHI";
                    this.bt5.Text = "JKL";
                    this.bt6.Text = "MNO";
                    this.bt7.Text = "PQRS";
                    this.bt8.Text = "TUV";
                    this.bt9.Text = "WXYZ";
                    this.ChangeShift();
                }

                // bt1 has no letters, so it is shown only in digit mode. Shift has no effect on
                // digits, so it is shown only in letter mode.
                this.bt1.Visible = isNumerical;
                this.btShift.Visible = !isNumerical;

                this.btSwitchAlphaNumeric.Text = isNumerical ? "Letter" : "Num";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Shift is activated.
        /// </summary>
        public bool IsShifted
        {
            get
            {
                return this.isShifted;
            }

            set
            {
                // ChangeShift runs only when the value actually changes, so repeated assignments,
                // such as the one on every different-key press, do not rewrite every caption.
                if (this.isShifted != value)
                {
                    this.isShifted = value;
                    this.ChangeShift();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Previous value.
        /// </summary>
        public string PreviousValue
        {
            get
            {
                return this.previousValue;
            }

            set
            {
                this.previousValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the Current value.
        /// </summary>
        public override string Text
        {
            // Overrides Control.Text to expose the edited string instead of the control's own
            // caption.
            get
            {
                return this.currentText;
            }

            set
            {
                // Setting both fields makes the assigned value the one that Cancel restores.
                this.currentText = value;
                this.previousValue = value;
            }
        }

        /// <summary>
        /// Changes the value to lower or upper case.
        /// </summary>
        private void ChangeShift()
        {
            // Changes only the button captions. The case of the typed letter is decided separately
            // in RollCurrentChar from IsShifted. Digit captions and the symbol caption are not
            // changed by ToUpper or ToLower.
            if (isShifted)
            {
                bt2.Text = bt2.Text.ToUpper();
                bt3.Text = bt3.Text.ToUpper();
                bt4.Text = bt4.Text.ToUpper();
                bt5.Text = bt5.Text.ToUpper();
                bt6.Text = bt6.Text.ToUpper();
                bt7.Text = bt7.Text.ToUpper();
                bt8.Text = bt8.Text.ToUpper();
                bt9.Text = bt9.Text.ToUpper();
            }
            else
            {
                bt2.Text = bt2.Text.ToLower();
                bt3.Text = bt3.Text.ToLower();
                bt4.Text = bt4.Text.ToLower();
                bt5.Text = bt5.Text.ToLower();
                bt6.Text = bt6.Text.ToLower();
                bt7.Text = bt7.Text.ToLower();
                bt8.Text = bt8.Text.ToLower();
                bt9.Text = bt9.Text.ToLower();
            }
        }

        /// <summary>
        /// Backspace
        /// </summary>
        /// <param name="sender">The Backspace btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtBackspace_Click(object sender, EventArgs e)
        {
            // The guard keeps Substring from getting a length of -1 on empty text.
            if (this.currentText.Length > 0)
            {
                this.currentText = this.currentText.Substring(0, this.currentText.Length - 1);
            }

            // Clears currentChar, so any letter that was cycling is treated as finished. The next
            // key press starts a new character instead of overwriting whatever is now last.
            this.ValidateString();
            this.CheckSize();

            // Emptying the text turns shift back on, so the next letter typed is a capital.
            // Deleting back to a non-empty text turns it off.
            this.IsShifted = this.currentText == string.Empty;
        }

        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="sender">The Cancel btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtCancel_Click(object sender, EventArgs e)
        {
            // previousValue is written back to the label, so edits are dropped. Afterwards
            // currentText is reset to a single space; unlike Canceled, this handler leaves
            // IsShifted unchanged.
            this.currentText = previousValue;
            this.OnValidate(e);
            this.currentText = " ";
        }

        /// <summary>
        /// Digit button.
        /// </summary>
        /// <param name="sender">The Digit btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtDigit_Click(object sender, EventArgs e)
        {
            // Only keypad buttons are wired to this handler, so the cast holds.
            ClassicButton b = (ClassicButton)sender;

            if (this.isNumerical)
            {
                // In digit mode the designer Tag "0" to "9" is appended directly; no cycling
                // thread is involved.
                this.currentText += b.Tag.ToString();
                this.ValidateString();
            }
            else if (this.isRunning)
            {
                // Stops the pending one-second commit, so ThreadExit does not fire for this
                // character.
                this.running.Abort();

                // A different key finishes the cycling letter: ValidateString clears currentChar
                // so RollCurrentChar appends a new one. Shift is dropped, so only the first letter
                // of a run is capitalised.
                if (this.previousKey != b)
                {
                    this.ValidateString();

                    if (this.IsShifted)
                    {
                        this.IsShifted = false;
                    }
                }

                // Each press restarts the one-second window. With the same key, currentChar still
                // holds the last letter, so RollCurrentChar advances it in place: a, b, c, a.
                this.ThreadStart();
                this.RollCurrentChar(b);
            }
            else
            {
                // The first press after a commit. previousKey is null here, and currentChar is
                // '\0' after ValidateString.
                this.ThreadStart();
                this.RollCurrentChar(b);
            }

            // Runs after the text grows, so the limit is checked against the new length.
            this.CheckSize();

            // At the limit the key of the letter still cycling stays enabled, so that letter can
            // still be changed; ThreadExit disables it once the letter is committed.
            if (!this.isNumerical)
            {
                b.Enabled = true;
            }

            // Compared on the next press, while the thread runs, to decide between cycling and
            // committing.
            this.previousKey = b;
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="sender">The Save btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtSave_Click(object sender, EventArgs e)
        {
            // Enter and Save share Saved, which also resets shift for the next edit.
            this.Saved();
        }

        /// <summary>
        /// Switchs the Shift.
        /// </summary>
        /// <param name="sender">The Shift btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtShift_Click(object sender, EventArgs e)
        {
            // The setter relabels the captions; the typed case follows on the next
            // RollCurrentChar.
            this.IsShifted = !this.IsShifted;
        }

        /// <summary>
        /// Space button.
        /// </summary>
        /// <param name="sender">The Space btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtSpace_Click(object sender, EventArgs e)
        {
            // A letter still cycling stays in the text in front of the space. ValidateString then
            // clears currentChar, so a later press of that same key appends a new letter and does
            // not overwrite the space.
            this.currentText += " ";
            this.ValidateString();
            this.CheckSize();
        }

        /// <summary>
        /// Dot button.
        /// </summary>
        /// <param name="sender">The Dot btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtDot_Click(object sender, EventArgs e)
        {
            // Behaves like the space key: any cycling letter is kept and the dot is appended after
            // it.
            this.currentText += ".";
            this.ValidateString();
            this.CheckSize();
        }

        /// <summary>
        /// Checks the size of the string and disables the buttons.
        /// </summary>
        private void CheckSize()
        {
            // The keys stay enabled while Length < maxLength. Backspace, Enter and Cancel are
            // never disabled, so the user can always shorten or leave the text.
            this.bt0.Enabled =
            this.bt1.Enabled =
            this.bt2.Enabled =
            this.bt3.Enabled =
            this.bt4.Enabled =
            this.bt5.Enabled =
            this.bt6.Enabled =
            this.bt7.Enabled =
            this.bt8.Enabled =
            this.bt9.Enabled =
            this.btSpace.Enabled =
            this.btDot.Enabled = this.currentText.Length < maxLength;
        }

        /// <summary>
        /// Switch between Numerical and Alpha button.
        /// </summary>
        /// <param name="sender">The Switch btn id.</param>
        /// <param name="e">Not used.</param>
        private void BtSwitchAlphaNumeric_Click(object sender, EventArgs e)
        {
            // The setter relabels the keys and shows or hides bt1 and Shift.
            this.IsNumerical = !this.isNumerical;
            // Overrides the caption the setter just wrote, so in letter mode this path shows
            // "Number" rather than "Num".
            this.btSwitchAlphaNumeric.Text = this.isNumerical ? "Letter" : "Number";
            // Shift is turned on only when the text is empty.
            this.IsShifted = this.Text == string.Empty;
        }

        /// <summary>
        /// Waits one second, then ends the character cycle.
        /// </summary>
        private void FcCycleThreadBody()
        {
            // Runs on the worker thread started by ThreadStart. The one-second sleep is the
            // multi-tap window, and Abort in BtDigit_Click ends it early.
            Thread.Sleep(1000);
            this.ThreadExit();
        }

        /// <summary>
        /// Resizes the control and the buttons.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">Not used.</param>
        private void KeypadText_Resize(object sender, EventArgs e)
        {
            // At the designer size of 341 by 362, Cancel and Enter are each (341 - 18) / 2 = 161
            // wide and 50 high.
            this.btCancel.Size =
                new System.Drawing.Size((this.Width - 18) / 2, 50);

            this.btEnter.Size = new System.Drawing.Size(
                this.btCancel.Width,
                50);

            // Enter sits 6 from the left edge and 7 above the bottom: 362 - 50 - 7 = 305. Cancel
            // follows at 6 + 161 + 6 = 173.
            this.btEnter.Location = new System.Drawing.Point(
                6,
                this.Height - this.btEnter.Height - 7);

            this.btCancel.Location = new System.Drawing.Point(
                this.btEnter.Left + this.btEnter.Width + 6,
                this.Height - this.btCancel.Height - 7);

            // The grid has four columns and five row units: (341 - 16) / 4 = 81 wide and (362 -
            // 41) / 5 = 64 high. Integer division drops the remainder, so the grid can be a few
            // pixels short of the edge.
            int deltaWidth = (this.Width - 16) / 4;
            int deltaHeight = (this.Height - 41) / 5;

            this.textArea.Size =
                new System.Drawing.Size(this.Width - 6, 21);

            this.textArea.Location = new System.Drawing.Point(3, 3);

            // All sizes are set before any location, because the positions below are computed from
            // the widths and heights of buttons already placed.
            this.bt0.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt1.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt2.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt3.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt4.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt5.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt6.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt7.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt8.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.bt9.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.btBackspace.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.btShift.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            this.btDot.Size = new System.Drawing.Size(deltaWidth, deltaHeight);
            // Space spans two columns plus the 3-pixel gap between them: 2 * 81 + 3 = 165.
            this.btSpace.Size = new System.Drawing.Size((deltaWidth * 2) + 3, deltaHeight);
            this.btSwitchAlphaNumeric.Size = new System.Drawing.Size(deltaWidth, deltaHeight);

            // Each row is placed from the row above with a 3-pixel gap. At 64 high, the tops are
            // 26, 93, 160 and 227, so the last row ends at 291, above Enter at 305.
            this.bt1.Location = new System.Drawing.Point(3, 26);
            this.bt2.Location = new System.Drawing.Point(this.bt1.Left + this.bt1.Width + 3, this.bt1.Top);
            this.bt3.Location = new System.Drawing.Point(this.bt2.Left + this.bt2.Width + 3, this.bt1.Top);
            this.bt4.Location = new System.Drawing.Point(this.bt1.Left, this.bt1.Top + this.bt1.Height + 3);
            this.bt5.Location = new System.Drawing.Point(this.bt2.Left, this.bt4.Top);
            this.bt6.Location = new System.Drawing.Point(this.bt3.Left, this.bt4.Top);
            this.bt7.Location = new System.Drawing.Point(this.bt1.Left, this.bt4.Top + this.bt4.Height + 3);
            this.bt8.Location = new System.Drawing.Point(this.bt2.Left, this.bt7.Top);
            this.bt9.Location = new System.Drawing.Point(this.bt3.Left, this.bt7.Top);
            this.bt0.Location = new System.Drawing.Point(this.bt1.Left, this.bt7.Top + this.bt7.Height + 3);
            this.btSpace.Location = new System.Drawing.Point(this.bt2.Left, this.bt0.Top);
            // Backspace is anchored to the right edge: 341 - 81 - 3 = 257. The keys below it reuse
            // its Left.
            this.btBackspace.Location = new System.Drawing.Point(this.Width - this.btBackspace.Width - 3, this.bt1.Top);
            this.btSwitchAlphaNumeric.Location = new System.Drawing.Point(this.btBackspace.Left, this.bt4.Top);
            this.btShift.Location = new System.Drawing.Point(this.btBackspace.Left, this.bt7.Top);
            this.btDot.Location = new System.Drawing.Point(this.btShift.Left, this.btSpace.Top);

            // Each button keeps its own font name and style but takes the size of the control's
            // Font, which the designer sets to 10 points. The designer's 12-point size on the
            // buttons is therefore replaced on the first resize.
            this.bt0.Font = new System.Drawing.Font(this.bt0.Font.Name, this.Font.Size, this.bt0.Font.Style);
            this.bt1.Font = new System.Drawing.Font(this.bt1.Font.Name, this.Font.Size, this.bt1.Font.Style);
            this.bt2.Font = new System.Drawing.Font(this.bt2.Font.Name, this.Font.Size, this.bt2.Font.Style);
            this.bt3.Font = new System.Drawing.Font(this.bt3.Font.Name, this.Font.Size, this.bt3.Font.Style);
            this.bt4.Font = new System.Drawing.Font(this.bt4.Font.Name, this.Font.Size, this.bt4.Font.Style);
            this.bt5.Font = new System.Drawing.Font(this.bt5.Font.Name, this.Font.Size, this.bt5.Font.Style);
            this.bt6.Font = new System.Drawing.Font(this.bt6.Font.Name, this.Font.Size, this.bt6.Font.Style);
            this.bt7.Font = new System.Drawing.Font(this.bt7.Font.Name, this.Font.Size, this.bt7.Font.Style);
            this.bt8.Font = new System.Drawing.Font(this.bt8.Font.Name, this.Font.Size, this.bt8.Font.Style);
            this.bt9.Font = new System.Drawing.Font(this.bt9.Font.Name, this.Font.Size, this.bt9.Font.Style);
            this.btBackspace.Font = new System.Drawing.Font(this.btBackspace.Font.Name, this.Font.Size, this.btBackspace.Font.Style);
            this.btCancel.Font = new System.Drawing.Font(this.btCancel.Font.Name, this.Font.Size, this.btCancel.Font.Style);
            this.btDot.Font = new System.Drawing.Font(this.btDot.Font.Name, this.Font.Size, this.btDot.Font.Style);
            this.btEnter.Font = new System.Drawing.Font(this.btEnter.Font.Name, this.Font.Size, this.btEnter.Font.Style);
            this.btShift.Font = new System.Drawing.Font(this.btShift.Font.Name, this.Font.Size, this.btShift.Font.Style);
            this.btSpace.Font = new System.Drawing.Font(this.btSpace.Font.Name, this.Font.Size, this.btSpace.Font.Style);
            this.btSwitchAlphaNumeric.Font = new System.Drawing.Font(this.btSwitchAlphaNumeric.Font.Name, this.Font.Size, this.btSwitchAlphaNumeric.Font.Style);
        }

        /// <summary>
        /// Checks the button and append the correct character.
        /// </summary>
        /// <param name="bt">The button that was triggered.</param>
        private void RollCurrentChar(ClassicButton bt)
        {
            if (this.currentChar == 0)
            {
                this.currentText += " ";
            }

            // Cycles @, -, _ and back to @.
            if (bt == bt0)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = '@';
                }
                else if (this.currentChar == '@')
                {
                    this.currentChar = '-';
                }
                else if (this.currentChar == '-')
                {
                    this.currentChar = '_';
                }
                else if (this.currentChar == '_')
                {
                    this.currentChar = '@';
                }
            }

            // Example: with text "Hi", a first press appends a space, making "Hi ", and then sets
            // 'a', giving "Hia". A second press within the window changes 'a' to 'b', giving
            // "Hib".
            if (bt == bt2)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 'a';
                }
                else if (this.currentChar == 'a')
                {
                    this.currentChar = 'b';
                }
                else if (this.currentChar == 'b')
                {
                    this.currentChar = 'c';
                }
                else if (this.currentChar == 'c')
                {
                    this.currentChar = 'a';
                }
            }
            else if (bt == bt3)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 'd';
                }
                else if (this.currentChar == 'd')
                {
                    this.currentChar = 'e';
                }
                else if (this.currentChar == 'e')
                {
                    this.currentChar = 'f';
                }
                else if (this.currentChar == 'f')
                {
                    this.currentChar = 'd';
                }
            }
            else if (bt == bt4)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 'g';
                }
                else if (this.currentChar == 'g')
                {
                    this.currentChar = 'h';
                }
                else if (this.currentChar == 'h')
                {
                    this.currentChar = 'i';
                }
                else if (this.currentChar == 'i')
                {
                    this.currentChar = 'g';
                }
            }
            else if (bt == bt5)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 'j';
                }
                else if (this.currentChar == 'j')
                {
                    this.currentChar = 'k';
                }
                else if (this.currentChar == 'k')
                {
                    this.currentChar = 'l';
                }
                else if (this.currentChar == 'l')
                {
                    this.currentChar = 'j';
                }
            }
            else if (bt == bt6)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 'm';
                }
                else if (this.currentChar == 'm')
                {
                    this.currentChar = 'n';
                }
                else if (this.currentChar == 'n')
                {
                    this.currentChar = 'o';
                }
                else if (this.currentChar == 'o')
                {
                    this.currentChar = 'm';
                }
            }
            else if (bt == bt7)
            {
                // Four letters, so p to s before wrapping back to p.
                if (this.currentChar == 0)
                {
                    this.currentChar = 'p';
                }
                else if (this.currentChar == 'p')
                {
                    this.currentChar = 'q';
                }
                else if (this.currentChar == 'q')
                {
                    this.currentChar = 'r';
                }
                else if (this.currentChar == 'r')
                {
                    this.currentChar = 's';
                }
                else if (this.currentChar == 's')
                {
                    this.currentChar = 'p';
                }
            }
            else if (bt == bt8)
            {
                if (this.currentChar == 0)
                {
                    this.currentChar = 't';
                }
                else if (this.currentChar == 't')
                {
                    this.currentChar = 'u';
                }
                else if (this.currentChar == 'u')
                {
                    this.currentChar = 'v';
                }
                else if (this.currentChar == 'v')
                {
                    this.currentChar = 't';
                }
            }
            else if (bt == bt9)
            {
                // Four letters, so w to z before wrapping back to w.
                if (this.currentChar == 0)
                {
                    this.currentChar = 'w';
                }
                else if (this.currentChar == 'w')
                {
                    this.currentChar = 'x';
                }
                else if (this.currentChar == 'x')
                {
                    this.currentChar = 'y';
                }
                else if (this.currentChar == 'y')
                {
                    this.currentChar = 'z';
                }
                else if (this.currentChar == 'z')
                {
                    this.currentChar = 'w';
                }
            }

            // Replaces the last character rather than appending. currentChar is always stored
            // lower case, so the comparisons above still match when shift shows a capital.
            this.currentText = this.currentText.Substring(0, this.currentText.Length - 1) +
                (this.IsShifted ? this.currentChar.ToString().ToUpper() : this.currentChar.ToString());

            // EditMode stays on while a letter can still change. ValidateString turns it off when
            // the letter is committed.
            this.textArea.EditMode = true;

            this.textArea.Text = this.currentText;
        }

        /// <summary>
        /// Thread exit.
        /// </summary>
        private void ThreadExit()
        {
            // The worker thread cannot touch the controls, so Invoke re-runs this method on the UI
            // thread and blocks until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new DgVV(this.ThreadExit));
            }
            else
            {
                this.ValidateString();
                this.isRunning = false;
                // After the first committed letter, the following letters are lower case until
                // shift is turned on again.
                this.IsShifted = false;
                // Makes the next press count as a fresh key, even if it is the same button.
                this.previousKey = null;
                // Re-applies the limit now that the cycling key no longer needs to stay active.
                this.CheckSize();
            }
        }

        /// <summary>
        /// Thread start.
        /// </summary>
        private void ThreadStart()
        {
            // A new thread is created for each press, because a thread that was aborted or has
            // finished cannot be started again.
            this.running = new Thread(this.FcCycleThreadBody);

            // Set before Start, so a press that arrives during the window always sees a running
            // cycle.
            this.isRunning = true;
            this.running.Start();
        }

        /// <summary>
        /// Validates the string in the EditableLabel.
        /// </summary>
        private void ValidateString()
        {
            // '\0' is the marker that RollCurrentChar reads as "start a new character".
            this.currentChar = '\0';
            this.textArea.EditMode = false;
            this.textArea.Text = this.currentText;
        }

        /// <summary>
        /// Saves the text and closes the keypad
        /// </summary>
        public override void Saved()
        {
            // Updating previousValue first makes the saved text the value a later cancel falls
            // back to.
            this.previousValue = currentText;
            this.OnValidate(new EventArgs());
            // Prepares a capital first letter for the next edit. currentText is then reset to a
            // single space until SetButtonText loads a label.
            this.IsShifted = true;
            this.currentText = " ";
        }

        /// <summary>
        /// Canceled the text and closes the keypad
        /// </summary>
        public void Canceled()
        {
            // Same sequence as Saved, except the label gets back the text it had when bound.
            this.currentText = this.previousValue;
            this.OnValidate(new EventArgs());
            this.IsShifted = true;
            this.currentText = " ";
        }

        /// <summary>
        /// Gets the EditableLabel.
        /// </summary>
        public EditableLabel GetButtonText()
        {
            // Returns null once OnValidate has unbound the label.
            return this.bet2;
        }

        /// <summary>
        /// Sets the EditableLabel and opens the keypad.
        /// </summary>
        /// <param name="button">The EditableLabel that called this.</param>
        public void SetButtonText(EditableLabel button)
        {
            // When another label is bound while editing, the current text is written into the old
            // label before the new one replaces it, so those edits are kept.
            if (this.bet2 != null)
            {
                this.bet2.Text = this.Text;
                this.bet2.Validate();
            }

            this.bet2 = button;

            if (this.bet2 != null)
            {
                this.DisableOtherKeypad();
                this.Visible = true;

                // Password labels start with empty input. The order matters: the Text setter
                // clears previousValue, so it is overwritten afterwards with the old password for
                // Cancel to restore.
                if (this.bet2.IsPassword)
                {
                    this.Text = string.Empty;
                    this.previousValue = this.bet2.Text;
                }
                else
                {
                    // The Text setter loads both currentText and previousValue from the label.
                    this.Text = this.bet2.Text;
                }

                this.MaxLength = this.bet2.MaxLength;

                // An empty text starts with shift on, so the first letter is a capital.
                this.IsShifted = this.Text == string.Empty;

                this.textArea.Text = currentText;
            }
            else
            {
                // Passing null hides the keypad without writing anything; any old label was
                // already updated above.
                this.Visible = false;
            }
        }

        /// <summary>
        /// Closes the keypad.
        /// </summary>
        /// <param name="e">Not used.</param>
        protected virtual void OnValidate(EventArgs e)
        {
            // Clearing bet2 makes a second call do nothing, because the label is written once and
            // the keypad hidden once.
            if (this.bet2 != null)
            {
                this.bet2.Text = this.Text;
                this.bet2.Validate();
                this.bet2 = null;
                this.Visible = false;
            }
        }
    }
}
