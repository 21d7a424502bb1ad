/*
 * Metric and imperial groupings used by the UnitSystem attribute, each with a display Description.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitSystem
    {
        [Description("Metric / SI")]
        Metric,

        [Description("Imperial / US")]
        Imperial
    }
}
