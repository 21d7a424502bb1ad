using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Table of level and flow points built from Cells sharing their borders: a header row, then
    /// one row per point. A tap selects a point's row; UpdateData writes a point's values.
    /// </summary>
    public class TableArray : ABS_CustomControl
    {
        private const int PointCount = 10;
        private const int ColumnCount = 3;

        private System.ComponentModel.IContainer components = null;

        private static readonly Color SelectedBackColor = Color.LightSteelBlue;

        private Cell[][] cells;

        /// <summary>
        /// The header row, then one collection per point.
        /// </summary>
        private CellCollection[] rows;

        private int indexSelected;

        public TableArray()
        {
            InitializeComponent();

            cells = new Cell[PointCount + 1][];
            rows = new CellCollection[PointCount + 1];
            for (int row = 0; row <= PointCount; row++)
            {
                cells[row] = new Cell[ColumnCount];
                for (int column = 0; column < ColumnCount; column++)
                {
                    Cell cell = new Cell(ref cells, row, column, new Size(0, 0), new SizeF(1f / ColumnCount, 1f / (PointCount + 1)));
                    cell.BackColor = Color.White;
                    cell.ForeColor = Color.Black;
                    cell.TextAlignment = TextAlignment.CenterCenter;
                    cell.IsLeftMost = column == 0;
                    cell.Tag = row - 1;
                    cell.Click += OnClick_cell;
                    cells[row][column] = cell;
                    Controls.Add(cell);
                }
                rows[row] = new CellCollection(ref cells[row]);
                cells[row][0].Text = row == 0 ? "Point" : row.ToString();
            }
            cells[0][1].Text = "Level";
            cells[0][2].Text = "Flow";
            rows[0].IsHeader = true;
            rows[0].IsTopMost = true;

            IndexSelected = 0;
            LayoutCells();
        }

        /// <summary>
        /// The point whose row is selected, from 0.
        /// </summary>
        public int IndexSelected
        {
            get { return indexSelected; }
            set
            {
                rows[indexSelected + 1].BackColor = Color.White;
                indexSelected = value;
                rows[indexSelected + 1].BackColor = SelectedBackColor;
            }
        }

        /// <summary>
        /// Shows the level and flow of the point <paramref name="index"/>.
        /// </summary>
        public void UpdateData(int index, double level, double flow)
        {
            cells[index + 1][1].Text = level.ToString("F2");
            cells[index + 1][2].Text = flow.ToString("F2");
        }

        private void OnClick_cell(object sender, EventArgs e)
        {
            int point = (int)((Cell)sender).Tag;
            if (point >= 0)
            {
                IndexSelected = point;
            }
        }

        /// <summary>
        /// Cells share a one pixel border with their neighbours, so each starts one pixel before
        /// the end of the previous one.
        /// </summary>
        private void LayoutCells()
        {
            Size baseSize = new Size((Width + ColumnCount - 1) / ColumnCount, (Height + PointCount) / (PointCount + 1));
            for (int row = 0; row <= PointCount; row++)
            {
                for (int column = 0; column < ColumnCount; column++)
                {
                    Cell cell = cells[row][column];
                    cell.BaseSize = baseSize;
                    cell.Bounds = new Rectangle(column * (baseSize.Width - 1), row * (baseSize.Height - 1), baseSize.Width, baseSize.Height);
                    cell.Reset();
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (cells != null)
            {
                LayoutCells();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Name = "TableArray";
            this.Size = new Size(534, 368);
            this.ResumeLayout(false);
        }
    }
}
