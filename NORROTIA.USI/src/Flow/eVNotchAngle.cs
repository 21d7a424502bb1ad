/*
 * Lists the V-notch weir angles offered, widest first from 90° down to 22°30, each labelled for
 * display.
 */
namespace NORROTIA.USI.Flow
{
    public enum eVNotchAngle
    {
        [Framework.Description("90°")] Angle90,
        [Framework.Description("60°")] Angle60,
        [Framework.Description("53°8")] Angle53_8,
        [Framework.Description("45°")] Angle45,
        [Framework.Description("28°4")] Angle28_4,
        [Framework.Description("22°30")] Angle22_30
    }
}
