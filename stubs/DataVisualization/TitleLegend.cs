// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Chart titles.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A text above the plot. ZedGraph has one pane title, so all titles are drawn there one per
    /// line.
    /// </summary>
    public class Title : ChartNamedElement
    {
        public Title(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; }
    }
}
