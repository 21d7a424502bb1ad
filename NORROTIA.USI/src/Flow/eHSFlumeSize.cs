/*
 * Lists the HS flume sizes in ascending order, from 4 in to 4.5 ft, each with its display label.
 */
namespace NORROTIA.USI.Flow
{
    public enum eHSFlumeSize
    {        
        [Framework.Description("4 in")] Size4In,
        [Framework.Description("6 in")] Size6In,
        [Framework.Description("8 in")] Size8In,
        /// <summary>
        /// From 0.75 ft onward the labels switch from inches to feet, and the member names end in
        /// Ft.
        /// </summary>
        [Framework.Description("0.75 ft")] Size0_75Ft,
        [Framework.Description("1 ft")] Size1Ft,
        [Framework.Description("1.5 ft")] Size1_5Ft,
        [Framework.Description("2 ft")] Size2Ft,
        [Framework.Description("2.5 ft")] Size2_5Ft,
        [Framework.Description("3 ft")] Size3Ft,
        [Framework.Description("4 ft")] Size4Ft,
        [Framework.Description("4.5 ft")] Size4_5Ft
    }
}
