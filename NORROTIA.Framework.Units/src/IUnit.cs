/*
 * Contract for a value held in a base unit, readable in a display unit, with change events.
 */
using System;

namespace NORROTIA.Framework.Units
{
    public interface IUnit
    {
        event EventHandler Update;

        double ValueBase { get; set; }

        double ValueUnit { get; set; }

        double Min { get; set; }

        double Max { get; set; }

        string UnitAbbreviation { get; }
    }
}
