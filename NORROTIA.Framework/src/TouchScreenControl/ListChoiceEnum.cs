using System;
using System.Collections.Generic;

namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// An enum value picked from its members' descriptions. ToString gives the description, which
    /// SetValue(string) reads back; SetValue(int) picks by position.
    /// </summary>
    public class ListChoiceEnum<T> : IListChoice where T : struct
    {
        private T value;

        public ListChoiceEnum()
        {
        }

        public ListChoiceEnum(T value)
        {
            this.value = value;
        }

        public event EventHandler Update;

        public T Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                if (this.Update != null)
                {
                    this.Update(this, EventArgs.Empty);
                }
            }
        }

        public List<string> GetChoices()
        {
            List<string> choices = new List<string>();
            foreach (object item in Toolbox.GetEnumItem(this.value))
            {
                choices.Add(Toolbox.GetEnumDescription(item));
            }
            return choices;
        }

        /// <summary>
        /// Takes the member whose description (or name) is <paramref name="choice"/>; an unknown
        /// text leaves the value unchanged.
        /// </summary>
        public void SetValue(string choice)
        {
            foreach (object item in Toolbox.GetEnumItem(this.value))
            {
                if (Toolbox.GetEnumDescription(item) == choice || item.ToString() == choice)
                {
                    this.Value = (T)item;
                    return;
                }
            }
        }

        /// <summary>
        /// Takes the member at <paramref name="index"/> in declaration order; an index out of
        /// range leaves the value unchanged.
        /// </summary>
        public void SetValue(int index)
        {
            Enum[] items = Toolbox.GetEnumItem(this.value);
            if (index >= 0 && index < items.Length)
            {
                this.Value = (T)(object)items[index];
            }
        }

        public override string ToString()
        {
            return Toolbox.GetEnumDescription(this.value);
        }
    }
}
