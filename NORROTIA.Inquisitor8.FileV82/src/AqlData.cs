/*
 * Holds one dated reading with a DateTime and four float values: max flow, pH, temperature and
 * totaliser. As a struct it is copied on assignment, so an item in a List<AqlData> can't be
 * changed through the list indexer; read it, change the copy and write it back.
 */
namespace NORROTIA.Inquisitor8.FileV82
{
    #region using

    using System;

    #endregion

    [Serializable]
    public struct AqlData
    {
        #region Attributes

        private float maxFlow;
        private float ph;
        private float temperature;
        private float totaliser;
        private DateTime date;

        #endregion

        #region constructors

        /// <summary>
        /// Parameters come as date, maxFlow, ph, temperature, totaliser, which is not the order the
        /// fields are declared in.
        /// </summary>
        public AqlData(DateTime date, float maxFlow, float ph, float temperature, float totaliser)
        {
            this.date = date;
            this.ph = ph;
            this.temperature = temperature;
            this.totaliser = totaliser;
            this.maxFlow = maxFlow;
        }

        #endregion

        #region Properties

        public float MaxFlow
        {
            get { return this.maxFlow; }
            set { this.maxFlow = value; }
        }

        public float Ph
        {
            get { return this.ph; }
            set { this.ph = value; }
        }

        public float Temperature
        {
            get { return this.temperature; }
            set { this.temperature = value; }
        }

        public float Totaliser
        {
            get { return this.totaliser; }
            set { this.totaliser = value; }
        }

        public DateTime DataDate
        {
            get { return this.date; }
            set { this.date = value; }
        }

        #endregion
    }
}
