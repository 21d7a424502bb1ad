/*
 * Grid cell label that draws its own borders and keeps them in step with its neighbours in a
 * shared jagged array indexed [row][column]. Setting one side's thickness copies the value to the
 * matching side of the adjacent cell, and a static flag stops the copy from bouncing back. Row and
 * column spans resize the cell in base-size steps and hide the cells it covers by giving them a
 * span of zero. Painting first lets CustomLabel draw the cached text, then strokes the four
 * borders in the fore colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NORROTIA.Framework.TouchScreenControl;
using System.Xml.Serialization;
using NORROTIA.Framework;

namespace PRIRORA.Controls
{
    public class Cell : CustomLabel
    {
        /// <summary>
        /// Shared by every Cell. While one setter copies a thickness to its neighbour, the
        /// neighbour's setter sees true and stores its value without copying back. So setting Left
        /// on (r,c) updates Right on (r,c-1) and stops there.
        /// </summary>
        static bool isChangingThickness;
        
        #region Component designer

        private System.ComponentModel.IContainer components = null;
        
        public Cell()
        { rowNumber = 0; columnNumber = 0; }
        
        /// <summary>
        /// Every cell built for one grid receives the same array reference, so each can reach its
        /// neighbours. BaseSize is the one-column, one-row size that the span arithmetic
        /// multiplies.
        /// </summary>
        public Cell(ref Cell[][] siblings, int rowNumber, int columnNumber, Size baseSize, SizeF proportions)
        {
            this.siblings = siblings;
            this.rowNumber = rowNumber;
            this.columnNumber = columnNumber;
            BaseSize = baseSize;
            Proportions = proportions;
        }
        
        public int RowNumber {
            get { return rowNumber; }
            set { rowNumber = value; }
        }
        public int ColumnNumber{
            get { return columnNumber; }
            set { columnNumber = value; }
        }
        
        public Size BaseSize {
            get { return baseSize; }
            set { baseSize = value; }
        }
        public SizeF Proportions {
            get { return proportions; }
            set { proportions = value; }
        }
        public float LeftThickness {
            get {
                return leftThickness;
            }
            set {
                leftThickness = value;
                if (!isChangingThickness) {
                    isChangingThickness = true;
                    
                    // The bare catch absorbs any exception from the neighbour lookup or
                    // assignment, such as column 0 having no left neighbour at the grid edge.
                    try { siblings[RowNumber][ColumnNumber-1].RightThickness = value; }
                    catch {}
                    
                    isChangingThickness = false;
                }
            }
        }
        public float RightThickness {
            get {
                return rightThickness;
            }
            set {
                rightThickness = value;
                if (!isChangingThickness) {
                    isChangingThickness = true;
                    
                    try { siblings[RowNumber][ColumnNumber+1].LeftThickness = value; }
                    catch {}
                    
                    isChangingThickness = false;
                }
            }
        }
        public float TopThickness {
            get {
                return topThickness;
            }
            set {
                topThickness = value;
                if (!isChangingThickness) {
                    isChangingThickness = true;
                    
                    try { siblings[RowNumber-1][ColumnNumber].BottomThickness = value; }
                    catch {}
                    
                    isChangingThickness = false;
                }
            }
        }
        public float BottomThickness {
            get {
                return bottomThickness;
            }
            set {
                bottomThickness = value;
                if (!isChangingThickness) {
                    isChangingThickness = true;
                    
                    try { siblings[RowNumber+1][ColumnNumber].TopThickness = value; }
                    catch {}
                    
                    isChangingThickness = false;
                }
            }
        }
        
        public int ColumnSpan {
            get {
                return columnSpan;
            }
            set {
                columnSpan = value;
                // A span of zero marks a cell covered by another cell's span, and such a cell is
                // hidden.
                Visible = columnSpan == 0 ? false : true;
                // Each extra column adds BaseSize.Width minus one pixel. A width of 20 with span 3
                // gives 20*3-3+1 = 58, and span 0 gives 1.
                Size = new Size(BaseSize.Width*columnSpan-columnSpan+1,Height);
                
                // Gives the next value-1 cells in the row a span of 0; indexes past the last
                // column are skipped through the caught exception. Cells hidden by an earlier,
                // larger span stay hidden until their own span is set again.
                for (int i = ColumnNumber+1; i < ColumnNumber + value; i++) {
                    try { siblings[RowNumber][i].ColumnSpan = 0; }
                    catch (IndexOutOfRangeException) {}
                }
            }
        }
        public int RowSpan {
            get {
                return rowSpan;
            }
            set {
                rowSpan = value;
                Visible = rowSpan == 0 ? false : true;
                // Height follows the same rule as width: a base height of 20 with span 2 gives 39.
                Size = new Size(Width,BaseSize.Height*rowSpan-rowSpan+1);
                
                // Hides the cells below in the same column; rows past the end of the grid are
                // skipped.
                for (int i = RowNumber+1; i < RowNumber + value; i++) {
                    try{ siblings[i][ColumnNumber].RowSpan = 0; }
                    catch (IndexOutOfRangeException) {}
                }
            }
        }
        public bool IsHeader {
            get {
                return isHeader;
            }
            set {
                isHeader = value;
                if (isHeader) {
                    // A new Font is built with the same name and size; only the style changes.
                    Font = new Font(Font.Name, Font.Size, FontStyle.Bold);
                }
                else {
                    Font = new Font(Font.Name, Font.Size, FontStyle.Regular);
                }
            }
        }
        
        /// <summary>
        /// Separate from Control.Visible. Setting false clears the text at once, and the Text
        /// setter below keeps it empty while this stays false.
        /// </summary>
        public bool IsVisible {
            get {
                return isVisible;
            }
            set {
                isVisible = value;
                if (!isVisible) {
                    base.Text = string.Empty;
                }
            }
        }
        
        public bool IsLeftMost {
            get {
                return isLeftMost;
            }
            set {
                isLeftMost = value;
            }
        }
        public bool IsTopMost {
            get {
                return isTopMost;
            }
            set {
                isTopMost = value;
            }
        }

        /// <summary>
        /// Hides CustomLabel.Text with new, so the visibility check applies only when the cell is
        /// used through a Cell reference. The value is stored through the base setter, which clears
        /// the cached bitmap when the text changes.
        /// </summary>
        public new string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = IsVisible ? value : string.Empty;
            }
        }
        
        public override void ChangeColor()
        {
            base.ChangeColor();
            if(!IsPartOfButton)
            {
                // The style is looked up by the base type (CustomLabel for a plain Cell). It
                // replaces the style that the base call just loaded for the cell's own type, and
                // any failure falls back to a default StyleLabel.
                try { this.k = new StyleLabel((StyleLabel)(ThemeCollection.Instance.GetStyle(this.GetType().BaseType, this.HierarchyUI))); }
                catch { this.k = new StyleLabel(); }
            }
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base OnPaint draws the cached text bitmap first, so the border lines end up on
            // top of it.
            base.OnPaint(e);
            
            if (TopThickness > 0) {
                using (Pen penTop = new Pen(ForeColor, TopThickness)) {

                // On the top-most cell the line is drawn one pixel inside the edge; other cells
                // use row 0.
                if (IsTopMost) e.Graphics.DrawLine(penTop, 0, 1, Width, 1);
                else           e.Graphics.DrawLine(penTop, 0, 0, Width, 0);
                }
            }
            if (BottomThickness > 0) {
                using (Pen penBottom = new Pen(ForeColor, BottomThickness)) {

                // Height-1 here and Width-1 below are the last pixel row and column inside the
                // control.
                e.Graphics.DrawLine(penBottom, 0, Height-1, Width, Height-1);
                }
            }
            if (LeftThickness > 0) {
                using (Pen penLeft = new Pen(ForeColor, LeftThickness)) {

                // Left-most cells get the same one-pixel inset on the left edge.
                if (IsLeftMost) e.Graphics.DrawLine(penLeft, 1, 0, 1, Height);
                else            e.Graphics.DrawLine(penLeft, 0, 0, 0, Height);
                }
            }
            if (RightThickness > 0) {
                using (Pen penRight = new Pen(ForeColor, RightThickness)) {

                e.Graphics.DrawLine(penRight, Width-1, 0, Width-1, Height);
                }
            }
        }
        #endregion
        
        #region private fields
        /// <summary>
        /// Jagged grid shared by all cells of one table. It is null for cells made with the
        /// parameterless constructor.
        /// </summary>
        private Cell[][] siblings;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private bool isHeader;
		
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        private bool isLeftMost;
        private bool isTopMost;
        private Size baseSize = new Size();
        private SizeF proportions = new SizeF();
        private bool isVisible = true;
        /// <summary>
        /// Span and thickness start at 1: one column, one row and one-pixel borders on every side.
        /// </summary>
        private int columnSpan = 1;
        private int rowSpan = 1;
        private float leftThickness = 1;
        private float rightThickness = 1;
        private float topThickness = 1;
        private float bottomThickness = 1;
        private int columnNumber;
        private int rowNumber;
        
        #endregion
        
    }
}
