/*
 * Lists the primary devices or methods from which flow can be computed, each labelled with its
 * display name.
 */
namespace NORROTIA.USI.Flow
{
    public enum eDeviceType
    {
        /// <summary>
        /// Values run from 0 to 9 in declaration order, so VNotchWeir is what an unset field of
        /// this type holds.
        /// </summary>
        [Framework.Description("BS3680 V-Notch Weir")]      VNotchWeir,
        [Framework.Description("BS3680 Rect Weir")]         RectangularWeir,
        [Framework.Description("U.S. Rect Weir With End")]  RectangularWeirWithEnd,
        [Framework.Description("U.S. Rect Weir Without End")]  RectangularWeirWithoutEnd,
        [Framework.Description("Rectangular Flume")]        RectangularFlume,
        [Framework.Description("Parshall Flume")]           ParshallFlume,
        [Framework.Description("Palmer-Bowlus Flume")]      PalmerBowlusFlume,
        [Framework.Description("HS Flume")]                 HsFlume,
        [Framework.Description("Table")]                   Table,
        [Framework.Description("Manning Formula")]          Manning
    }
}
