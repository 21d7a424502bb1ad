/*
 * Keeps GPRS modem settings and an SMS budget for a SIM card, and saves only the budget state, to
 * a separate text file. The constructor seeds the login and APN, then Load reads that file if it
 * exists. Setting SmsRemaining or LastSmsRefill rewrites the file through Save. StartDate fills in
 * a first refill date only when none was loaded, and IsEnabled raises EnabledChanged when its
 * value flips.
 */
using System;
using NORROTIA.Framework.Wrapper.Cloud;
using System.Xml.Serialization;
using System.IO;
using NORROTIA.Framework;

namespace NORROTIA.Framework.Wrapper
{
    public class ConfigurationGprs
    {
        private string apn;
        private int smsRemaining;
        private DateTime lastSmsRefill;
        private int smsAllocation = 10;
        private string comPort = "COM9:";
        private int startDate = 1;

        private Credential login;
        private bool isEnabled;

        /// <summary>
        /// If XmlSerializer builds this object, this constructor runs first, so Load has restored
        /// the file's values before the StartDate setter checks them.
        /// </summary>
        public ConfigurationGprs()
        {
            login = new Credential("payandgo", "password");
            apn = "payandgo.o2.co.uk";
            Load();
        }

        /// <summary>
        /// Skipped by XML serialization; this value and LastSmsRefill live in the simcard file
        /// instead, and every set rewrites that file.
        /// </summary>
        [XmlIgnore()]
        public int SmsRemaining
        {
            get
            {
                return this.smsRemaining;
            }
            set 
            {
                this.smsRemaining = value;
                Save();
            }
        }
        [XmlIgnore()]
        public DateTime LastSmsRefill
        {
            get
            {
                return this.lastSmsRefill;
            }
            set
            {
                this.lastSmsRefill = value;
                Save();
            }
        }


        public int SmsAllocation
        {
            get
            {
                return this.smsAllocation;
            }
            set
            {
                this.smsAllocation = value;
            }
        }

        public int StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
                // Year 1 means lastSmsRefill still holds default(DateTime), so nothing was loaded
                // or set; an existing refill date is never recomputed here.
                if (lastSmsRefill.Year == 1)
                {
                    // Clamps the day to the current month's length, so a start of 31 in a 30-day
                    // month uses day 30, while the startDate field itself keeps 31.
                    if (startDate > DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))
                    {
                        value = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                    }
                    int start = value;
                    DateTime s = new DateTime(DateTime.Now.Year, DateTime.Now.Month, start);
                    // The built date is at midnight; if that day is still ahead, the last refill
                    // falls in the previous month. For example, start 20 on day 10 moves back one
                    // month, and AddMonths clamps the day if that month is shorter.
                    if (s > DateTime.Now)
                    {
                        s = s.AddMonths(-1);
                    }
                    // Goes through the property rather than the field so the computed date is also
                    // written to the file.
                    LastSmsRefill = s;
                }


            }
        }


        public string Apn
        {
            get
            {
                return this.apn;
            }
            set
            {
                this.apn = value;
            }
        }

        public Credential Login
        {
            get
            {
                return this.login;
            }
            set {
                this.login = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                bool hasChanged = this.isEnabled != value;
                this.isEnabled = value;

                // Only a real change raises the event; assigning the current value again stays
                // silent.
                if (hasChanged == true)
                {
                    OnEnabledChanged(new EventArgs());
                }

            }
        }

        public string ComPort
        {
            get
            {
                return this.comPort; 
            }
            set 
            {
                this.comPort = value;
            }
        }
        public event EventHandler EnabledChanged;

        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (EnabledChanged != null)
            {
                EnabledChanged(this, e);
            }
        }

        private string GetSimcardPath()
        {
            return Toolbox.GetCurrentDirectory() + "\\simcard.uc";
        }

        private void Save()
        {
            using (StreamWriter sr = new StreamWriter(GetSimcardPath(), false))
            {
                sr.WriteLine(this.smsRemaining);
                sr.WriteLine(this.lastSmsRefill.ToString("yyyy-MM-dd"));
            }
        }


        private void Load()
        {
            string fileName = GetSimcardPath();
            if (File.Exists(fileName))
            {
                using (StreamReader sr = new StreamReader(fileName, false))
                {
                    // The file holds two lines: the remaining count, then the refill date in
                    // yyyy-MM-dd, in the order Save writes them.
                    smsRemaining = Convert.ToInt32(sr.ReadLine());
                    lastSmsRefill = DateTime.ParseExact(sr.ReadLine(), "yyyy-MM-dd", null);
                }
            }
        }
    }
}
