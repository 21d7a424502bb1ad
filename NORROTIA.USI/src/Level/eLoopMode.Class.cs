/*
 * Lists loop modes 0 to 8: Disabled0 is 0, then four quantities for 1, then the same four for 2.
 */
namespace NORROTIA.USI.Level
{
   public enum eLoopMode
   {
      Disabled0,
      Level1,
      Volume1,
      Temperature1,
      Weight1,
      Level2,
      Volume2,
      Temperature2,
      Weight2
   }
}
