// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Chart titles and legends.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A text above the plot. ZedGraph has one pane title, so all titles are drawn there one per
    /// line, in the first title's font and colour; Docking is kept but the text always goes on top.
    /// </summary>
    public class Title : ChartNamedElement
    {
        public Title()
        {
            Text = string.Empty;
            Font = new Font("Microsoft Sans Serif", 8f);
            ForeColor = Color.Black;
            Docking = Docking.Top;
            Visible = true;
        }

        public Title(string text) : this()
        {
            Text = text ?? string.Empty;
        }

        public Title(string text, Docking docking) : this(text)
        {
            Docking = docking;
        }

        public string Text { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Docking Docking { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>The list of series names and colours; drawn only if the chart has one.</summary>
    public class Legend : ChartNamedElement
    {
        public Legend()
        {
            Docking = Docking.Right;
            Enabled = true;
            Font = new Font("Microsoft Sans Serif", 8f);
        }

        public Legend(string name) : this()
        {
            Name = name;
        }

        public Docking Docking { get; set; }

        public bool Enabled { get; set; }

        public Font Font { get; set; }
    }
}
