namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// Kind of data a text keypad accepts: Alphanumerical lets the user switch between letters and
    /// digits, Numerical keeps the digits, LimitedAlphanumerical keeps the letters.
    /// </summary>
    public enum eKTSType
    {
        Alphanumerical,
        Numerical,
        LimitedAlphanumerical,
        Real,
        Text,
    }
}
