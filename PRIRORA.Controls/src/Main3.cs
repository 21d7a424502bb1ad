/*
 * Test form holding a TableArray and one button. Each click raises a running value by 0.01 and
 * writes that value, with the value plus 0.5, into whichever index the table currently has
 * selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PRIRORA.Controls;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Summary description for Main3.
    /// </summary>
    public class Main3 : System.Windows.Forms.Form
    {
        #region Attributes

        /// <summary>
        /// Starts at 0, so the first click sends 0.01 and 0.51, and the second sends 0.02 and 0.52.
        /// </summary>
        private double value;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableArray tableArray1;
        private ClassicButton classicButton1;
        #endregion

        #region Constructors

        public Main3()
        {
            InitializeComponent();
        }
        #endregion

        private void classicButton1_Click(object sender, EventArgs e)
        {
            this.value += 0.01;
            // The index is read when the click happens, so changing the selection between clicks
            // updates a different entry.
            this.tableArray1.UpdateData(tableArray1.IndexSelected, value, this.value+0.5);
        }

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
            this.tableArray1 = new PRIRORA.Controls.TableArray();
            this.classicButton1 = new PRIRORA.Controls.ClassicButton();
            this.SuspendLayout();
            // 
            // tableArray1
            // 
            this.tableArray1.BackColor = System.Drawing.Color.White;
            this.tableArray1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.tableArray1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.tableArray1.IsFlat = true;
            this.tableArray1.Location = new System.Drawing.Point(3, 3);
            this.tableArray1.Name = "tableArray1";
            this.tableArray1.Size = new System.Drawing.Size(534, 368);
            this.tableArray1.TabIndex = 0;
            this.tableArray1.TextDesignerOnly = "";
            this.tableArray1.UsesTheme = false;
            // 
            // classicButton1
            // 
            this.classicButton1.CornerRadius = 3;
            this.classicButton1.DeltaShadowLuminosity = 20;
            this.classicButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.classicButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.classicButton1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.classicButton1.IsFontSizeAdaptable = true;
            this.classicButton1.IsPressed = false;
            this.classicButton1.IsSelected = false;
            this.classicButton1.Location = new System.Drawing.Point(251, 394);
            this.classicButton1.MaxDeltaGradient = 15;
            this.classicButton1.Name = "classicButton1";
            this.classicButton1.RatioTextArea = 0.75F;
            this.classicButton1.ShadowHeigth = 2;
            this.classicButton1.Size = new System.Drawing.Size(187, 43);
            this.classicButton1.TabIndex = 1;
            this.classicButton1.Text = "update selected field";
            this.classicButton1.UsesTheme = false;
            this.classicButton1.Click += new System.EventHandler(this.classicButton1_Click);
            // 
            // Main3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.classicButton1);
            this.Controls.Add(this.tableArray1);
            this.Name = "Main3";
            this.Text = "Main3";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
