using System;

namespace PRIRORA.Controls
{
    /// <summary>
    /// CellCollectionClass.
    /// </summary>
    public class CellCollection
    {
        /// <summary>
        /// Holds the caller's array itself, not a copy, so assignments through the indexer show up
        /// in that array and in every other holder of it.
        /// </summary>
        private Cell[] cells;

        /// <summary>
        /// CellCollection constructor
        /// </summary>
        /// <param name="cells">Cell collection</param>
        public CellCollection(ref Cell[] cells)
        {
            this.cells = cells;
        }

        /// <summary>
        /// Back color of the cells
        /// </summary>
        public System.Drawing.Color BackColor
        {
            set
            {
                // The group-wide properties are write-only because cells may hold different values
                // and there is no single value to return; each setter copies one value to every
                // cell in array order, and an empty array leaves everything unchanged.
                foreach (Cell cll in this.cells)
                {
                    // A null element throws NullReferenceException here, after the cells before it
                    // have already been changed.
                    cll.BackColor = value;
                }
            }
        }


        /// <summary>
        /// Left border thickness
        /// </summary>
        public float LeftThickness
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.LeftThickness = value;
                }
            }
        }

        /// <summary>
        /// Right border thickness
        /// </summary>
        public float RightThickness
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.RightThickness = value;
                }
            }
        }

        /// <summary>
        /// Top border thickness
        /// </summary>
        public float TopThickness
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.TopThickness = value;
                }
            }
        }

        /// <summary>
        /// Bottom border thickness
        /// </summary>
        public float BottomThickness
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.BottomThickness = value;
                }
            }
        }

        /// <summary>
        /// Group of cells column span
        /// </summary>
        public int ColumnSpan
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.ColumnSpan = value;
                }
            }
        }

        /// <summary>
        /// Group of cells row span
        /// </summary>
        public int RowSpan
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.RowSpan = value;
                }
            }
        }

        /// <summary>
        /// Group of cells is left most property
        /// </summary>
        public bool IsLeftMost
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.IsLeftMost = value;
                }
            }
        }

        /// <summary>
        /// Group of cells is top most property
        /// </summary>
        public bool IsTopMost
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.IsTopMost = value;
                }
            }
        }

        /// <summary>
        /// Group of cells is header property
        /// </summary>
        public bool IsHeader
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.IsHeader = value;
                }
            }
        }

        /// <summary>
        /// Group of cells is visible property
        /// </summary>
        public bool IsVisible
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.IsVisible = value;
                }
            }
        }

        /// <summary>
        /// Text in the group of cells
        /// </summary>
        public string Text
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.Text = value;
                }
            }
        }

        /// <summary>
        /// Text alignment in the group of cells
        /// </summary>
        public TextAlignment TextAlignment
        {
            set
            {
                foreach (Cell cll in this.cells)
                {
                    cll.TextAlignment = value;
                }
            }
        }

        /// <summary>
        /// Cell in the specified index
        /// </summary>
        /// <param name="index">Index</param>
        public Cell this[int index]
        {
            get { return this.cells[index]; }
            // Replaces the slot in the shared array, so later group-wide setters and BringToFront
            // or SendToBack act on the new cell; an index outside 0 to Length - 1 throws
            // IndexOutOfRangeException.
            set { this.cells[index] = value; }
        }

        /// <summary>
        /// Set cells to front
        /// </summary>
        public void BringToFront()
        {
            // Cells are raised in array order, so the last cell in the array ends up frontmost of
            // the group.
            foreach (Cell cll in this.cells)
            {
                cll.BringToFront();
            }
        }

        /// <summary>
        /// Set the cells to the back
        /// </summary>
        public void SendToBack()
        {
            // Each cell goes to the back in turn, so the last cell in the array ends up backmost,
            // which reverses the group's relative order.
            foreach (Cell cll in this.cells)
            {
                cll.SendToBack();
            }
        }
    }
}
