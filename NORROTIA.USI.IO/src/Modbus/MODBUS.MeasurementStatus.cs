/*
 * Numbers eight measurement status codes from 0 to 7, grouped by name into OK, impossible and
 * under-way states.
 */
namespace NORROTIA.USI.IO.Modbus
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
    UnderWay = 7
}


}
