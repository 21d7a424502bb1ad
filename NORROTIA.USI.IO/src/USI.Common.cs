using System;

namespace NORROTIA.USI.IO
{
    /// <summary>
    /// This is the general input type enum. It supports configuration for at least 4 inputs.
    /// </summary>
    public enum CurrentLoopInputType1
    {
        [Framework.DoubleDescription("", "Disabled")]
        Disabled = 0x00,
        pH,
        Redox,
        [Framework.DoubleDescription("D.O.", "D.O.")]
        DO,
        [Framework.DoubleDescription("Chlor", "Chlorine")]
        Chlorine,
        [Framework.DoubleDescription("Temp", "Temperature")]
        Temperature,
        Brix,
        [Framework.DoubleDescription("ADC", "Raw ADC")]
        RawADC,
        [Framework.DoubleDescription("mA", "mA")]
        MilliAmp,
    }



    /// <summary>
    /// This is the filter interface. It will apply a filter over a series of measurements.
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// history holds the series of measurements to reduce to one value.
        /// </summary>
        double ApplyFilter(double[] history);
    }

    /// <summary>
    /// This is the FilterType Enum. It can be used to set the gunction to be sent to the analyzer.
    /// </summary>
    public enum FilterType
    {
        Average = 0x00,
        Median = 0x01,
    }

}
