/*
 * Plain list of quantity kinds ending in None; members carry no attributes.
 */
namespace NORROTIA.Framework.Units
{
    public enum eTypeOfUnit
    {
        Distance,
        Flow,
        Volume,
        Time,
        Temperature,
        Velocity,
        None,
    }
}
