/*
 * Lists what a loop input can be set to measure: pH, redox, dissolved oxygen, chlorine,
 * temperature or raw converter counts.
 */
namespace NORROTIA.USI.Flow
{
    public enum FlowLoopInputType
    {
        /// <summary>
        /// Disabled comes first, so it is the value 0 that any unset field of this type holds.
        /// </summary>
        [Framework.Description("Disabled")]                 Disabled,
        [Framework.Description("pH Internal")]              pHInternal,
        [Framework.Description("pH External")]              phExternal,
        [Framework.Description("Redox")]                   Redox,
        [Framework.Description("D.O.")]                     DissolvedOxygen,
        [Framework.Description("Chlorine")]                 Chlorine,
        [Framework.Description("Temperature")]              Temperature,
        [Framework.Description("Raw ADC")]                  RawADC
    }
}
