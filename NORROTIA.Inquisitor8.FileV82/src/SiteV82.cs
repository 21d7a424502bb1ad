/*
 * Holds one site's contact and connection text, the unit strings chosen for stored data and for
 * display, an AqlHeader and a list of AqlData readings. FcConversionRate and FcConversionRateFlow
 * turn a pair of unit strings into a multiplying factor by exact string match against the private
 * constants, returning 1 for any pair they don't recognize. SearchFirst and SearchLast run
 * recursive binary searches over a list sorted by DataDate to find the first and last index on a
 * given day, so together they bound one day's readings. The searches take their list as an
 * argument rather than reading ArrayData.
 */
namespace NORROTIA.Inquisitor8.FileV82
{
    #region usings

    using System;
    using System.Collections.Generic;

    #endregion

    [Serializable]
    public class SiteV82
    {
        #region Constants

        /// <summary>
        /// Compared with == in the conversion methods, so the unit fields below must hold exactly
        /// these texts, case included, to get a factor other than 1.
        /// </summary>
        private const string CUBICFEET = "ft3";
        private const string CUBICFEETPERSECOND = "ft3/s";
        private const string CUBICINCHES = "in3";
        private const string CUBICMETRES = "m3";
        private const string CUBICMETRESPERDAY = "m3/day";
        private const string CUBICMETRESPERHOUR = "m3/hour";
        private const string CUBICMETRESPERMINUTE = "m3/min";
        private const string CUBICMETRESPERSECOND = "m3/s";
        private const string DEGREESCENTIGRADE = "Deg C";
        private const string DEGREESFAHRENHEIT = "Deg F";
        private const string FEET = "ft";
        private const string GALLON = "gallon";
        private const string GALONPERDAY = "GPD";
        private const string GALONPERHOUR = "GPH";
        private const string GALONPERMINUTE = "GPM";
        private const string GALONPERSECONDE = "GPS";
        private const int IGraphResolution = 30;
        private const string INCHES = "in";
        private const string LITRESPERDAY = "L/day";
        private const string LITRESPERHOUR = "L/hour";
        private const string LITRESPERMINUTE = "L/min";
        private const string LITRESPERSECOND = "L/s";
        private const string METRES = "m";
        private const string METRICTONNES = "T";
        private const string MILLIMETRES = "mm";
        private const string MILLIONSGALONSPERDAY = "MGD";
        private const string USTONS = "usT";

        #endregion

        #region Attributes

        /// <summary>
        /// Text fields start empty rather than null; the unit fields start at L/s, Deg C and m3,
        /// which match LITRESPERSECOND, DEGREESCENTIGRADE and CUBICMETRES.
        /// </summary>
        private string adress = string.Empty;

        /// <summary>
        /// Both constructors create it, so a new site has an empty, non-null list; the ArrayData
        /// setter can replace it.
        /// </summary>
        private List<AqlData> arrayData;
        /// <summary>
        /// Created by the field initializer, so both constructors start with the relay defaults set
        /// in AqlHeader's constructor.
        /// </summary>
        private AqlHeader aqlHeader = new AqlHeader();

        private string averageFlowUnit = "L/s";
        private string baudRate = string.Empty;

        private string comment = string.Empty;
        private string contact = string.Empty;
        private string country = string.Empty;
        private string fax = string.Empty;

        private string flowUnitData = "L/s";
        private string flowUnitDisplay = "L/s";
        private string maxInstantFlowUnit = "L/s";

        private string maxTempUnit = "Deg C";
        private string minTempUnit = "Deg C";
        private string modem = string.Empty;
        private string name = string.Empty;
        private string postcode = string.Empty;
        private string serialPort = string.Empty;
        private string siteID = string.Empty;
        private string temperatureUnitData = "Deg C";
        private string temperatureUnitDisplay = "Deg C";
        private string town = string.Empty;
        private string voice = string.Empty;
        private string volumeUnitData = "m3";
        private string volumeUnitDisplay = "m3";
        /// <summary>
        /// Has no initializer and no constructor sets it, so it starts at 0.
        /// </summary>
        private int pctRead;

        #endregion

        #region Constructor
        public SiteV82()
        {
            this.arrayData = new List<AqlData>();
        }

        /// <summary>
        /// Sets the text fields from the arguments and creates the empty list; the unit fields,
        /// aqlHeader and pctRead keep their initial values.
        /// </summary>
        public SiteV82(string name, string siteID, string adress, string town, string country, string postcode, string contact, string voice, string fax, string modem, string comment, string serialPort, string baudRate)
        {
            this.name = name;
            this.siteID = siteID;
            this.adress = adress;
            this.town = town;
            this.country = country;
            this.postcode = postcode;
            this.contact = contact;
            this.voice = voice;
            this.fax = fax;
            this.modem = modem;
            this.comment = comment;

            this.arrayData = new List<AqlData>();
            this.serialPort = serialPort;
            this.baudRate = baudRate;
        }

        #endregion

        #region Properties

        public string Adress
        {
            get { return this.adress; }
            set { this.adress = value; }
        }

        public AqlHeader AqlHeader
        {
            get { return this.aqlHeader; }
            set { this.aqlHeader = value; }
        }

        public List<AqlData> ArrayData
        {
            get { return this.arrayData; }
            set { this.arrayData = value; }
        }

        public string AverageFlowUnit
        {
            get { return this.averageFlowUnit; }
            set { this.averageFlowUnit = value; }
        }

        public string BaudRate
        {
            get { return this.baudRate; }
            set { this.baudRate = value; }
        }

        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public string Contact
        {
            get { return this.contact; }
            set { this.contact = value; }
        }

        public string Country
        {
            get { return this.country; }
            set { this.country = value; }
        }

        public string Fax
        {
            get { return this.fax; }
            set { this.fax = value; }
        }

        public string FlowUnitData
        {
            get { return this.flowUnitData; }
            set { this.flowUnitData = value; }
        }

        public string FlowUnitDisplay
        {
            get { return this.flowUnitDisplay; }
            set { this.flowUnitDisplay = value; }
        }

        public string MaxInstantFlowUnit
        {
            get { return this.maxInstantFlowUnit; }
            set { this.maxInstantFlowUnit = value; }
        }

        public string MaxTempUnit
        {
            get { return this.maxTempUnit; }
            set { this.maxTempUnit = value; }
        }

        public string MinTempUnit
        {
            get { return this.minTempUnit; }
            set { this.minTempUnit = value; }
        }

        public string Modem
        {
            get { return this.modem; }
            set { this.modem = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public int PctRead
        {
            get { return this.pctRead; }
            set { this.pctRead = value; }
        }

        public string Postcode
        {
            get { return this.postcode; }
            set { this.postcode = value; }
        }

        public string SerialPort
        {
            get { return this.serialPort; }
            set { this.serialPort = value; }
        }

        public string SiteID
        {
            get { return this.siteID; }
            set { this.siteID = value; }
        }

        public string TemperatureUnitData
        {
            get { return this.temperatureUnitData; }
            set { this.temperatureUnitData = value; }
        }

        public string TemperatureUnitDisplay
        {
            get { return this.temperatureUnitDisplay; }
            set { this.temperatureUnitDisplay = value; }
        }

        public string Town
        {
            get { return this.town; }
            set { this.town = value; }
        }

        public string Voice
        {
            get { return this.voice; }
            set { this.voice = value; }
        }

        public string VolumeUnitData
        {
            get { return this.volumeUnitData; }
            set { this.volumeUnitData = value; }
        }

        public string VolumeUnitDisplay
        {
            get { return this.volumeUnitDisplay; }
            set { this.volumeUnitDisplay = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the factor that turns a value in dataUnit into displayUnit, from fixed tables
        /// for length (m, mm, ft, in), volume (m3, ft3, in3, gallon) and mass (T, usT). For
        /// example, ft to mm gives 304.8, so 2 ft is 609.6 mm. The blocks are separate ifs, but the
        /// constants are distinct, so at most one data block and one display line match and their
        /// order does not matter. Any pair not in a table, such as a length with a volume or an
        /// unknown string, keeps the initial 1.
        /// </summary>
        public double FcConversionRate(string dataUnit, string displayUnit)
        {
            // METER
            double szConversion = 1;
            if (dataUnit == METRES)
            {
                if (displayUnit == METRES) szConversion = 1;
                if (displayUnit == FEET) szConversion = 3.28084;
                if (displayUnit == INCHES) szConversion = 39.37008;
                if (displayUnit == MILLIMETRES) szConversion = 1000;
            }
            if (dataUnit == MILLIMETRES)
            {
                if (displayUnit == METRES) szConversion = 0.001;
                if (displayUnit == FEET) szConversion = 0.00328084;
                if (displayUnit == INCHES) szConversion = 0.03937;
                if (displayUnit == MILLIMETRES) szConversion = 1;
            }
            if (dataUnit == FEET)
            {
                if (displayUnit == METRES) szConversion = 0.3048;
                if (displayUnit == FEET) szConversion = 1;
                if (displayUnit == INCHES) szConversion = 12;
                if (displayUnit == MILLIMETRES) szConversion = 304.8;
            }
            if (dataUnit == INCHES)
            {
                if (displayUnit == METRES) szConversion = 0.0254;
                if (displayUnit == FEET) szConversion = 0.083333333;
                if (displayUnit == INCHES) szConversion = 1;
                if (displayUnit == MILLIMETRES) szConversion = 25.4;
            }

            // CUBIC METER
            if (dataUnit == CUBICMETRES)
            {
                if (displayUnit == CUBICMETRES) szConversion = 1;
                if (displayUnit == CUBICFEET) szConversion = 35.32;
                if (displayUnit == CUBICINCHES) szConversion = 61023.7441;
                if (displayUnit == GALLON) szConversion = 264.2;
            }
            if (dataUnit == CUBICFEET)
            {
                if (displayUnit == CUBICMETRES) szConversion = 0.02832;
                if (displayUnit == CUBICFEET) szConversion = 1;
                if (displayUnit == CUBICINCHES) szConversion = 1728;
                if (displayUnit == GALLON) szConversion = 7.481;
            }
            if (dataUnit == CUBICINCHES)
            {
                if (displayUnit == CUBICMETRES) szConversion = 0.0000163870640;
                if (displayUnit == CUBICFEET) szConversion = 0.000578703;
                if (displayUnit == CUBICINCHES) szConversion = 1;
                if (displayUnit == GALLON) szConversion = 0.004329;
            }
            if (dataUnit == GALLON)
            {
                if (displayUnit == CUBICMETRES) szConversion = 0.003785;
                if (displayUnit == CUBICFEET) szConversion = 0.1337;
                if (displayUnit == CUBICINCHES) szConversion = 231;
                if (displayUnit == GALLON) szConversion = 1;
            }
            // Only T and usT convert here; any other displayUnit with these data units leaves 1.
            if (dataUnit == METRICTONNES)
            {
                if (displayUnit == METRICTONNES) szConversion = 1;
                if (displayUnit == USTONS) szConversion = 1.102;
            }
            if (dataUnit == USTONS)
            {
                if (displayUnit == METRICTONNES) szConversion = 0.9072;
                if (displayUnit == USTONS) szConversion = 1;
            }
            return szConversion;
        }

        /// <summary>
        /// Returns the factor from dataUnit to displayUnit for flow-rate strings. Per-second pairs
        /// use literals or the reciprocal of the reverse pair; a per-minute, per-hour or per-day
        /// data unit is converted from its per-second base and divided by the seconds in its
        /// period, and such a display unit multiplies by them. For example, MGD to L/s is 3.785412
        /// / 86400 * 1000000, about 43.81. Every recursive call has a per-second unit on at least
        /// one side, so it ends in a literal, the equal-units case or the default of 1.
        /// </summary>
        public double FcConversionRateFlow(string dataUnit, string displayUnit)
        {
            // Stays 1 for equal units and for any pair no branch recognizes, such as an unknown
            // string or a volume unit.
            double szConversion = 1;
            // perSecond looks only at displayUnit and gates the four per-second data branches, so
            // a per-second dataUnit with a per-minute, per-hour or per-day displayUnit skips them
            // and reaches the display branches at the end; L/s to L/hour becomes
            // FcConversionRateFlow(L/s, L/s) * 3600, which is 3600.
            bool perSecond = displayUnit == GALONPERSECONDE || displayUnit == LITRESPERSECOND || displayUnit == CUBICMETRESPERSECOND || displayUnit == CUBICFEETPERSECOND;

            // l/s
            if (dataUnit == displayUnit) szConversion = 1;
            else if (dataUnit == GALONPERSECONDE && perSecond)
            {
                if (displayUnit == LITRESPERSECOND) szConversion = 3.785412;
                if (displayUnit == CUBICMETRESPERSECOND) szConversion = 0.003785412;
                if (displayUnit == CUBICFEETPERSECOND) szConversion = 0.1336806;
            }
            else if (dataUnit == LITRESPERSECOND && perSecond)
            {
                // Only the gallon-to-other factors are stored for GPS, so L/s to GPS is the
                // reciprocal of GPS to L/s: 1 / 3.785412, about 0.2642.
                if (displayUnit == GALONPERSECONDE) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
                if (displayUnit == CUBICMETRESPERSECOND) szConversion = 0.001;
                if (displayUnit == CUBICFEETPERSECOND) szConversion = 0.03531467;
            }
            else if (dataUnit == CUBICMETRESPERSECOND && perSecond)
            {
                // These reciprocals call back into branches holding literals: m3/s to L/s is 1 /
                // 0.001, which is 1000.
                if (displayUnit == GALONPERSECONDE) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
                if (displayUnit == LITRESPERSECOND) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
                if (displayUnit == CUBICFEETPERSECOND) szConversion = 35.31467;
            }
            else if (dataUnit == CUBICFEETPERSECOND && perSecond)
            {
                // ft3/s has no literals of its own; each factor is the reciprocal of the reverse
                // pair, e.g. ft3/s to m3/s is 1 / 35.31467, about 0.02832.
                if (displayUnit == GALONPERSECONDE) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
                if (displayUnit == LITRESPERSECOND) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
                if (displayUnit == CUBICMETRESPERSECOND) szConversion = 1 / FcConversionRateFlow(displayUnit, dataUnit);
            }

            else if (dataUnit == MILLIONSGALONSPERDAY) szConversion = FcConversionRateFlow(GALONPERSECONDE, displayUnit) / (24 * 60 * 60) * 1000000.0;
            else if (dataUnit == GALONPERMINUTE) szConversion = FcConversionRateFlow(GALONPERSECONDE, displayUnit) / (60);
            else if (dataUnit == GALONPERHOUR) szConversion = FcConversionRateFlow(GALONPERSECONDE, displayUnit) / (60 * 60);
            else if (dataUnit == GALONPERDAY) szConversion = FcConversionRateFlow(GALONPERSECONDE, displayUnit) / (24 * 60 * 60);
            else if (dataUnit == LITRESPERMINUTE) szConversion = FcConversionRateFlow(LITRESPERSECOND, displayUnit) / (60);
            else if (dataUnit == CUBICMETRESPERMINUTE) szConversion = FcConversionRateFlow(CUBICMETRESPERSECOND, displayUnit) / (60);
            else if (dataUnit == LITRESPERHOUR) szConversion = FcConversionRateFlow(LITRESPERSECOND, displayUnit) / (60 * 60);
            else if (dataUnit == CUBICMETRESPERHOUR) szConversion = FcConversionRateFlow(CUBICMETRESPERSECOND, displayUnit) / (60 * 60);
            else if (dataUnit == LITRESPERDAY) szConversion = FcConversionRateFlow(LITRESPERSECOND, displayUnit) / (24 * 60 * 60);
            else if (dataUnit == CUBICMETRESPERDAY) szConversion = FcConversionRateFlow(CUBICMETRESPERSECOND, displayUnit) / (24 * 60 * 60);

            else if (displayUnit == MILLIONSGALONSPERDAY) szConversion = FcConversionRateFlow(dataUnit, GALONPERSECONDE) * 60 * 60 * 24 / 1000000.0;
            else if (displayUnit == GALONPERMINUTE) szConversion = FcConversionRateFlow(dataUnit, GALONPERSECONDE) * (60);
            else if (displayUnit == GALONPERHOUR) szConversion = FcConversionRateFlow(dataUnit, GALONPERSECONDE) * 60 * 60;
            else if (displayUnit == GALONPERDAY) szConversion = FcConversionRateFlow(dataUnit, GALONPERSECONDE) * 60 * 60 * 24;
            else if (displayUnit == LITRESPERMINUTE) szConversion = FcConversionRateFlow(dataUnit, LITRESPERSECOND) * (60);
            else if (displayUnit == CUBICMETRESPERMINUTE) szConversion = FcConversionRateFlow(dataUnit, CUBICMETRESPERSECOND) * (60);
            else if (displayUnit == LITRESPERHOUR) szConversion = FcConversionRateFlow(dataUnit, LITRESPERSECOND) * 60 * 60;
            else if (displayUnit == CUBICMETRESPERHOUR) szConversion = FcConversionRateFlow(dataUnit, CUBICMETRESPERSECOND) * 60 * 60;
            else if (displayUnit == LITRESPERDAY) szConversion = FcConversionRateFlow(dataUnit, LITRESPERSECOND) * 60 * 60 * 24;
            else if (displayUnit == CUBICMETRESPERDAY) szConversion = FcConversionRateFlow(dataUnit, CUBICMETRESPERSECOND) * 60 * 60 * 24;

            // Pairs of per-second units come first, then the per-minute, per-hour and per-day data
            // units, then the display units. For example, L/min to L/s is
            // FcConversionRateFlow(L/s, L/s) / 60, which is 1/60, and L/s to m3/hour is
            // FcConversionRateFlow(L/s, m3/s) * 3600, which is 3.6.
            return szConversion;
        }
        
        /// <summary>
        /// Returns the lowest index in data[left..right] whose DataDate falls on the day key, or -1
        /// if none does; data must be sorted by DataDate ascending and key must have no time of
        /// day, since it is compared with DataDate.Date. When mid matches but the item before it is
        /// the same day, the search continues left of mid. For days [1, 1, 2, 2, 2, 3] and key day
        /// 2 over 0..5, mid 2 matches and index 1 is day 1, so it returns 2.
        /// </summary>
        public int SearchFirst(List<AqlData> data, DateTime key, int left, int right)
        {
            if (left <= right)
            {
                int mid = (left + right) / 2;
                if (key == data[mid].DataDate.Date)
                {
                    // && binds tighter than ||, so mid - 1 >= 0 is checked before data[mid - 1] is
                    // read, and at mid 0 the second test returns mid directly.
                    if (((mid - 1) >= 0) && (key > data[mid - 1].DataDate.Date) ||
                        ((mid - 1) < 0))
                    {
                        return mid;
                    }
                    else
                    {
                        return this.SearchFirst(data, key, left, mid - 1);
                    }
                }
                else
                {
                    // Key is before or after mid's day, so the half that can't hold it is dropped.
                    if (key < data[mid].DataDate.Date)
                        return this.SearchFirst(data, key, left, mid - 1);
                    else
                        return this.SearchFirst(data, key, mid + 1, right);
                }
            }
            // Reached once the range is empty, including an empty list searched with left 0 and
            // right -1.
            return -1;
        }

        /// <summary>
        /// Mirror of SearchFirst that returns the highest matching index, with the same sorting and
        /// key rules; on a match it continues right of mid while the next item is the same day.
        /// With days [1, 1, 2, 2, 2, 3] and key day 2 over 0..5, mid 2 matches but index 3 is day
        /// 2, so it searches 3..5, where mid 4 matches and index 5 is day 3, giving 4.
        /// </summary>
        public int SearchLast(List<AqlData> data, DateTime key, int left, int right)
        {
            if (left <= right)
            {
                int mid = (left + right) / 2;
                if (key == data[mid].DataDate.Date)
                {
                    // The bound test uses data.Count - 1, not right, so when mid equals right the
                    // item after right is still read if the list has one.
                    if (((mid + 1) <= data.Count - 1) && (key < data[mid + 1].DataDate.Date) ||
                        ((mid + 1) > data.Count - 1))
                    {
                        return mid;
                    }
                    else
                    {
                        return this.SearchLast(data, key, mid + 1, right);
                    }
                }
                else
                {
                    if (key < data[mid].DataDate.Date)
                        return this.SearchLast(data, key, left, mid - 1);
                    else
                        return this.SearchLast(data, key, mid + 1, right);
                }
            }
            // No item in the searched range falls on that day.
            return -1;
        }

        #endregion
    }
}
