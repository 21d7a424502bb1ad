// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Base class of the named chart elements and the named collections of the Chart control.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>An element of a chart that has a name and repaints its chart when it changes.</summary>
    public abstract class ChartNamedElement
    {
        private string name = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; }
        }

        /// <summary>The chart holding this element, or null while it is in no chart.</summary>
        internal Chart Owner { get; set; }

        internal void Invalidate()
        {
            Owner?.Invalidate();
        }
    }

    /// <summary>A list of named elements that hands them its chart as they are added.</summary>
    public abstract class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart owner;

        internal ChartNamedElementCollection(Chart owner)
        {
            this.owner = owner;
        }

        public T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            item.Owner = owner;
            base.InsertItem(index, item);
            owner?.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart owner) : base(owner)
        {
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner)
        {
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner)
        {
        }
    }
}
