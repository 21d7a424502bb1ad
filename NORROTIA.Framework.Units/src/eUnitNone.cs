/*
 * Single-member unit enum for unitless values, with an empty Description.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitNone
    {
        [Description("")]
        None
    }
}
