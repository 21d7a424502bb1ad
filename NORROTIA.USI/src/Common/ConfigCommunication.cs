/*
 * Groups the application's communication settings and persists only two of them to a binary
 * stream. The constructor creates every settings object except the contact list. Save writes the
 * Ethernet settings, then the Modbus slave settings. Load reads them back in the same order, and
 * reads the Modbus slave block only for version 1.13 or later.
 */
using System.IO;
using System.Collections.Generic;
using PRIRORA.Framework.Contacts;
using NORROTIA.Framework.Wrapper;

namespace NORROTIA.USI.Common
{
   /// <summary>
   /// This class stores the communication settings used by the application.
   /// </summary>
   public class ConfigCommunication
   {
      private ConfigEthernet ethernet;
      private ConfigModbusSlave modbusSlave;
      /// <summary>
      /// Not created by the constructor, so Contacts returns null until a list is assigned.
      /// </summary>
      private List<ContactDetails> contacts;
      private ConfigurationFtp ftp;
      private ConfigurationGprs gprs;
      private ConfigurationHttp http;


      public ConfigCommunication()
      {
         ethernet = new ConfigEthernet();
         modbusSlave = new ConfigModbusSlave();
         ftp = new ConfigurationFtp();
         gprs = new ConfigurationGprs();
         http = new ConfigurationHttp();
      }

      public ConfigurationHttp Http
      {
         get { return http; }
         set { http = value; }
      }

      public ConfigurationFtp Ftp
      {
         get { return ftp; }
         set { ftp = value; }
      }

      public ConfigurationGprs Gprs
      {
         get { return gprs; }
         set { gprs = value; }
      }

      public ConfigModbusSlave ModbusSlave
      {
         get { return modbusSlave; }
         set { modbusSlave = value; }
      }

      public ConfigEthernet Ethernet
      {
         get { return ethernet; }
         set { ethernet = value; }
      }

      public List<ContactDetails> Contacts
      {
         get { return contacts; }
         set { contacts = value; }
      }

      /// <summary>
      /// FTP, GPRS, HTTP and contact settings are not written here, so they do not survive a
      /// Save/Load round trip through this method.
      /// </summary>
      public void Save(BinaryWriter writer)
      {
         ethernet.Save(writer);
         ModbusSlave.Save(writer);
      }

      public void Load(BinaryReader reader, float version)
      {
         ethernet.Load(reader, version);

         // Streams older than 1.13 carry no Modbus slave block, so the Modbus slave keeps its
         // default settings and no bytes are read for it.
         if (version >= 1.13f)
         {
            ModbusSlave.Load(reader, version);
         }
      }
   }
}
