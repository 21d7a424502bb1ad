/*
 * Holds the Modbus slave serial settings and owns a server object whose running state is driven by
 * Enabled. Each serial option is a ListChoiceEnum over a nested enum whose Description attributes
 * give the display text. Save writes the address followed by five option bytes. Load reads them in
 * the same order, with the mode byte present only from version 1.12, and then raises Changed. The
 * server is created with a fixed port name and address 1, independent of the Address field, and
 * both it and Enabled are excluded from XML serialization.
 */
namespace NORROTIA.USI.Common
{
   using System;
   using System.IO;
   using NORROTIA.Framework;
   using NORROTIA.Framework.Server.Modbus.MSP430;
   using NORROTIA.Framework.TouchScreenControl;
   using System.Xml.Serialization;

   public class ConfigModbusSlave
   {
      private ModbusServerMSP430 modbusServerMSP430;
      private bool state;
      /// <summary>
      /// Slave address used until Load or the Address setter replaces it.
      /// </summary>
      private byte address = 1;
      private ListChoiceEnum<ModbusMode> mode = new ListChoiceEnum<ModbusMode>(ModbusMode.RTU);
      private ListChoiceEnum<ModbusBaudrate> baudrate = new ListChoiceEnum<ModbusBaudrate>(ModbusBaudrate.Baud9600);
      private ListChoiceEnum<ModbusStopBits> stopBits = new ListChoiceEnum<ModbusStopBits>(ModbusStopBits.One);
      private ListChoiceEnum<ModbusParity> parity = new ListChoiceEnum<ModbusParity>(ModbusParity.Even);
      private ListChoiceEnum<ModbusDataBits> dataBits = new ListChoiceEnum<ModbusDataBits>(ModbusDataBits.DataBits8);
 
      /// <summary>
      /// The numeric values of these enums are what Save casts to a byte and Load passes back to
      /// SetValue, so renumbering a member changes the stored format.
      /// </summary>
      public enum ModbusBaudrate
      {
         [Description("9600")]
         Baud9600 = 0,
         [Description("19200")]
         Baud19200 = 1
      }

      public enum ModbusMode
      {
         [Description("RTU")]
         RTU = 0,
         [Description("ASCII")]
         ASCII = 1
      }

      public enum ModbusStopBits
      {
         [Description("1")]
         One = 0,
         [Description("1.5")]
         OnePointFive = 1,
         [Description("2")]
         Two = 2
      }

      public enum ModbusParity
      {
         [Description("None")]
         None = 0,
         [Description("Odd")]
         Odd = 1,
         [Description("Even")]
         Even = 2,
      }

      public enum ModbusDataBits
      {
         /// <summary>
         /// Only one data-bits choice exists, so any saved byte other than 0 has no matching
         /// member.
         /// </summary>
         [Description("8")]
         DataBits8 = 0,
      }

      public ConfigModbusSlave()
      {
         modbusServerMSP430 = new ModbusServerMSP430("COM2", 1);
      }

      [XmlIgnore]
      public ModbusServerMSP430 ModbusServerMSP430
      {
         get { return modbusServerMSP430; }
      }

      public event EventHandler Changed;


      /// <summary>
      /// Reports the server's live running state rather than a stored flag, so it is not saved and
      /// the value read back can differ from the value last assigned.
      /// </summary>
      [XmlIgnore]
      public bool Enabled
      {
         get
         {
            return modbusServerMSP430.IsRunning;
         }
         set
         {
            // Start or Stop is called only when the request differs from the current state, so
            // repeated assignments of the same value do nothing and State keeps the earlier
            // result.
            if (value && !modbusServerMSP430.IsRunning)
            {
               // State records the return value of Start or Stop.
               state = modbusServerMSP430.Start();
            }
            else if (!value && modbusServerMSP430.IsRunning)
            {
               state = modbusServerMSP430.Stop();
            }
         }
      }

      public ListChoiceEnum<ModbusMode> Mode
      {
         get { return mode; }
         set { mode = value; }
      }

      public ListChoiceEnum<ModbusBaudrate> Baudrate
      {
         get { return baudrate; }
         set { baudrate = value; }
      }

      public ListChoiceEnum<ModbusDataBits> DataBits
      {
         get { return dataBits; }
         set { dataBits = value; }
      }

      public ListChoiceEnum<ModbusParity> Parity
      {
         get { return parity; }
         set { parity = value; }
      }

      public ListChoiceEnum<ModbusStopBits> StopBits
      {
         get { return stopBits; }
         set { stopBits = value; }
      }

      public byte Address
      {
         get { return address; }
         set { address = value; }
      }

      /// <summary>
      /// Assigning State changes only the recorded result and does not start or stop the server.
      /// </summary>
      public bool State
      {
          get { return state; }
          set { state = value; }
      }

      /// <summary>
      /// Writes six bytes in a fixed order that Load reads back.
      /// </summary>
      public void Save(BinaryWriter writer)
      {
         writer.Write(address);
         // Each option is written as its enum value cast to a byte; for example, parity Even is
         // written as 2.
         writer.Write((byte)mode.Value);
         writer.Write((byte)baudrate.Value);
         writer.Write((byte)stopBits.Value);
         writer.Write((byte)parity.Value);
         writer.Write((byte)dataBits.Value);
      }

      public void Load(BinaryReader reader, float version)
      {
         address = reader.ReadByte();
         // Pre-1.12 streams have no mode byte, so the mode keeps its RTU default and the next byte
         // is read as the baud rate.
         if (version >= 1.12f)
         {
            mode.SetValue((int)reader.ReadByte());
         }
         baudrate.SetValue((int)reader.ReadByte());
         stopBits.SetValue((int)reader.ReadByte());
         parity.SetValue((int)reader.ReadByte());
         dataBits.SetValue((int)reader.ReadByte());

         // Changed is raised only here; the property setters do not raise it.
         OnChanged();
      }

      protected virtual void OnChanged()
      {
         if(Changed!= null)
         {
            Changed(this, new EventArgs());
         }
      }
   }
}
