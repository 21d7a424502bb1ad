/*
 * Lists ten Parshall flume sizes in ascending order, from 3 in to 6 ft, with their display labels.
 */
namespace NORROTIA.USI.Flow
{
    public enum eParshalSize
    {
        [Framework.Description("3 in")]     Size3In,
        [Framework.Description("6 in")]     Size6In,
        [Framework.Description("9 in")]     Size9In,
        [Framework.Description("1 ft")]     Size1Ft,
        /// <summary>
        /// The only mixed-unit label: 1 ft 6 in, which is 18 inches, falls between the 1 ft and 2
        /// ft entries.
        /// </summary>
        [Framework.Description("1 ft 6 in")]     Size1Ft6In,
        [Framework.Description("2 ft")]     Size2Ft,
        [Framework.Description("3 ft")]     Size3Ft,
        [Framework.Description("4 ft")]     Size4Ft,
        [Framework.Description("5 ft")]     Size5Ft,
        [Framework.Description("6 ft")]     Size6Ft,
    }
}
