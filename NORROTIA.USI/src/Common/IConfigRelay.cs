/*
 * Defines the echo detection choices and the on and off checks that a relay configuration must
 * answer.
 */
namespace NORROTIA.USI.Common
{
    public enum EchoType
    {
        [Framework.Description("Threshold")]    Threshold,
        [Framework.Description("Peak")]         Peak,
    }

    public interface IConfigRelay
    {
        bool IsOnActivated();

        bool IsOffActivated();
    }
}
