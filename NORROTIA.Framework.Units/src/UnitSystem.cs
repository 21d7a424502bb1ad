/*
 * Attribute tagging an enum member with the eUnitSystem it belongs to.
 */
using System;

namespace NORROTIA.Framework.Units
{
    public class UnitSystem : Attribute
    {
        public eUnitSystem Text;

        public UnitSystem(eUnitSystem text)
        {
            this.Text = text;
        }
    }
}
