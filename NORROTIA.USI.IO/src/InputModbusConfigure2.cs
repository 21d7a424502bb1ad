/*
 * Shows a fixed dialog for configuring a Modbus probe input through a RalvavikWrapper. Address,
 * parameter and filter length edits are written straight into the wrapper. An address change
 * writes the new address and then reconnects through CheckConnection. CheckConnection rebuilds the
 * parameter list, fills in the probe type and serial number, and shows the parameter, serial and
 * length controls only when the connection reports OK. It detaches the list and length handlers
 * while it repopulates those controls, so values it sets itself are not written back to the
 * wrapper.
 */
namespace NORROTIA.USI.IO
{
    using NORROTIA.USI.IO.Modbus;
    using PRIRORA.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InputModbusConfigure2 : CustomForm
    {
        private IContainer components;
        private RalvavikWrapper input;
        private CustomLabel lbAddress;
        private CustomLabel lbLength;
        private CustomLabel lbParam;
        private CustomLabel lbSerNum;
        private CustomLabel lbSerNumVal;
        private CustomLabel lbType;
        private CustomLabel lbTypeVal;
        private ClassicButton btExit;
        private KeypadNumber keypadNum;
        private LinkableLabelNumUnit lnAddress;
        private LinkableLabelNumUnit lnLength;
        private LinkableLabelString lsParam;
        private KeypadListUpDown keypadList;

        /// <summary>
        /// InitializeComponent runs first, so the limits set here replace the designer values; for
        /// example, the length maximum of 247 becomes 50. The address value is loaded before its
        /// ValueChanged handler is attached, so loading it does not write back or reconnect.
        /// </summary>
        public InputModbusConfigure2(RalvavikWrapper input)
        {
            this.InitializeComponent();
            this.input = input;
            this.lnAddress.Minimum = 1.0;
            this.lnAddress.Maximum = 247.0;
            this.lnAddress.ValueInBase = (double) this.input.UnitAddress;
            this.lnAddress.SetKeypad(this.keypadNum);
            this.lnAddress.ValueChanged += new EventHandler(this.BenAddress_ValueChanged);
            this.lsParam.SetKeypad(this.keypadList);
            this.lnLength.Minimum = 1.0;
            this.lnLength.Maximum = 50.0;
            this.lnLength.SetKeypad(this.keypadNum);
            this.CheckConnection();
            base.UsesTheme = true;
        }

        private void BelParameter_TextChanged(object sender, EventArgs e)
        {
            this.input.SelectedParam = this.lsParam.SelectedIndex;
        }

        private void BenAddress_ValueChanged(object sender, EventArgs e)
        {
            // The address range of 1 to 247 fits in a byte, so the cast keeps the value.
            this.input.UnitAddress = (byte) this.lnAddress.ValueInBase;
            this.CheckConnection();
        }

        private void BenFilterlength_ValueChanged(object sender, EventArgs e)
        {
            this.input.SetAverageLength((int) this.lnLength.ValueInBase);
        }

        private void CheckConnection()
        {
            // On the first call, from the constructor, neither handler is attached yet; removing a
            // delegate that is not attached does nothing.
            RalvavikWrapper.ConnectionStatus status = this.input.Connect();
            this.lsParam.GetDataSource().Clear();
            this.lsParam.ValueChanged -= new EventHandler(this.BelParameter_TextChanged);
            this.lnLength.ValueChanged -= new EventHandler(this.BenFilterlength_ValueChanged);
            if (status == RalvavikWrapper.ConnectionStatus.OK)
            {
                this.lbTypeVal.Text = this.input.GetProbeType().ToString();
                this.lbSerNumVal.Text = this.input.GetSerialNumber();
                // Only assigned parameters are listed, so SelectedParam counts positions among
                // assigned parameters, not indexes into Parameters.
                foreach (RalvavikParameter parameter in this.input.Parameters)
                {
                    if (parameter.IsAssigned())
                    {
                        this.lsParam.GetDataSource().Add(parameter.GetName() + " (" + parameter.GetUnit() + ")");
                    }
                }
                // A stored index past the list end falls back to the first entry; for example,
                // SelectedParam 3 with two assigned parameters selects index 0.
                if (this.input.SelectedParam >= this.lsParam.GetDataSource().Count)
                {
                    this.lsParam.SelectedIndex = 0;
                }
                else
                {
                    this.lsParam.SelectedIndex = this.input.SelectedParam;
                }
                this.lsParam.ValueChanged += new EventHandler(this.BelParameter_TextChanged);
                this.lnLength.ValueInBase = (double) this.input.GetAverageLength();
                this.lnLength.ValueChanged += new EventHandler(this.BenFilterlength_ValueChanged);
            }
            else
            {
                this.lbTypeVal.Text = "No probe detected";
                this.lsParam.GetDataSource().Add("none");
                this.lsParam.SelectedIndex = 0;
            }
            // The address, probe type and Exit controls stay visible in both cases.
            this.lbParam.Visible = this.lsParam.Visible = this.lbSerNumVal.Visible = this.lbLength.Visible = this.lnLength.Visible = this.lbSerNum.Visible = status == RalvavikWrapper.ConnectionStatus.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbAddress = new CustomLabel();
            this.lbType = new CustomLabel();
            this.lbSerNum = new CustomLabel();
            this.lbParam = new CustomLabel();
            this.lbLength = new CustomLabel();
            this.keypadNum = new KeypadNumber();
            this.btExit = new ClassicButton();
            this.lnAddress = new LinkableLabelNumUnit();
            this.lnLength = new LinkableLabelNumUnit();
            this.lsParam = new LinkableLabelString();
            this.keypadList = new KeypadListUpDown();
            this.lbTypeVal = new CustomLabel();
            this.lbSerNumVal = new CustomLabel();
            base.SuspendLayout();
            ((Control)this.lbAddress).BackColor = Color.Transparent;
            this.lbAddress.BaseHeight = 0;
            ((Control)this.lbAddress).Font = new Font("Leelawadee", 9f, FontStyle.Bold);
            ((Control)this.lbAddress).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbAddress.HasShadow = false;
            this.lbAddress.HierarchyUI = HierarchyUI.Container;
            this.lbAddress.IsFlat = true;
            this.lbAddress.IsPartOfButton = false;
            this.lbAddress.Location = new Point(3, 0x10);
            this.lbAddress.MinSize = new Rectangle(0x2d, 0x11, 0x35, 0x10);
            this.lbAddress.MultiLine = false;
            ((Control)this.lbAddress).Name = "lbAddress";
            ((Control)this.lbAddress).Size = new Size(100, 50);
            ((Control)this.lbAddress).TabIndex = 0x1b;
            this.lbAddress.TextAlignment = PRIRORA.Controls.TextAlignment.CenterLeft;
            this.lbAddress.TextDesignerOnly = "Address";
            this.lbAddress.UseBaseHeight = false;
            this.lbAddress.UsesTheme = true;
            ((Control)this.lbType).BackColor = Color.Transparent;
            this.lbType.BaseHeight = 0;
            ((Control)this.lbType).Font = new Font("Leelawadee", 9f, FontStyle.Bold);
            ((Control)this.lbType).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbType.HasShadow = false;
            this.lbType.HierarchyUI = HierarchyUI.Container;
            this.lbType.IsFlat = true;
            this.lbType.IsPartOfButton = false;
            this.lbType.Location = new Point(3, 0x48);
            this.lbType.MinSize = new Rectangle(0x18, 2, 0x4a, 0x10);
            this.lbType.MultiLine = false;
            ((Control)this.lbType).Name = "lbType";
            ((Control)this.lbType).Size = new Size(100, 20);
            ((Control)this.lbType).TabIndex = 0x1c;
            this.lbType.TextAlignment = PRIRORA.Controls.TextAlignment.CenterLeft;
            this.lbType.TextDesignerOnly = "Probe Type ";
            this.lbType.UseBaseHeight = false;
            this.lbType.UsesTheme = true;
            ((Control)this.lbSerNum).BackColor = Color.Transparent;
            this.lbSerNum.BaseHeight = 0;
            ((Control)this.lbSerNum).Font = new Font("Leelawadee", 9f, FontStyle.Bold);
            ((Control)this.lbSerNum).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbSerNum.HasShadow = false;
            this.lbSerNum.HierarchyUI = HierarchyUI.Container;
            this.lbSerNum.IsFlat = true;
            this.lbSerNum.IsPartOfButton = false;
            this.lbSerNum.Location = new Point(3, 0x62);
            this.lbSerNum.MinSize = new Rectangle(5, 2, 0x5d, 0x10);
            this.lbSerNum.MultiLine = false;
            ((Control)this.lbSerNum).Name = "lbSerNum";
            ((Control)this.lbSerNum).Size = new Size(100, 20);
            ((Control)this.lbSerNum).TabIndex = 0x1d;
            this.lbSerNum.TextAlignment = PRIRORA.Controls.TextAlignment.CenterLeft;
            this.lbSerNum.TextDesignerOnly = "Serial Number";
            this.lbSerNum.UseBaseHeight = false;
            this.lbSerNum.UsesTheme = true;
            ((Control)this.lbParam).BackColor = Color.Transparent;
            this.lbParam.BaseHeight = 0;
            ((Control)this.lbParam).Font = new Font("Leelawadee", 9f, FontStyle.Bold);
            ((Control)this.lbParam).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbParam.HasShadow = false;
            this.lbParam.HierarchyUI = HierarchyUI.Container;
            this.lbParam.IsFlat = true;
            this.lbParam.IsPartOfButton = false;
            this.lbParam.Location = new Point(3, 0x7c);
            this.lbParam.MinSize = new Rectangle(0x1d, 0x11, 0x45, 0x10);
            this.lbParam.MultiLine = false;
            ((Control)this.lbParam).Name = "lbParam";
            ((Control)this.lbParam).Size = new Size(100, 50);
            ((Control)this.lbParam).TabIndex = 30;
            this.lbParam.TextAlignment = PRIRORA.Controls.TextAlignment.CenterLeft;
            this.lbParam.TextDesignerOnly = "Parameter";
            this.lbParam.UseBaseHeight = false;
            this.lbParam.UsesTheme = true;
            ((Control)this.lbLength).BackColor = Color.Transparent;
            this.lbLength.BaseHeight = 0;
            ((Control)this.lbLength).Font = new Font("Leelawadee", 9f, FontStyle.Bold);
            ((Control)this.lbLength).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbLength.HasShadow = false;
            this.lbLength.HierarchyUI = HierarchyUI.Container;
            this.lbLength.IsFlat = true;
            this.lbLength.IsPartOfButton = false;
            this.lbLength.Location = new Point(3, 180);
            this.lbLength.MinSize = new Rectangle(15, 0x11, 0x53, 0x10);
            this.lbLength.MultiLine = false;
            ((Control)this.lbLength).Name = "lbLength";
            ((Control)this.lbLength).Size = new Size(100, 50);
            ((Control)this.lbLength).TabIndex = 0x1f;
            this.lbLength.TextAlignment = PRIRORA.Controls.TextAlignment.CenterLeft;
            this.lbLength.TextDesignerOnly = "Filter Length";
            this.lbLength.UseBaseHeight = false;
            this.lbLength.UsesTheme = true;
            ((Control)this.keypadNum).BackColor = Color.White;
            ((Control)this.keypadNum).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            this.keypadNum.HierarchyUI = HierarchyUI.Container;
            this.keypadNum.IsFlat = true;
            this.keypadNum.Location = new Point(0x112, 3);
            this.keypadNum.Maximum = 0.0;
            this.keypadNum.Minimum = 0.0;
            ((Control)this.keypadNum).Name = "keypadNum";
            this.keypadNum.Precision = 2;
            ((Control)this.keypadNum).Size = new Size(0xe9, 0x148);
            ((Control)this.keypadNum).TabIndex = 0x22;
            this.keypadNum.TextDesignerOnly = "";
            this.keypadNum.UsesTheme = true;
            this.keypadNum.Value = 0.0;
            ((Control)this.keypadNum).Visible = false;
            this.btExit.CornerRadius = 3;
            this.btExit.DeltaShadowLuminosity = 20;
            this.btExit.DialogResult = DialogResult.OK;
            ((Control)this.btExit).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            this.btExit.HierarchyUI = HierarchyUI.Container;
            this.btExit.Icon = IconCharset.disable;
            this.btExit.IconPos = IconPosition.Right;
            this.btExit.IsFontSizeAdaptable = false;
            this.btExit.IsPressed = false;
            this.btExit.IsSelected = false;
            this.btExit.Location = new Point(0x197, 0x169);
            this.btExit.MaxDeltaGradient = 15;
            ((Control)this.btExit).Name = "btExit";
            this.btExit.RatioTextArea = 0.75f;
            this.btExit.ShadowHeigth = 2;
            ((Control)this.btExit).Size = new Size(100, 50);
            ((Control)this.btExit).TabIndex = 0x23;
            this.btExit.Text = "Exit";
            this.btExit.UsesTheme = true;
            ((Control)this.lnAddress).BackColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lnAddress.BorderColor = Color.Blue;
            this.lnAddress.ConvertingFactorFromBaseToUnit = 1.0;
            this.lnAddress.CornerRadius = 3;
            this.lnAddress.DeltaShadowLuminosity = 20;
            this.lnAddress.EditFrameWidth = 2;
            this.lnAddress.EditMode = false;
            ((Control)this.lnAddress).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            this.lnAddress.HierarchyUI = HierarchyUI.Container;
            this.lnAddress.IsFontSizeAdaptable = false;
            ((Control)this.lnAddress).Location = new Point(0x6d, 0x10);
            this.lnAddress.MaxDeltaGradient = 15;
            this.lnAddress.Maximum = 247f;
            this.lnAddress.Minimum = 1f;
            ((Control)this.lnAddress).Name = "lnAddress";
            this.lnAddress.Precision = 0;
            this.lnAddress.RatioTextArea = 0.75f;
            this.lnAddress.ReadOnly = false;
            this.lnAddress.ShadowHeigth = 2;
            ((Control)this.lnAddress).Size = new Size(100, 50);
            ((Control)this.lnAddress).TabIndex = 0x24;
            this.lnAddress.Unit = "";
            this.lnAddress.UsesTheme = true;
            this.lnAddress.ValueInBase = 1.0;
            this.lnAddress.ValueInUnit = 1.0;
            ((Control)this.lnLength).BackColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lnLength.BorderColor = Color.Blue;
            this.lnLength.ConvertingFactorFromBaseToUnit = 1.0;
            this.lnLength.CornerRadius = 3;
            this.lnLength.DeltaShadowLuminosity = 20;
            this.lnLength.EditFrameWidth = 2;
            this.lnLength.EditMode = false;
            ((Control)this.lnLength).Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
            this.lnLength.HierarchyUI = HierarchyUI.Container;
            this.lnLength.IsFontSizeAdaptable = false;
            ((Control)this.lnLength).Location = new Point(0x6d, 180);
            this.lnLength.MaxDeltaGradient = 15;
            this.lnLength.Maximum = 247f;
            this.lnLength.Minimum = 1f;
            ((Control)this.lnLength).Name = "lnLength";
            this.lnLength.Precision = 0;
            this.lnLength.RatioTextArea = 0.75f;
            this.lnLength.ReadOnly = false;
            this.lnLength.ShadowHeigth = 2;
            ((Control)this.lnLength).Size = new Size(100, 50);
            ((Control)this.lnLength).TabIndex = 0x25;
            this.lnLength.Unit = "";
            this.lnLength.UsesTheme = true;
            this.lnLength.ValueInBase = 50.0;
            this.lnLength.ValueInUnit = 50.0;
            this.lsParam.CornerRadius = 3;
            this.lsParam.DeltaShadowLuminosity = 20;
            this.lsParam.EditFrameWidth = 2;
            ((Control)this.lsParam).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            this.lsParam.HierarchyUI = HierarchyUI.Container;
            this.lsParam.IsFontSizeAdaptable = false;
            ((Control)this.lsParam).Location = new Point(0x6d, 0x7c);
            this.lsParam.MaxDeltaGradient = 15;
            ((Control)this.lsParam).Name = "lsParam";
            this.lsParam.RatioTextArea = 0.75f;
            this.lsParam.ReadOnly = false;
            this.lsParam.SelectedIndex = -1;
            this.lsParam.ShadowHeigth = 2;
            ((Control)this.lsParam).Size = new Size(100, 50);
            ((Control)this.lsParam).TabIndex = 0x26;
            this.lsParam.Text = "linkableLabelString1";
            this.lsParam.UpdateOnSelection = true;
            this.lsParam.UsesTheme = true;
            this.lsParam.Value = "";
            ((Control)this.keypadList).BackColor = Color.White;
            ((Control)this.keypadList).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            this.keypadList.HierarchyUI = HierarchyUI.Container;
            this.keypadList.IsFlat = true;
            this.keypadList.Location = new Point(0x112, 3);
            ((Control)this.keypadList).Name = "keypadList";
            this.keypadList.SelectedIndex = -1;
            this.keypadList.SelectedText = "";
            ((Control)this.keypadList).Size = new Size(0xe9, 0x148);
            ((Control)this.keypadList).TabIndex = 0x27;
            this.keypadList.TextDesignerOnly = "";
            this.keypadList.UsesTheme = true;
            ((Control)this.keypadList).Visible = false;
            ((Control)this.lbTypeVal).BackColor = Color.Transparent;
            this.lbTypeVal.BaseHeight = 0;
            ((Control)this.lbTypeVal).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            ((Control)this.lbTypeVal).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbTypeVal.HasShadow = false;
            this.lbTypeVal.HierarchyUI = HierarchyUI.Container;
            this.lbTypeVal.IsFlat = true;
            this.lbTypeVal.IsPartOfButton = false;
            this.lbTypeVal.Location = new Point(0x6d, 0x48);
            this.lbTypeVal.MinSize = new Rectangle(2, 1, 0x84, 0x12);
            this.lbTypeVal.MultiLine = false;
            ((Control)this.lbTypeVal).Name = "lbTypeVal";
            ((Control)this.lbTypeVal).Size = new Size(0x9f, 20);
            ((Control)this.lbTypeVal).TabIndex = 40;
            this.lbTypeVal.TextAlignment = PRIRORA.Controls.TextAlignment.CenterRight;
            this.lbTypeVal.TextDesignerOnly = "No probe detected ";
            this.lbTypeVal.UseBaseHeight = false;
            this.lbTypeVal.UsesTheme = true;
            ((Control)this.lbSerNumVal).BackColor = Color.Transparent;
            this.lbSerNumVal.BaseHeight = 0;
            ((Control)this.lbSerNumVal).Font = new Font("Leelawadee", 10f, FontStyle.Bold);
            ((Control)this.lbSerNumVal).ForeColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.lbSerNumVal.HasShadow = false;
            this.lbSerNumVal.HierarchyUI = HierarchyUI.Container;
            this.lbSerNumVal.IsFlat = true;
            this.lbSerNumVal.IsPartOfButton = false;
            this.lbSerNumVal.Location = new Point(0x6d, 0x62);
            this.lbSerNumVal.MinSize = new Rectangle(2, 1, 0x4a, 0x12);
            this.lbSerNumVal.MultiLine = false;
            ((Control)this.lbSerNumVal).Name = "lbSerNumVal";
            ((Control)this.lbSerNumVal).Size = new Size(0x9f, 20);
            ((Control)this.lbSerNumVal).TabIndex = 0x29;
            this.lbSerNumVal.TextAlignment = PRIRORA.Controls.TextAlignment.CenterRight;
            this.lbSerNumVal.TextDesignerOnly = "12345678 ";
            this.lbSerNumVal.UseBaseHeight = false;
            this.lbSerNumVal.UsesTheme = true;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.ClientSize = new Size(510, 414);
            base.Controls.Add(this.lbSerNumVal);
            base.Controls.Add(this.lbTypeVal);
            base.Controls.Add(this.lsParam);
            base.Controls.Add(this.lnLength);
            base.Controls.Add(this.lnAddress);
            base.Controls.Add(this.btExit);
            base.Controls.Add(this.lbLength);
            base.Controls.Add(this.lbParam);
            base.Controls.Add(this.lbSerNum);
            base.Controls.Add(this.lbType);
            base.Controls.Add(this.lbAddress);
            base.Controls.Add(this.keypadList);
            base.Controls.Add(this.keypadNum);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "InputModbusConfigure2";
            this.Text = "Configure modbus input";
            base.ResumeLayout(false);
        }
    }
}
