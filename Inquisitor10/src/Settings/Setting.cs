namespace Inquisitor10.Settings
{
    // I call category groups of settings (Sensor, Logger, Relay 1...)

    // I call Setting items like: Deadband = 0.2m, Offset = 0, Blanking = 30
    public class Setting
    {
        public Setting(string title, string value)
        {
            Title = title;
            Value = value;
        }

        public Setting() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Title and Value are only set through the constructors, so a Setting does not change once
        /// built.
        /// </summary>
        public string Title { get; private set; }

        public string Value { get; private set; }

        /// <summary>
        /// This is the text shown in lists, e.g. title "Deadband" and value "0.2 m" give "Deadband:
        /// 0.2 m".
        /// </summary>
        public override string ToString()
        {
            return Title + ": " + Value;
        }
    }
}
