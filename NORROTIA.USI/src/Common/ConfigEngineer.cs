/*
 * Holds the service reminder settings and a temperature display flag, and raises Update whenever a
 * reminder setting changes through its property or after Load. Save writes the reminder day count,
 * the enabled flag and the next service date as a file time. Load reads the same layout, but also
 * accepts older layouts that carry extra fields it reads and discards, and that store the date as
 * text before version 1.15. ShowTemperature is neither saved nor does it raise Update.
 */
using System;
using System.IO;

namespace NORROTIA.USI.Common
{
   public class ConfigEngineer
   {
      private bool serviceEnabled;
      private DateTime serviceNextDate;
      private int serviceReminderDayBefore;
      private bool showTemperature;

      public event EventHandler Update;
   
      public ConfigEngineer()
      {
         serviceEnabled = false;
         serviceReminderDayBefore = 0;
         // The default next service date is three months from now, keeping the current time of
         // day.
         serviceNextDate = DateTime.Now.AddMonths(3);
         showTemperature = false;
      }

      public bool ShowTemperature
      {
         get { return showTemperature; }
         set { showTemperature = value; }

      }

      public bool ServiceReminderEnabled
      {
         get
         {
            return serviceEnabled;
         }
         set
         {
            serviceEnabled = value;
            OnUpdate();
         }

      }

      public DateTime ServiceNextDate
      {
         get
         {
            return serviceNextDate;
         }
         set
         {
            serviceNextDate = value;
            OnUpdate();
         }

      }

      public int ServiceReminderDayBefore
      {
         get
         {
            return serviceReminderDayBefore;
         }
         set
         {
            serviceReminderDayBefore = value;
            OnUpdate();
         }
      }

      public void Save(BinaryWriter writer)
      {
         writer.Write(ServiceReminderDayBefore);
         writer.Write(ServiceReminderEnabled);
         writer.Write(ServiceNextDate.ToFileTime());
      }

      public void Load(BinaryReader reader, float version)
      {
         // Holds strings that are read only to advance the stream; only the pre-1.15 date string
         // is actually used.
         string S = string.Empty;
         if (version < 1.11f)
         {
            S = reader.ReadString();
         }
         serviceReminderDayBefore = reader.ReadInt32();
         serviceEnabled = reader.ReadBoolean();
         // Before 1.11, a string and two integers follow the enabled flag and are discarded to
         // keep the reader aligned.
         if (version < 1.11f)
         {
            S = reader.ReadString();
            reader.ReadInt32();
            reader.ReadInt32();
         }
         if (version < 1.15f)
         {
            S = reader.ReadString();
            // The old text format is month first, on a 12-hour clock with an AM/PM designator; a
            // null provider means the current culture is used to parse it.
            serviceNextDate = DateTime.ParseExact(S, "MM/dd/yyyy hh:mm:ss tt", null);
         }
         else
         {
            serviceNextDate = DateTime.FromFileTime(reader.ReadInt64());
         }
         // A year of 1 is treated as an unset date and replaced with the date three months ahead
         // at midnight, unlike the constructor default, which keeps the time of day.
         if(serviceNextDate.Year==1)
         {
            serviceNextDate = new DateTime(DateTime.Now.AddMonths(3).Year, DateTime.Now.AddMonths(3).Month, DateTime.Now.AddMonths(3).Day);
         }
         // Load assigns the fields directly and bypasses the setters, so subscribers are notified
         // once here after every field is read.
         OnUpdate();
       }

      protected virtual void OnUpdate()
      {
         if (Update != null)
         {
            Update(this, new EventArgs());
         }
      }
   }

}
