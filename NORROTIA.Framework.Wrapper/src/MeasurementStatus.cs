/*
 * Numbered result codes: OK variants 0–3, impossible 4–6, in progress 7.
 */
namespace NORROTIA.Framework.Wrapper
{
    public enum MeasurementStatus
    {
        OK = 0,
        OkOutOfSpec = 1,
        OkInfo1 = 2,
        OkInfo2 = 3,
        ImpossibleOutOfSpec = 4,
        ImpossibleInfo3 = 5,
        ImpossibleInfo4 = 6,
        UnderWay = 7,
    }
}
