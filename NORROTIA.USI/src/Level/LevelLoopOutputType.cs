/*
 * Lists what a level loop output can follow: level, volume, weight or temperature of either tank.
 */
using NORROTIA.Framework;

namespace NORROTIA.USI.Level
{
    public enum LevelLoopOutputType
    {
        /// <summary>
        /// The member order differs from LevelInputs, so the two enums do not line up by number.
        /// </summary>
        Disabled,
        [Description("Level 1")]        Level1,
        [Description("Volume 1")]       Volume1,
        [Description("Weight 1")]       Weight1,
        [Description("Temp 1")]         Temperature1,
        [Description("Level 2")]        Level2,
        [Description("Volume 2")]       Volume2,
        [Description("Weight 2")]       Weight2,
        [Description("Temp 2")]         Temperature2,
    }
}
