/*
 * Shows a modem's state from a GprsWrapper as a row of coloured labels and a signal meter.
 * UpdateStatus is the single refresh path. Construction with a wrapper, the Gprs setter and
 * ChangeColor all call it. It first marshals itself onto the UI thread, then reveals detail in
 * stages: presence, then signal strength or a "no signal" label, then SIM registration. The
 * parameterless constructor leaves the wrapper null, so Gprs must be set before UpdateStatus is
 * called directly.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using NORROTIA.Framework.Wrapper;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Summary description for ModemStatus.
    /// </summary>
    public class ModemStatus : ABS_CustomControl
    {
        #region Attributes

        /// <summary>
        /// Static, so every ModemStatus shares these green and red status backgrounds.
        /// </summary>
        private static Color backColorOK = Color.Green;
        private static Color backColorFail = Color.Red;
        private static Color foreColorOK = Color.White;
        private static Color foreColorFail = Color.Black;
        private GprsWrapper gprs;
        private bool showDbm;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomLabel label1;
        private CustomLabel lbPresent;
        private CustomLabel lbHasSignal;
        private CustomLabel lbRegister;
        public GprsSignalMeter gprsSignalMeter;

        #endregion

        #region Constructors

        public ModemStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No null check is made here, unlike the setter, and UpdateStatus reads the wrapper
        /// immediately, so a null argument fails at construction.
        /// </summary>
        public ModemStatus(GprsWrapper gprs)
        {
            InitializeComponent();
            this.gprs = gprs;
            this.UpdateStatus();
        }

        #endregion

        #region Properties

        public GprsWrapper Gprs
        {
            get { return gprs; }
            set
            {
                // A null assignment is ignored; the previous wrapper and the current display are
                // kept.
                if (value == null)
                    return;
                this.gprs = value;
                this.UpdateStatus();
            }
        }

        public bool ShowDbm
        {
            get { return showDbm; }
            set { showDbm = value; }
        }

        #endregion

        #region Methods

        public override void ChangeColor()
        {
            base.ChangeColor();

            // After a theme change, the status colours are re-applied only when a wrapper exists.
            if (Gprs != null)
                this.UpdateStatus();
        }

        public void UpdateStatus()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run UpdateStatus again; the return stops
                // the worker thread from touching the labels itself.
                this.Invoke(new DgVV(UpdateStatus));
                return;
            }

            // Reads the wrapper's flags on every call, so the labels reflect its state at that
            // moment.
            if (Gprs.IsPresent)
            {
                this.lbPresent.Text = "Modem found";
                this.lbPresent.BackColor = backColorOK;

                gprsSignalMeter.Visible = true;
                if (Gprs.HasSignal)
                {
                    this.lbRegister.Visible = true;
                    gprsSignalMeter.Visible = true;
                    this.lbHasSignal.Visible = false;

                    // Signal power is read and passed to the meter only when the modem reports a
                    // signal.
                    this.gprsSignalMeter.SetSignalPower(Gprs.SignalPower);
                    if (Gprs.IsRegistered)
                    {
                        this.lbRegister.Text = "SIM Card OK";
                        this.lbRegister.BackColor = backColorOK;
                    }

                    else
                    {
                        this.lbRegister.Text = "No SIM card";
                        this.lbRegister.BackColor = backColorFail;
                    }
                }
                else
                {
                    // The meter and the "No Signal" label share the same position, so exactly one
                    // of them is visible here.
                    this.gprsSignalMeter.Visible = false;
                    this.lbHasSignal.Visible = true;
                    this.lbRegister.Visible = false;
                }
            }

            else
            {
                // With no modem, only the presence label remains visible and it is painted red.
                this.lbPresent.Text = "Modem not found";
                this.lbPresent.BackColor = backColorFail;
                this.gprsSignalMeter.Visible = false;
                this.lbHasSignal.Visible = false;
                this.lbRegister.Visible = false;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new PRIRORA.Controls.CustomLabel();
            this.lbPresent = new PRIRORA.Controls.CustomLabel();
            this.lbHasSignal = new PRIRORA.Controls.CustomLabel();
            this.lbRegister = new PRIRORA.Controls.CustomLabel();
            this.gprsSignalMeter = new NORROTIA.Framework.Wrapper.GprsSignalMeter();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BaseHeight = 0;
            this.label1.Font = new System.Drawing.Font("Leelawadee", 13F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(192)), ((System.Byte)(216)));
            this.label1.HasShadow = false;
            this.label1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.label1.IsPartOfButton = false;
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.MinSize = new System.Drawing.Rectangle(2, 6, 126, 13);
            this.label1.MultiLine = false;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 45);
            this.label1.TabIndex = 5;
            this.label1.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.label1.TextDesignerOnly = "Modem Status :";
            this.label1.UseBaseHeight = false;
            this.label1.UsesTheme = true;
            // 
            // lbPresent
            // 
            this.lbPresent.BackColor = System.Drawing.Color.Transparent;
            this.lbPresent.BaseHeight = 0;
            this.lbPresent.Font = new System.Drawing.Font("Leelawadee", 11F, System.Drawing.FontStyle.Bold);
            this.lbPresent.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(192)), ((System.Byte)(216)));
            this.lbPresent.HasShadow = false;
            this.lbPresent.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.lbPresent.IsPartOfButton = false;
            this.lbPresent.Location = new System.Drawing.Point(178, 1);
            this.lbPresent.MinSize = new System.Drawing.Rectangle(13, 6, 127, 11);
            this.lbPresent.MultiLine = false;
            this.lbPresent.Name = "lbPresent";
            this.lbPresent.Size = new System.Drawing.Size(169, 45);
            this.lbPresent.TabIndex = 10;
            this.lbPresent.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.lbPresent.TextDesignerOnly = "Modem not found";
            this.lbPresent.UseBaseHeight = false;
            this.lbPresent.UsesTheme = true;
            // 
            // lbHasSignal
            // 
            this.lbHasSignal.BackColor = System.Drawing.Color.Transparent;
            this.lbHasSignal.BaseHeight = 0;
            this.lbHasSignal.Font = new System.Drawing.Font("Leelawadee", 11F, System.Drawing.FontStyle.Bold);
            this.lbHasSignal.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(192)), ((System.Byte)(216)));
            this.lbHasSignal.HasShadow = false;
            this.lbHasSignal.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.lbHasSignal.IsPartOfButton = false;
            this.lbHasSignal.Location = new System.Drawing.Point(353, 1);
            this.lbHasSignal.MinSize = new System.Drawing.Rectangle(15, 5, 70, 14);
            this.lbHasSignal.MultiLine = false;
            this.lbHasSignal.Name = "lbHasSignal";
            this.lbHasSignal.Size = new System.Drawing.Size(169, 45);
            this.lbHasSignal.TabIndex = 11;
            this.lbHasSignal.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.lbHasSignal.TextDesignerOnly = "No Signal";
            this.lbHasSignal.UseBaseHeight = false;
            this.lbHasSignal.UsesTheme = true;
            // 
            // lbRegister
            // 
            this.lbRegister.BackColor = System.Drawing.Color.Transparent;
            this.lbRegister.BaseHeight = 0;
            this.lbRegister.Font = new System.Drawing.Font("Leelawadee", 11F, System.Drawing.FontStyle.Bold);
            this.lbRegister.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(192)), ((System.Byte)(216)));
            this.lbRegister.HasShadow = false;
            this.lbRegister.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.lbRegister.IsPartOfButton = false;
            this.lbRegister.Location = new System.Drawing.Point(428, 1);
            this.lbRegister.MinSize = new System.Drawing.Rectangle(26, 5, 103, 14);
            this.lbRegister.MultiLine = false;
            this.lbRegister.Name = "lbRegister";
            this.lbRegister.Size = new System.Drawing.Size(169, 45);
            this.lbRegister.TabIndex = 12;
            this.lbRegister.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.lbRegister.TextDesignerOnly = "Not registered";
            this.lbRegister.UseBaseHeight = false;
            this.lbRegister.UsesTheme = true;
            // 
            // gprsSignalMeter
            // 
            this.gprsSignalMeter.BackColor = System.Drawing.Color.Red;
            this.gprsSignalMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.gprsSignalMeter.Location = new System.Drawing.Point(353, 1);
            this.gprsSignalMeter.Name = "gprsSignalMeter";
            this.gprsSignalMeter.Size = new System.Drawing.Size(69, 45);
            this.gprsSignalMeter.TabIndex = 4;
            // 
            // ModemStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gprsSignalMeter);
            this.Controls.Add(this.lbHasSignal);
            this.Controls.Add(this.lbPresent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbRegister);
            this.Name = "ModemStatus";
            this.Size = new System.Drawing.Size(800, 47);
            this.UsesTheme = true;
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Parameterless void delegate matching UpdateStatus, used to hand it to Invoke.
        /// </summary>
        private delegate void DgVV();
    }
}
