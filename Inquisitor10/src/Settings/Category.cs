/*
 * A titled group of Setting rows; ToString returns only the title.
 */
using System.Collections.Generic;

namespace Inquisitor10.Settings
{
    public class Category
    {
        public Category(string title)
        {
            Title = title;
            // Private setter: callers add rows to this list, not replace it.
            Parameters = new List<Setting>();
        }

        public string Title { get; set; }

        public List<Setting> Parameters { get; private set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
