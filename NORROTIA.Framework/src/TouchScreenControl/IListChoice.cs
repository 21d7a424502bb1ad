using System;
using System.Collections.Generic;

namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// A value picked from a list of texts, as LinkableLabelList shows and edits it.
    /// </summary>
    public interface IListChoice
    {
        event EventHandler Update;

        List<string> GetChoices();

        void SetValue(string choice);

        string ToString();
    }
}
