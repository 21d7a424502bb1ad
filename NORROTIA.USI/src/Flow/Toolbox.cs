/*
 * Extends the partial Toolbox with a static, settable map from each flow input to a nickname
 * string.
 */
using System;
using System.Collections.Generic;
using NORROTIA.USI.Flow;

namespace NORROTIA.Framework
{
    public static partial class Toolbox
    {
        /// <summary>
        /// Stays null until a dictionary is assigned through the setter.
        /// </summary>
        private static Dictionary<FlowInputs, String> inputsNickname;
        public static Dictionary<FlowInputs, String> InputsNickname
        {
            get { return inputsNickname; }
            set { inputsNickname = value; }
        }
    }
}
