using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NORROTIA.Inquisitor8.FileV82;
using System.Collections.Generic;

namespace InquisitorV8
{
    /// <summary>
    /// The serialization tools
    /// </summary>
    public class SerializationTools
    {
        /// <summary>
        /// The file path
        /// </summary>
        string filePath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializationTools" /> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public SerializationTools(string path)
        {
            this.filePath = path;
        }

        /// <summary>
        /// Serialisations the specified site.
        /// </summary>
        /// <param name="site">The site.</param>
        public void Serialisation(SiteV82 site)
        {
            //Supression du fichier si il existe
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            //Creation du fichier
            Stream stream = File.Create(filePath);
            //On crée un nouveu formatter
            //En l'occurrence on va sauvegadé notre liste en binary
            //il existe d'autre façon comme le serialise en XML, ou en Soap
            BinaryFormatter formatter = new BinaryFormatter();
            //On sauvegarde notre liste dans le fichier grace au formatter
            formatter.Serialize(stream, site);
            //On ferme notre fichier
            stream.Close();
        }
        /// <summary>
        /// Deserialisations this instance.
        /// </summary>
        /// <returns></returns>
        public SiteV82 Deserialisation()
        {
            //On ouvre notre fichier
            Stream stream = File.OpenRead(filePath);
            //on crée un formatter qui va nous permettre de désérialiser l'objet
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the site file's own types are built: any other type name in the file stops the
            // read before an object of it is made.
            formatter.Binder = new SiteBinder();

            //on extrait notre liste suaugearde
            //on la faut suivre de format eil
            //car il n'est pas déssérialiser en liste directement mais en object
            object o;
            try
            {
                o = formatter.Deserialize(stream);
            }
            finally
            {
                //on ferme le fichier
                stream.Close();
            }

            // on vérifie bien qui il s'agit d'un SiteV82
            if (o is SiteV82)
            {
                //On retourne la liste en réécupérant la liste qui est derière l'object
                return (SiteV82)o;
            }
            else
            {
                //si ce n'est pas une liste génére une exception de format
                throw new System.FormatException("Cannot open file");
            }


        }

        /// <summary>
        /// Binds each type name of a site file to the file's own type of that name, whatever
        /// assembly the file names, and refuses every other name.
        /// </summary>
        private class SiteBinder : SerializationBinder
        {
            private static readonly System.Type[] siteTypes = { typeof(SiteV82), typeof(AqlHeader), typeof(AqlData), typeof(AqlData[]), typeof(List<AqlData>), typeof(DeviceSetup), typeof(RelaySetup), typeof(DeviceType), typeof(DeviceUnits), typeof(RelayStatus) };

            public override System.Type BindToType(string assemblyName, string typeName)
            {
                foreach (System.Type type in siteTypes)
                {
                    // A generic name holds its arguments' assemblies after the first comma.
                    if (type.FullName.Split(',')[0] == typeName.Split(',')[0])
                    {
                        return type;
                    }
                }
                throw new System.FormatException("Cannot open file");
            }
        }

        /// <summary>
        /// Removes the double.
        /// </summary>
        /// <param name="sortedArray">The sorted array.</param>
        /// <returns></returns>
        static List<AqlData> RemoveDouble(List<AqlData> sortedArray)
        {
            for (var i = 0; i < sortedArray.Count - 1; i++)
            {
                var b = sortedArray[i];
                if (b.DataDate == sortedArray[i + 1].DataDate)
                {
                    sortedArray.RemoveAt(i + 1);
                }
            }
            return sortedArray;
        }
    }
}
