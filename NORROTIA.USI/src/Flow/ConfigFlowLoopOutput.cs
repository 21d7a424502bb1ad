/*
 * Adds a flow output type to the current-loop output. IsEnabled is false only for Disabled, and
 * files store the type as its enum description text.
 */
using System;
using NORROTIA.Framework;
using NORROTIA.USI.Common;
using NORROTIA.Framework.Wrapper;

namespace NORROTIA.USI.Flow
{
    public class ConfigFlowLoopOutput : ConfigLoopOutput
    {
        private FlowLoopOutputType type;

        public ConfigFlowLoopOutput()
            : base(0)
        { }

        public ConfigFlowLoopOutput(int spiIndex)
            : base(spiIndex)
        { }

        public FlowLoopOutputType Type
        {
            get { return type; }
            set 
            { 
                // Setting the type also writes code 0 to this output's SPI channel, so a type
                // loaded from a file sends that code too.
                this.type = value;
                WriteSpi(0);
            }
        }

        public override bool IsEnabled()
        {
            return type != FlowLoopOutputType.Disabled;
        }

        #region Semi-Abstract Members

        public override string GetTypeAsString()
        {
            return Toolbox.GetEnumDescription(type);
        }

        public override void SetTypeAsString(string type)
        {
            // Scans the items from Toolbox.GetEnumItem for one whose description matches. Text
            // that matches none leaves Type unchanged and sends nothing.
            foreach (FlowLoopOutputType t in Toolbox.GetEnumItem(FlowLoopOutputType.Disabled))
            {
                if (Toolbox.GetEnumDescription(t) == type)
                {
                    this.Type = t;
                    break;
                }
            }

        }


        #endregion

    }
}
