/*
 * Holds the flowmeter configuration: the selected device type, one geometry object per device
 * type, the level range, temperature settings, the unit system, and a totaliser persisted to a
 * text file. CalculateFlow dispatches on the selected type to the matching device object.
 * CalculateSpan feeds the maxFlow level into CalculateFlow to set FlowSpan. Save1 and Load share a
 * fixed binary layout, and Load branches on version for integer or double dimensions, integer or
 * string angles and sizes, and discarded placeholder fields. The totaliser path is static, set by
 * every constructor, and shared by SaveTotaliser and LoadTotaliser.
 */
namespace NORROTIA.USI.Flow
{
   using System;
   using System.IO;
   using NORROTIA.USI.Common;
   using NORROTIA.Framework;
   using NORROTIA.Framework.Units;
   using NORROTIA.Framework.TouchScreenControl;
   using System.Xml.Serialization;

   /// This class is used to store the configuration of the flowmeter.
   public class ConfigFlowDevice
   {
      /// <summary>
      /// Static and reassigned by every constructor. Before any instance exists it is null, and
      /// File.Exists(null) returns false, so LoadTotaliser returns -1.
      /// </summary>
      private static string pathTotaliser;
      private bool isMetric = true;
      /// <summary>
      /// In-memory totaliser; its setter triggers the file write attempt.
      /// </summary>
      private double currentTotaliser = 10;
      private ConfigTemperature temperature = new ConfigTemperature();
      /// <summary>
      /// Its ValueBase is the level that CalculateSpan converts into the flow span.
      /// </summary>
      private Unit<eUnitDistance> maxFlow = new Unit<eUnitDistance>(0, 100, 30000);
      private Unit<eUnitDistance> noFlow = new Unit<eUnitDistance>(0, 1000, 30000);
      private Unit<eUnitDistance> deadband = new Unit<eUnitDistance>(0, 0, 20000);
      private Unit<eUnitFlow> flowSpan = new Unit<eUnitFlow>(0, 0, double.MaxValue);
      private ListChoiceEnum<eDeviceType> type = new ListChoiceEnum<eDeviceType>();
      private ConfigFlowDeviceManning deviceManning = new ConfigFlowDeviceManning();
      private ConfigFlowDeviceRectangularFlume deviceRectangularFlume = new ConfigFlowDeviceRectangularFlume();
      private ConfigFlowDeviceRectangularWeir deviceRectangularWeir = new ConfigFlowDeviceRectangularWeir();
      private ConfigFlowDeviceVnotch deviceVnotch = new ConfigFlowDeviceVnotch();
      private ConfigFlowDeviceHsflume deviceHsflume = new ConfigFlowDeviceHsflume();
      private ConfigFlowDevicePalmerBowlus devicePalmerbowlus = new ConfigFlowDevicePalmerBowlus();
      private ConfigFlowDeviceParshall deviceParshall = new ConfigFlowDeviceParshall();
      private ConfigFlowDeviceRectWeir deviceRectWeir = new ConfigFlowDeviceRectWeir();
      private ConfigFlowDeviceTable deviceTable = new ConfigFlowDeviceTable();

      /// <summary>
      /// The ValueBase assignments repeat the field initial values, and the default type is set
      /// before CalculateSpan so that the initial span is the V-notch flow at a level of 100.
      /// </summary>
      public ConfigFlowDevice()
      {
         flowSpan.ValueBase = 0;
         maxFlow.ValueBase = 100;
         noFlow.ValueBase = 1000;
         type.Value = eDeviceType.VNotchWeir;
         CalculateSpan();
         // The path is built with a backslash separator, so the file sits in the directory
         // returned by Toolbox.GetCurrentDirectory on a Windows-style path.
         pathTotaliser = Toolbox.GetCurrentDirectory() + @"\totaliser.html";
      }

      public Unit<eUnitDistance> MaxFlow
      {
         get { return maxFlow; }
         set { maxFlow = value; }
      }

      public Unit<eUnitDistance> NoFlow
      {
         get { return noFlow; }
         set { noFlow = value; }
      }

      public ListChoiceEnum<eDeviceType> Type
      {
         get { return type; }
         set { type = value; }
      }

      public ConfigFlowDeviceManning DeviceManning
      {
         get { return deviceManning; }
         set { deviceManning = value; }
      }

      public ConfigFlowDeviceRectangularFlume DeviceRectangularFlume
      {
         get { return deviceRectangularFlume; }
         set { deviceRectangularFlume = value; }
      }

      public ConfigFlowDeviceRectangularWeir DeviceRectangularWeir
      {
         get { return deviceRectangularWeir; }
         set { deviceRectangularWeir = value; }
      }

      public ConfigFlowDeviceVnotch DeviceVnotch
      {
         get { return deviceVnotch; }
         set { deviceVnotch = value; }
      }

      public ConfigFlowDeviceHsflume DeviceHsflume
      {
         get { return deviceHsflume; }
         set { deviceHsflume = value; }
      }

      public ConfigFlowDevicePalmerBowlus DevicePalmerbowlus
      {
         get { return devicePalmerbowlus; }
         set { devicePalmerbowlus = value; }
      }

      public ConfigFlowDeviceParshall DeviceParshall
      {
         get { return deviceParshall; }
         set { deviceParshall = value; }
      }

      public ConfigFlowDeviceRectWeir DeviceRectWeir
      {
         get { return deviceRectWeir; }
         set { deviceRectWeir = value; }
      }

      public ConfigFlowDeviceTable DeviceTable
      {
         get { return deviceTable; }
         set { deviceTable = value; }
      }

      public ConfigTemperature Temperature
      {
         get { return temperature; }
         set { temperature = value; }
      }
      /// <summary>
      /// This value represent totaliser and being saved.
      /// </summary>
      [XmlIgnore]
      public double CurrentTotaliser
      {
         get { return currentTotaliser; }

         // Every assignment updates memory, but SaveTotaliser writes the file only while the
         // system clock's second is 0, so most assignments never reach the file.
         set
         {
            currentTotaliser = value;
            SaveTotaliser(currentTotaliser);
         }
      }

      /// <summary>
      /// This checker if the units is metric based or imperial based. 
      /// - <c>true</c> : metric<para/>
      /// - <c>false</c> : imperial<para/>
      /// </summary>
      [XmlIgnore]
      public bool IsMetric
      {
         get { return isMetric; }
         // Only the Manning device receives the unit flag; the other device objects are not
         // updated here.
         set
         {
            isMetric = value;
            DeviceManning.IsMetric = value;
         }
      }

      /// <summary>
      /// This value represent maximum range of the flow that device can displayed and calculate
      /// from given dimension. 
      /// </summary>
      [XmlIgnore]
      public Unit<eUnitFlow> FlowSpan
      {
         get { return flowSpan; }
         set { flowSpan = value; }
      }

      /// <summary>
      /// This method calculates the maximum span of the flow according to the selected <see cref="eDeviceType"/>
      /// and its associate level. Base on that, the method will generate value for <see cref="FlowSpan"/>.
      /// </summary>
      public void CalculateSpan()
      {
         // The span is the flow at the maxFlow level; for example, with the defaults, the V-notch
         // flow at level 100. Nothing recalculates it automatically after the type or geometry
         // changes, so this must be called again.
         flowSpan.ValueBase = CalculateFlow(maxFlow.ValueBase);
      }

      /// <summary>
      /// This method calculates the flow according to the given level.
      /// </summary>
      /// <param name="level">The current level</param>
      /// <returns>The calculated flow</returns>
      public float CalculateFlow(double level)
      {
         // Stays -1 when the selected type matches none of the branches, so callers receive -1 for
         // an unhandled type.
         double flow = -1;

         if (Type.Value == eDeviceType.VNotchWeir)
         {
            flow = DeviceVnotch.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.RectangularWeir)
         {
            flow = DeviceRectangularWeir.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.RectangularWeirWithEnd)
         {
            // One RectWeir object serves two device types through different methods.
            flow = DeviceRectWeir.CalculateFlowWithEnd(level);
         }
         else if (type.Value == eDeviceType.RectangularWeirWithoutEnd)
         {
            flow = DeviceRectWeir.CalculateFlowWithoutEnd(level);
         }
         else if (type.Value == eDeviceType.RectangularFlume)
         {
            flow = DeviceRectangularFlume.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.Table)
         {
            flow = deviceTable.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.ParshallFlume)
         {
            flow = DeviceParshall.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.PalmerBowlusFlume)
         {
            flow = DevicePalmerbowlus.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.HsFlume)
         {
            flow = DeviceHsflume.CalculateFlow(level);
         }
         else if (type.Value == eDeviceType.Manning)
         {
            flow = DeviceManning.CalculateFlow(level);
         }

         // Narrows the double result to float, so precision beyond single precision is lost.
         return Convert.ToSingle(flow);
      }

      /// <summary>
      /// Writes the layout that Load reads for version 1.11 and later. Every field must keep its
      /// exact position, including the zero placeholders that Load reads and discards.
      /// </summary>
      public void Save1(BinaryWriter writer)
      {
         // The type is stored as text and restored with SetValue(string), so renaming an enum
         // member breaks older files.
         writer.Write(type.ToString());
         Temperature.Save(writer);
         writer.Write(DeviceRectangularWeir.ApproachWidth.ValueBase);
         writer.Write(DeviceRectangularFlume.ChannelWidth.ValueBase);
         writer.Write(flowSpan.ValueBase);
         // Placeholder double matched by the discarded read that follows flowSpan in Load.
         writer.Write(0d);
         writer.Write(maxFlow.ValueBase);
         writer.Write(noFlow.ValueBase);
         writer.Write(DeviceRectangularWeir.SillHeight.ValueBase);
         writer.Write(DeviceRectangularWeir.SillWidth.ValueBase);
         writer.Write(DeviceManning.Slope);
         writer.Write(DeviceRectangularFlume.ThroatLength.ValueBase);
         writer.Write(DeviceRectangularFlume.ThroatWidth.ValueBase);
         writer.Write(0d);
         writer.Write(0d);
         writer.Write(DeviceManning.Width.ValueBase);
         // The second trapezoid slope is written before the first, and Load reads them in that
         // same order.
         writer.Write(DeviceManning.TrapezoidSlope2);
         writer.Write(DeviceManning.TrapezoidSlope1);
         writer.Write(DeviceManning.Diametre.ValueBase);
         writer.Write(0d);
         writer.Write(DeviceVnotch.Angle.ToString());
         writer.Write(DeviceHsflume.Size.ToString());
         writer.Write(DevicePalmerbowlus.Size.ToString());
         writer.Write(deviceParshall.Size.ToString());
         writer.Write(DeviceRectWeir.Size.ToString());
         writer.Write(IsMetric);
         writer.Write(DeviceManning.Material.ToString());
         writer.Write(DeviceManning.Type.ToString());
         // Load reads exactly Table.Length points, so the table length must be the same when
         // saving and loading.
         foreach (LookupTablePoint point in deviceTable.Table)
         {
            point.Save(writer);
         }
      }

      public void Load(BinaryReader reader, float version)
      {
         string S = reader.ReadString();
         type.SetValue(S);
         // Pre-1.06 streams carry an extra integer after the type, which is discarded.
         if (version < 1.06f)
         {
            reader.ReadInt32();
         }
         Temperature.Load(reader, version);
         if (version < 1.06f)
         {
            // Before 1.06, dimensions are stored as Int32 and widened to double on assignment.
            DeviceRectangularWeir.ApproachWidth.ValueBase = reader.ReadInt32();
            DeviceRectangularFlume.ChannelWidth.ValueBase = reader.ReadInt32();
         }
         else
         {
            DeviceRectangularWeir.ApproachWidth.ValueBase = reader.ReadDouble();
            DeviceRectangularFlume.ChannelWidth.ValueBase = reader.ReadDouble();
         }

         // The span is restored from the stream rather than recomputed from the loaded geometry.
         flowSpan.ValueBase = reader.ReadDouble();
         reader.ReadDouble();
         if (version < 1.06f)
         {
            maxFlow.ValueBase = reader.ReadInt32();
            noFlow.ValueBase = reader.ReadInt32();
            DeviceRectangularWeir.SillHeight.ValueBase = reader.ReadInt32();
            DeviceRectangularWeir.SillWidth.ValueBase = reader.ReadInt32();
         }
         else
         {
            maxFlow.ValueBase = reader.ReadDouble();
            noFlow.ValueBase = reader.ReadDouble();
            DeviceRectangularWeir.SillHeight.ValueBase = reader.ReadDouble();
            DeviceRectangularWeir.SillWidth.ValueBase = reader.ReadDouble();
         }
         DeviceManning.Slope = reader.ReadDouble();
         if (version < 1.06f)
         {
            DeviceRectangularFlume.ThroatLength.ValueBase = reader.ReadInt32();
            DeviceRectangularFlume.ThroatWidth.ValueBase = reader.ReadInt32();
         }
         else
         {
            DeviceRectangularFlume.ThroatLength.ValueBase = reader.ReadDouble();
            DeviceRectangularFlume.ThroatWidth.ValueBase = reader.ReadDouble();
         }
         reader.ReadDouble();
         reader.ReadDouble();
         if (version < 1.06f)
         {
            DeviceManning.Width.ValueBase = reader.ReadInt32();
         }
         else
         {
            DeviceManning.Width.ValueBase = reader.ReadDouble();
         }
         DeviceManning.TrapezoidSlope2 = reader.ReadDouble();
         DeviceManning.TrapezoidSlope1 = reader.ReadDouble();
         if (version < 1.06f)
         {
            DeviceManning.Diametre.ValueBase = reader.ReadInt32();
         }
         else
         {
            DeviceManning.Diametre.ValueBase = reader.ReadDouble();
         }
         reader.ReadDouble();
         // From 1.07, the angle and sizes are stored as strings, matching the ToString values
         // written by Save1; earlier versions store them as integers.
         if (version >= 1.07f)
         {
            DeviceVnotch.SetAngle(reader.ReadString());
            DeviceHsflume.SetSize(reader.ReadString());
            DevicePalmerbowlus.SetSize(reader.ReadString());
            DeviceParshall.SetSize(reader.ReadString());
            DeviceRectWeir.SetSize(reader.ReadString());
         }
         else
         {
            DeviceVnotch.SetAngle(reader.ReadInt32());
            DeviceHsflume.SetSize(reader.ReadInt32());
            DevicePalmerbowlus.SetSize(reader.ReadInt32());
            DeviceParshall.SetSize(reader.ReadInt32());
            DeviceRectWeir.SetSize(reader.ReadInt32());
         }
         // Assigned through the property so that the Manning device's unit flag is updated as
         // well.
         IsMetric = reader.ReadBoolean();
         DeviceManning.Material.SetValue(reader.ReadString());
         DeviceManning.Type.SetValue(reader.ReadString());
         // Removed trailing fields are skipped by version. Before 1.06 an integer is skipped, from
         // 1.06 to below 1.11 a double is skipped, and any version below 1.11 then also skips a
         // string. For example, a 1.08 stream skips a double, then a string.
         if (version < 1.06f)
         {
            reader.ReadInt32();
         }
         else if (version < 1.11f)
         {
            reader.ReadDouble();
         }
         if (version < 1.11f)
         {
            reader.ReadString();
         }
         // Lookup tables exist only from 1.03; older streams leave the table at its defaults.
         if (version >= 1.03f)
         {
            for (int i = 0; i < deviceTable.Table.Length; i++)
            {
               deviceTable.Table[i].Load(reader);
            }
         }
      }

      /// <summary>
      /// Overwrites the file with the value's text in current-culture formatting, but only when
      /// called during second 0 of a minute.
      /// </summary>
      private static void SaveTotaliser(double totaliser)
      {
         if (DateTime.Now.Second == 0)
         {
            using (StreamWriter writer = new StreamWriter(pathTotaliser))
            {
               writer.Write(totaliser.ToString());
            }
         }
      }

      /// <summary>
      /// This method loads up the totaliser value from the html file. If the file does not
      /// exist, it will return -1; Otherwise, the totaliser will have its value.
      /// </summary>
      public static double LoadTotaliser()
      {
         // Remains -1 when the file is absent or its first line fails to parse.
         double totaliser = -1;

         if (File.Exists(pathTotaliser))
         {
            using (StreamReader reader = new StreamReader(pathTotaliser))
            {
               string num = reader.ReadLine();

               try
               {
                  totaliser = Convert.ToDouble(num);
               }
               catch (Exception)
               {
                  // On a parse failure, the timestamp and raw text are written to a WrongTotaliser
                  // file, replacing its earlier contents, and -1 is returned.
                  using (StreamWriter writer = new StreamWriter(Toolbox.GetCurrentDirectory() + @"\WrongTotaliser"))
                  {
                     writer.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " : " + num);
                  }
               }

            }
         }

         return totaliser;
      }

   }
}
