namespace PRIRORA.Framework.Contacts
{
    /// <summary>
    /// A contact of the address book: a name and a phone number under an id that no other contact
    /// of the book has. New contacts take the next id; InitializeId sets it after loading a book.
    /// </summary>
    public class ContactDetails
    {
        private static int nextId = 1;

        private int id;
        private string name = string.Empty;
        private string number = string.Empty;

        /// <summary>
        /// For the XML serializer, which then sets the stored id.
        /// </summary>
        public ContactDetails()
        {
        }

        public ContactDetails(string name, string number)
        {
            this.id = nextId++;
            this.name = name;
            this.number = number;
        }

        /// <summary>
        /// The id the next new contact takes.
        /// </summary>
        public static void InitializeId(int id)
        {
            nextId = id;
        }

        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
    }
}
