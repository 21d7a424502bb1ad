/*
 * Lists the selectable sensor types, each labelled for display through the Description attribute.
 */
using System;

namespace NORROTIA.USI.Common
{
    public enum SensorType
    {
        [Framework.Description("Type 014")]             Type014,
        [Framework.Description("Type 016")]             Type016,
        [Framework.Description("Type 018")]             Type018,
    }
}
