/*
 * Lists pump arrangements 0 to 3. Only Alternate carries no Description text.
 */
using NORROTIA.Framework;

namespace NORROTIA.USI.Level
{
   public enum ePumpType
   {      
      [Description("Fixed pump")]
      FixedPump,
      Alternate,
      [Description("Duty assist")]
      DutyAssist,
      [Description("Alternate/ Duty assist")]
      AlternateDutyAssist
   }
}
