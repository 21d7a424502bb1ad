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

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A list of named elements: Add(name) creates and adds an element, the string indexer finds
    /// one by name, and an element added without a name is given one such as "Series1".
    /// </summary>
    public abstract class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart owner;
        private readonly string prefix;

        internal ChartNamedElementCollection(Chart owner, string prefix)
        {
            this.owner = owner;
            this.prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                {
                    throw new ArgumentException("No chart element named '" + name + "'.");
                }
                return item;
            }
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

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (string.IsNullOrEmpty(item.Name))
            {
                int number = Count + 1;
                while (FindByName(prefix + number) != null)
                {
                    number++;
                }
                item.Name = prefix + number;
            }
            item.Owner = owner;
            base.InsertItem(index, item);
            owner?.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Owner = null;
            item.Owner = owner;
            base.SetItem(index, item);
            owner?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            owner?.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            owner?.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart owner) : base(owner, "ChartArea")
        {
        }

        public ChartArea Add(string name)
        {
            var area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner, "Series")
        {
        }

        public Series Add(string name)
        {
            var series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner, "Title")
        {
        }

        /// <summary>Adds a title whose name and text are both the given string.</summary>
        public Title Add(string text)
        {
            var title = new Title(text);
            title.Name = text;
            Add(title);
            return title;
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart owner) : base(owner, "Legend")
        {
        }

        public Legend Add(string name)
        {
            var legend = new Legend(name);
            Add(legend);
            return legend;
        }
    }
}
