namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// Display state of an editable touch-screen field. The callers name one state in several
    /// ways: the resting state (Released, Normal, Tell, Application, NotEditable) is the default
    /// 0, the editing state is Edited or Edit, and the locked state is Pressed, Lock or ReadOnly.
    /// </summary>
    public enum Mode
    {
        Released = 0,
        Normal = Released,
        Tell = Released,
        Application = Released,
        NotEditable = Released,

        Edited = 1,
        Edit = Edited,

        Pressed = 2,
        Lock = Pressed,
        ReadOnly = Pressed,
    }
}
