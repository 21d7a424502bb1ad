/*
 * Lists the rectangular weir widths offered, metric first and then feet. The Value attribute gives
 * each width as a plain number in the unit its label names.
 */
namespace NORROTIA.USI.Flow
{
    public enum eRectWeirSize
    {
        /// <summary>
        /// ConfigFlowDeviceRectWeir uses this Value as width B in metres for any member outside its
        /// ten feet sizes. For example, Size1m with a distance of 100 gives 1838 × (1 − 0.02) ×
        /// 0.1^1.5 ≈ 57 with end contraction.
        /// </summary>
        [Framework.Description("0.3 m"), Framework.Value(0.3f)]     Size0_3m,
        [Framework.Description("0.4 m"), Framework.Value(0.4f)]     Size0_4m,
        [Framework.Description("0.5 m"), Framework.Value(0.5f)]     Size0_5m,
        [Framework.Description("0.6 m"), Framework.Value(0.6f)]     Size0_6m,
        [Framework.Description("0.8 m"), Framework.Value(0.8f)]     Size0_8m,
        [Framework.Description("1 m"), Framework.Value(1.0f)]       Size1m,
        [Framework.Description("1.5 m"), Framework.Value(1.5f)]     Size1_5m,
        [Framework.Description("2 m"), Framework.Value(2.0f)]       Size2m,
        [Framework.Description("3 m"), Framework.Value(3.0f)]       Size3m,
        /// <summary>
        /// Feet values repeat metric ones, so Size1ft and Size1m both hold 1.0; the unit comes from
        /// the member chosen, not from Value.
        /// </summary>
        [Framework.Description("1 ft"), Framework.Value(1.0f)]       Size1ft,
        [Framework.Description("1.5 ft"), Framework.Value(1.5f)]       Size1_5ft,
        [Framework.Description("2 ft"), Framework.Value(2.0f)]       Size2ft,
        [Framework.Description("2.5 ft"), Framework.Value(2.5f)]       Size2_5ft,
        [Framework.Description("3 ft"), Framework.Value(3.0f)]       Size3ft,
        [Framework.Description("4 ft"), Framework.Value(4.0f)]       Size4ft,
        [Framework.Description("5 ft"), Framework.Value(5.0f)]       Size5ft,
        [Framework.Description("6 ft"), Framework.Value(6.0f)]       Size6ft,
        [Framework.Description("8 ft"), Framework.Value(8.0f)]       Size8ft,
        [Framework.Description("10 ft"), Framework.Value(10.0f)]       Size10ft,
    }
}
