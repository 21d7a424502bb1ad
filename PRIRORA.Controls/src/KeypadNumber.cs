/*
 * Edits a number for one LinkableLabelNumUnit at a time. SetBen2 links the field, loads its
 * limits, precision and value, and shows the keypad. The key handlers only change currentText. The
 * text is parsed, clamped, rounded and written to the field only when Enter (Saved) runs. Cancel
 * unlinks without writing. Either way the keypad hides, unlinks and calls the field's Validate.
 * The toBeCleared flag makes the first digit, dot or minus after linking start a new number
 * instead of extending the value shown.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Keypad for a number, shown beside the LinkableLabelNumUnit it edits. The typed number is
    /// held within Minimum and Maximum and written back to the field in its unit.
    /// </summary>
    public class KeypadNumber : Keypad
    {
        private System.ComponentModel.IContainer components = null;

        private EditableLabel textArea;
        /// <summary>
        /// Indexed by digit: digitButtons[d] shows and types d, and the Resize grid picks keys by
        /// this index.
        /// </summary>
        private ClassicButton[] digitButtons = new ClassicButton[10];
        private ClassicButton btDot;
        private ClassicButton btMinus;
        private ClassicButton btBackspace;
        private ClassicButton btEnter;
        private ClassicButton btCancel;

        /// <summary>
        /// The field being edited.
        /// </summary>
        private LinkableLabelNumUnit ben2;

        /// <summary>
        /// Updated from the typed text only in OnValidate. Between link and Enter, only currentText
        /// reflects what was typed.
        /// </summary>
        private double value;
        private double minimum;
        private double maximum;
        private int precision;

        /// <summary>
        /// The text typed so far; the first key after opening replaces the shown value.
        /// </summary>
        private string currentText = string.Empty;
        /// <summary>
        /// Backspace clears this flag while trimming the shown value, so after linking, backspace
        /// edits the old value instead of starting over.
        /// </summary>
        private bool toBeCleared;

        public KeypadNumber()
        {
            this.InitializeComponent();
            this.btBackspace.Icon = IconCharset.LongArrowLeft;
            this.btBackspace.FontIcon = new Font("FontAwesome", 16, FontStyle.Bold);
        }

        public double Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                // Formats with exactly Precision decimals and a dot. For example, 2.5 at precision
                // 2 shows "2.50".
                this.ShowText(value.ToString("F" + this.precision, CultureInfo.InvariantCulture));
            }
        }

        public double Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; }
        }

        public double Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; }
        }

        /// <summary>
        /// Number of decimals; with none the dot key is disabled.
        /// </summary>
        public int Precision
        {
            get { return this.precision; }
            set
            {
                this.precision = value;
                this.btDot.Enabled = value > 0;
            }
        }

        /// <summary>
        /// Links the keypad to a field and shows it with the field's value and limits. A field
        /// still linked is first given the value typed for it.
        /// </summary>
        public void SetBen2(LinkableLabelNumUnit button)
        {
            // Moving straight to another field first saves the typed number into the previous one.
            // Relinking the same field skips this and just reloads its values.
            if (this.ben2 != null && this.ben2 != button)
            {
                this.OnValidate(true);
            }

            this.ben2 = button;

            if (this.ben2 != null)
            {
                this.DisableOtherKeypad();
                this.Minimum = this.ben2.MinimumInUnit;
                this.Maximum = this.ben2.MaximumInUnit;
                this.Precision = this.ben2.Precision;
                // Value is set after Precision, so the shown text uses the new field's number of
                // decimals.
                this.Value = this.ben2.ValueInUnit;
                // The minus key works only when the field accepts negatives. A minimum of 0
                // disables it.
                this.btMinus.Enabled = this.minimum < 0;
                this.toBeCleared = true;
                this.Visible = true;
                this.BringToFront();
            }
            else
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// Writes the typed number, held within Minimum and Maximum, to the field and closes.
        /// </summary>
        public override void Saved()
        {
            this.OnValidate(true);
        }

        /// <summary>
        /// Closes, leaving the field's value as it was.
        /// </summary>
        public void Canceled()
        {
            this.OnValidate(false);
        }

        private void OnValidate(bool save)
        {
            // With no linked field, Saved and Canceled return here, including a repeated call
            // after unlinking.
            if (this.ben2 == null)
            {
                return;
            }

            if (save)
            {
                double typed;
                // Invariant culture matches the dot typed by the dot key. Text that fails to parse
                // writes nothing, but the keypad still closes below.
                if (double.TryParse(this.currentText, NumberStyles.Float, CultureInfo.InvariantCulture, out typed))
                {
                    // Clamps, then rounds. With minimum 0, maximum 100 and precision 1, typing
                    // 123.45 gives 100, and typing 12.34 gives 12.3.
                    this.value = Math.Round(Math.Min(Math.Max(typed, this.minimum), this.maximum), this.precision);
                    this.ben2.ValueInUnit = this.value;
                }
            }

            // ben2 is cleared before the field's Validate runs. If a handler links the keypad
            // again from Validate, SetBen2 finds nothing linked and does not save a second time.
            LinkableLabelNumUnit button = this.ben2;
            this.ben2 = null;
            this.Visible = false;
            button.Validate();
        }

        private void ShowText(string text)
        {
            this.currentText = text;
            this.textArea.Text = text;
        }

        private void Type(string key)
        {
            // Appends the key, or starts fresh right after linking. For example, with "12.50"
            // shown, typing 3 gives "3" and then 4 gives "34".
            this.ShowText((this.toBeCleared ? string.Empty : this.currentText) + key);
            this.toBeCleared = false;
        }

        private void BtDigit_Click(object sender, EventArgs e)
        {
            this.Type(((ClassicButton)sender).Text);
        }

        private void BtDot_Click(object sender, EventArgs e)
        {
            // Allows one dot per number. Right after linking, a dot starts a new number even if
            // the shown value already has a dot.
            if (this.toBeCleared || this.currentText.IndexOf('.') < 0)
            {
                // A leading dot is written as "0." so the text still parses as a number.
                this.Type(this.toBeCleared || this.currentText.Length == 0 ? "0." : ".");
            }
        }

        private void BtMinus_Click(object sender, EventArgs e)
        {
            // Toggles a leading sign instead of appending: "12" becomes "-12" and then "12" again.
            // Right after linking it starts from empty and gives "-".
            string text = this.toBeCleared ? string.Empty : this.currentText;
            this.toBeCleared = false;
            this.ShowText(text.StartsWith("-") ? text.Substring(1) : "-" + text);
        }

        private void BtBackspace_Click(object sender, EventArgs e)
        {
            this.toBeCleared = false;
            if (this.currentText.Length > 0)
            {
                this.ShowText(this.currentText.Substring(0, this.currentText.Length - 1));
            }
        }

        private void BtEnter_Click(object sender, EventArgs e)
        {
            this.Saved();
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            this.Canceled();
        }

        /// <summary>
        /// Four columns of keys under the number: 7 8 9 back, 4 5 6 -, 1 2 3 ., 0; Enter and
        /// Cancel along the bottom.
        /// </summary>
        private void KeypadNumber_Resize(object sender, EventArgs e)
        {
            // Splits the width into four key columns and the height left after the text row and
            // bottom buttons into four rows. At 263 by 337 that is (263 - 15) / 4 = 62 by (337 -
            // 92) / 4 = 61 pixels per key.
            int deltaWidth = (this.Width - 15) / 4;
            int deltaHeight = (this.Height - 92) / 4;
            this.textArea.Location = new Point(3, 3);
            this.textArea.Size = new Size(this.Width - 6, 25);

            ClassicButton[,] grid =
            {
                { this.digitButtons[7], this.digitButtons[8], this.digitButtons[9], this.btBackspace },
                { this.digitButtons[4], this.digitButtons[5], this.digitButtons[6], this.btMinus },
                { this.digitButtons[1], this.digitButtons[2], this.digitButtons[3], this.btDot },
                { this.digitButtons[0], null, null, null },
            };
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    // The last row holds only the 0 key, so its null cells are skipped.
                    if (grid[row, column] != null)
                    {
                        // Rows start at y = 31, just below the 25 pixel text area at y = 3, with 3
                        // pixel gaps between keys.
                        grid[row, column].Location = new Point(3 + column * (deltaWidth + 3), 31 + row * (deltaHeight + 3));
                        grid[row, column].Size = new Size(deltaWidth, deltaHeight);
                    }
                }
            }

            // At width 263, Enter and Cancel are each (263 - 18) / 2 = 122 wide. Enter sits at x =
            // 6 and Cancel at 134, which leaves a 7 pixel right margin.
            this.btCancel.Size = new Size((this.Width - 18) / 2, 50);
            this.btEnter.Size = new Size(this.btCancel.Width, 50);
            this.btEnter.Location = new Point(6, this.Height - this.btEnter.Height - 7);
            this.btCancel.Location = new Point(this.btEnter.Right + 6, this.btEnter.Top);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ClassicButton CreateKey(string name, string text, EventHandler click)
        {
            ClassicButton key = new ClassicButton();
            key.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            key.HierarchyUI = HierarchyUI.Primary;
            key.Name = name;
            key.Text = text;
            key.UsesTheme = true;
            key.Click += click;
            // A quick second tap arrives as DoubleClick, so it types again.
            key.DoubleClick += click;
            this.Controls.Add(key);
            return key;
        }

        /// <summary>
        /// The keys are created first, and Size is set before Resize is hooked. So the layout is
        /// run once by a direct call at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // textArea
            // 
            this.textArea = new EditableLabel();
            this.textArea.Enabled = false;
            this.textArea.IsFontSizeAdaptable = false;
            this.textArea.Name = "textArea";
            this.textArea.UsesTheme = true;
            this.Controls.Add(this.textArea);
            for (int i = 0; i < 10; i++)
            {
                this.digitButtons[i] = this.CreateKey("bt" + i, i.ToString(), this.BtDigit_Click);
            }
            this.btDot = this.CreateKey("btDot", ".", this.BtDot_Click);
            this.btMinus = this.CreateKey("btMinus", "-", this.BtMinus_Click);
            this.btBackspace = this.CreateKey("btBackspace", string.Empty, this.BtBackspace_Click);
            this.btEnter = this.CreateKey("btEnter", "Enter", this.BtEnter_Click);
            this.btCancel = this.CreateKey("btCancel", "Cancel", this.BtCancel_Click);
            // 
            // KeypadNumber
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Font = new Font("Leelawadee", 10F, FontStyle.Bold);
            this.Name = "KeypadNumber";
            this.Size = new Size(263, 337);
            this.Resize += new EventHandler(this.KeypadNumber_Resize);
            this.ResumeLayout(false);
            this.KeypadNumber_Resize(this, EventArgs.Empty);
        }
    }
}
