/*
 * Declares one method that takes paint arguments and a point, for background painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public interface IPaintControl
    {
        void InvokePaintBackground(PaintEventArgs e, Point location);    
    }
}
