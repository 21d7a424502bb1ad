/*
 * Names five measured quantities for tank 1, then the same five for tank 2.
 */
namespace NORROTIA.USI.Level
{
    public enum LevelInputs
    {
        Distance1,
        Level1,
        Temperature1,
        Volume1,
        Weight1,
        Distance2,
        Level2,
        Temperature2,
        Volume2,
        Weight2
    }
}
