using System.Xml;
using System.IO;
using System.Xml.Serialization;


namespace NORROTIA.USI
{
    /// <summary>
    /// Lookup table point
    /// </summary>
    public class LookupTablePoint
    {
        #region Members
        /// <summary>
        /// A and B are written in binary as Int32 followed by Single, 8 bytes per point.
        /// </summary>
        private int a;                      // integer member
        private float b;                    // float member
        #endregion

        #region Constructors


        /// <summary>
        /// Default Constructor
        /// </summary>
        public LookupTablePoint() : this(0, 0.0F)
        {
        }

        /// <summary>
        /// Initializing Constructor
        /// </summary>
        /// <param name="a">int element</param>
        /// <param name="b">float element</param>
        public LookupTablePoint(int a, float b)
        {
            this.a = a;
            this.b = b;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the int element
        /// </summary>
        [XmlAttribute("A")]
        public int A
        {
            get { return a; }
            set { a=value; }
        }

        /// <summary>
        /// Gets and sets the float element
        /// </summary>
        [XmlAttribute("B")]
        public float B
        {
            get { return b; }
            set { b=value; }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Save binaire
        /// </summary>
        /// <param name="writer">Binary writer</param>
        public void Save(BinaryWriter writer)
        {
            // The write order must match Load: int first, then float. Swapping them breaks files
            // already saved.
            writer.Write(a);
            writer.Write(b);

        }

        /// <summary>
        /// Load binaire
        /// </summary>
        /// <param name="reader">Binary reader</param>
        public void Load(BinaryReader reader)
        {
            a = reader.ReadInt32();
            b = reader.ReadSingle();
        }

        #endregion
    }
}
