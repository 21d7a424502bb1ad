/*
 * Declares a memberless class, not an interface, under this flow device name.
 */
namespace NORROTIA.USI.Flow
{
    public class IConfigFlowDevice
    {
    }
}
