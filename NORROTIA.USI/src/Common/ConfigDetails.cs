/*
 * Holds a site's name, id, address and contact strings, and raises Update after a change. Each
 * property setter stores its value and raises Update once. Load fills the backing fields directly
 * and raises Update only once, at the end. Save and Load must list the fields in the same order,
 * with phone last, because the binary stream has no field names. Files older than version 1.04
 * hold one extra string between id and name, which Load reads and drops.
 */
using System;
using System.IO;
using NORROTIA.Framework;

namespace NORROTIA.USI.Common
{
    public class ConfigDetails
    {
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnUpdate();
            }
        }

        private string id;
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                OnUpdate();
            }
        }

        public string FullName
        {
            get
            {
                // Adds a hyphen and the id only when Id is exactly empty-free: Name "USI" with Id
                // "Demo" gives "USI-Demo", and an empty Id gives just "USI".
                return Name + ((Id == string.Empty) ? (string.Empty) : ("-" + Id));
            }
        }

        private string address;
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
                OnUpdate();
            }
        }

        private string town;
        public string Town
        {
            get
            {
                return town;
            }
            set
            {
                town = value;
                OnUpdate();
            }
        }

        private string country;
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
                OnUpdate();
            }
        }

        private string postcode;
        public string Postcode
        {
            get
            {
                return postcode;
            }
            set
            {
                postcode = value;
                OnUpdate();
            }
        }

        private string contact;
        public string Contact
        {
            get
            {
                return contact;
            }
            set
            {
                contact = value;
                OnUpdate();
            }
        }

        private string phone;
        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = value;
                OnUpdate();
            }
        }

        private string fax;
        public string Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
                OnUpdate();
            }
        }

        private string comment;
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
                OnUpdate();
            }
        }

        public ConfigDetails()
        {
            // Every field starts as an empty string so that Save has a value to write for each
            // one. When Toolbox.IsWindowsNT() returns true, the name and id are set to "USI" and
            // "Demo", so FullName reads "USI-Demo".
            this.name = string.Empty;
            this.id = string.Empty;
            if (Toolbox.IsWindowsNT())
            {
                this.name = "USI";
                this.id   = "Demo";
            }
            this.address = string.Empty;
            this.town = string.Empty;
            this.country = string.Empty;
            this.postcode = string.Empty;
            this.contact = string.Empty;
            this.phone = string.Empty;
            this.fax = string.Empty;
            this.comment = string.Empty;
        }

        public void Load(BinaryReader reader, float version)
        {
            // Assigns the backing fields rather than the properties, so reading ten values raises
            // Update once instead of once per field.
            address = reader.ReadString();
            comment = reader.ReadString();
            contact = reader.ReadString();
            country = reader.ReadString();
            fax = reader.ReadString();
            id = reader.ReadString();

            // In pre-1.04 files a type string sits here, between id and name; it is read only to
            // keep the stream aligned for the four fields after it.
            if (version < 1.04f)
            {
                //type
                reader.ReadString();
            }

            name = reader.ReadString();
            postcode = reader.ReadString();
            town = reader.ReadString();
            phone = reader.ReadString();

            OnUpdate();
        }

        public void Save(BinaryWriter writer)
        {
            // Writes the same order Load reads but with no type string, so a file saved here reads
            // back correctly only when Load is given a version of 1.04 or later.
            writer.Write(address);
            writer.Write(comment);
            writer.Write(contact);
            writer.Write(country);
            writer.Write(fax);
            writer.Write(id);
            writer.Write(name);
            writer.Write(postcode);
            writer.Write(town);
            writer.Write(phone);
        }

        public event EventHandler Update;

        protected virtual void OnUpdate()
        {
            // Raises Update with empty event arguments when at least one handler is attached; with
            // none it does nothing.
            if (this.Update != null)
            {
                this.Update(this, new EventArgs());
            }
        }
    }
}
