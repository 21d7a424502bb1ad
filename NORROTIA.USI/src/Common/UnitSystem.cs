/*
 * Offers the two unit systems a user can choose between, each with the label shown for it.
 */
using NORROTIA.Framework;
using NORROTIA.Framework.TouchScreenControl;

namespace NORROTIA.USI.Common
{
    /// <summary>
    /// Metric: Metres
    /// Imperial: Feet
    /// </summary>
    public enum UnitSystem
    {
        [Framework.Description("Metric / SI")]          Metric,
        [Framework.Description("Imperial / US")]        Imperial,
    }
}
