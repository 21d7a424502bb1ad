namespace NORROTIA.USI.Flow
{
    /// <summary>
    /// Manning's types
    /// </summary>
    public enum DeviceManningType
    { 
        /// <summary>
        /// Which channel shape the Manning formula uses.
        /// </summary>
        Pipe,
        Square,
        Trapezoidal,
    }
}
