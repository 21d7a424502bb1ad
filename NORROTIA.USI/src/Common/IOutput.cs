namespace NORROTIA.USI.Common
{
    /// <summary>
    /// A current loop output. All values are in mA.
    /// </summary>
    public interface IOutput
    {
        /// <summary>
        /// Current mA value
        /// </summary>
        float GetValue();

        /// <summary>
        /// Minimum value (mA)
        /// </summary>
        float GetMinimum();

        /// <summary>
        /// Maximum value (mA)
        /// </summary>
        float GetMaximum();

        /// <summary>
        /// Enable/Disable current output
        /// </summary>
        bool IsEnabled();
    }
}
