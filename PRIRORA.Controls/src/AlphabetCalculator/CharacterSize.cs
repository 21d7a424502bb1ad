/*
 * Holds a character's height and width and four blank-space measures, all as plain integer fields.
 */
namespace AlphabetCalculator
{
    public struct CharacterSize
    {
        public int Height;
        public int Width;
        public int BlankSpaceUp;
        public int BlankSpaceLeftAlone;
        public int BlankSpaceLeft;
        public int BlankSpaceRight;
    }
}
