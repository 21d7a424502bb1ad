/*
 * Lists eleven Palmer-Bowlus flume sizes in ascending order, from 4 to 30 inches.
 */
namespace NORROTIA.USI.Flow
{
    public enum ePalmerBowlusSize
    {
        /// <summary>
        /// Each name is In followed by the size in inches, so In4 is labelled 4 in.
        /// </summary>
        [Framework.Description("4 in")] In4,
        [Framework.Description("6 in")] In6,
        [Framework.Description("8 in")] In8,
        [Framework.Description("10 in")] In10,
        [Framework.Description("12 in")] In12,
        [Framework.Description("15 in")] In15,
        [Framework.Description("18 in")] In18,
        [Framework.Description("21 in")] In21,
        [Framework.Description("24 in")] In24,
        [Framework.Description("27 in")] In27,
        [Framework.Description("30 in")] In30,
    }
}
