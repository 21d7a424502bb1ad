/*
 * Drives the keypad: Up and Down move the list selection one item at a time, Enter commits through
 * Saved, and Cancel restores previousValue. Every selection change refreshes which arrow buttons
 * are enabled. The resize handler fits the bottom buttons, the arrows and the list box to the
 * control's size.
 */
using System;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public partial class KeypadListUpDown : Keypad
    {
        private void BtCancel_Click(object sender, EventArgs e)
        {
            this.SelectedText = this.previousValue;
            this.OnValidate(e);
        }

        private void BtEnter_Click(object sender, EventArgs e)
        {
            this.Saved();
        }

        private void BtDown_Click(object sender, EventArgs e)
        {
            // From no selection (-1), Down selects the first item. At the last item it does
            // nothing.
            if (this.listBox.SelectedIndex + 1 < this.listBox.Items.Count)
            {
                this.listBox.SelectedIndex += 1;
                this.EnableUpDown();
            }
        }

        private void BtUp_Click(object sender, EventArgs e)
        {
            if (this.listBox.SelectedIndex - 1 >= 0)
            {
                this.listBox.SelectedIndex -= 1;
                this.EnableUpDown();
            }
        }

        /// <summary>
        /// Up is disabled only at index 0, and Down only at the last index. With an empty list, -1
        /// equals Count - 1, so Down is disabled while Up stays enabled.
        /// </summary>
        private void EnableUpDown()
        {
            if (this.listBox.SelectedIndex == 0)
            {
                this.btUp.Enabled = false;
            }
            else
            {
                this.btUp.Enabled = true;
            }

            if (this.listBox.SelectedIndex == this.listBox.Items.Count - 1)
            {
                this.btDown.Enabled = false;
            }
            else
            {
                this.btDown.Enabled = true;
            }
        }

        private void KeyPadUpDown_Resize(object sender, EventArgs e)
        {
            // Example for 316 by 362: the bottom buttons are (316 - 18) / 2 = 149 wide and 50
            // high. Enter sits at x 6 and Cancel at x 161, both at y 305, with 6-pixel gaps, and
            // the list box gets height 305 - 6 = 299.
            this.btCancel.Size = new System.Drawing.Size((this.Width - 18) / 2, 50);
            this.btEnter.Size = new System.Drawing.Size(this.btCancel.Width, 50);

            this.btEnter.Location = new System.Drawing.Point(6, this.Height - this.btEnter.Height - 7);
            this.btCancel.Location = new System.Drawing.Point(this.btEnter.Left + this.btEnter.Width + 6, this.Height - this.btCancel.Height - 7);

            this.btUp.Size = new System.Drawing.Size(this.Width / 4, this.listBox.Height / 4);
            this.btDown.Size = new System.Drawing.Size(this.Width / 4, this.listBox.Height / 4);

            this.btUp.Location = new System.Drawing.Point(this.Width - this.btUp.Width, ((this.listBox.Top + this.listBox.Height) / 2) - 5 - this.btUp.Height);
            this.btDown.Location = new System.Drawing.Point(this.Width - this.btDown.Width, ((this.listBox.Top + this.listBox.Height) / 2) + 5);

            this.listBox.Height = this.Height - this.btEnter.Height - 12;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Size = new System.Drawing.Size(this.btDown.Left - 6, this.btEnter.Top - 6);
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Arrow state is updated before subscribers are told of the change.
            this.EnableUpDown();
            this.OnSelectedIndexChanged(e);
        }
    }
}
