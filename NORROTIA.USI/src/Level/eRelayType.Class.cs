/*
 * Lists relay triggers from Disabled as 0 to LostEcho as 6. Multi-word members carry spaced
 * Description text.
 */
using NORROTIA.Framework;

namespace NORROTIA.USI.Level
{
   public enum eRelayType
   {
      Disabled,
      Level,
      Volume,
      Temperature,
      [Description("Rate of rise")]
      RateOfRise,
      [Description("Rate of fall")]
      RateOfFall,
      [Description("Lost echo")]
      LostEcho
   }
}
