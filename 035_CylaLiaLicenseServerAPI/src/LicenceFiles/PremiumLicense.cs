/*
 * XML-serializable premium license: the serialized properties hold company, SAP versions, hardware
 * key and dates, while XmlIgnore members hold runtime state derived from this machine. Both
 * constructors build the hardware components and the install-date reader and snapshot the current
 * time. The trial constructor then derives ExpirationDate from the recorded install date.
 * ToXmlString and GetLicense round-trip the object through one cached XmlSerializer.
 */
using CylaLia.License.Data.Models.Premium;
using CylaLia.License.Data.Tools.KeyManagers;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using CylaLia.License.Data.Tools.Hardware;
using CylaLia.License.Data.Tools;

namespace CylaLia.LicenseServer.API.LicenceFiles
{
    [XmlRoot("PremiumLicense")]
    public class PremiumLicense
    {
        [XmlIgnore]
        public HardwareComponents Hcomponents;
        [XmlIgnore]
        public InstallDate InstallDate;
        [XmlIgnore]
        public DateTime Now;
        [XmlIgnore]
        public DateTime InstallationDate;
        [XmlIgnore]
        protected bool isTrialPeriod;
        [XmlIgnore]
        protected const int TrialPeriodDays = 14;
        [XmlIgnore]
        private static XmlSerializer serializer;
        
        [XmlAttribute]
        public string Licence { get; set; }
        [XmlElement]
        public string CompanyName { get; set; }
        [XmlElement]
        public string CompanyNIP { get; set; }
        /// <summary>
        /// Starts empty, so a document without SAPVersions elements yields an empty list, not null.
        /// </summary>
        [XmlElement]
        public List<string> SAPVersions { get; set; } = new List<string>();
        [XmlElement]
        public string HardwareKey { get; set; }
        [XmlElement]
        public DateTime? ExpirationDate { get; set; }
        [XmlElement]
        public DateTime IssueDate { get; set; }

        
        /// <summary>
        /// Order matters: the IsTrialPeriod setter reads InstallDate and Now, so both must be
        /// assigned before it runs.
        /// </summary>
        public PremiumLicense(bool isTrial)
        {
            Hcomponents = new PremiumHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
            Now = DateTime.Now;
            IsTrialPeriod = isTrial;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it sets the field directly, so no
        /// install date is read.
        /// </summary>
        public PremiumLicense()
        {
            Hcomponents = new PremiumHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
            Now = DateTime.Now;
            isTrialPeriod = false;
        }

        [XmlIgnore]
        public bool IsValid { get; set; }
        [XmlIgnore]
        public bool IsSignatureValid { get; set; }
        [XmlIgnore]
        public int DaysLeft
        {
            get
            {
                if (ExpirationDate != null)
                {
                    // TimeSpan.Days truncates toward zero: 10.7 days left gives 10, and 0.5 days
                    // past expiry gives 0, not -1. It uses the Now snapshot, not the current time.
                    return ((DateTime)ExpirationDate - Now).Days; // obliczenie ile dni zostalo..

                }
                return -1;
            }
        }

        [XmlIgnore]
        public bool HasExpired
        {
            get
            {
                if (ExpirationDate != null)
                {
                    return ExpirationDate < DateTime.Now;
                }

                // With no expiration date, the license counts as expired.
                return true;
            }
        }

        [XmlIgnore]
        public bool IsTrialPeriod
        {
            get { return isTrialPeriod; }
            set
            {
                isTrialPeriod = value;
                if (value)
                {
                    // An install three days before Now gives an ExpirationDate 11 days after Now,
                    // so DaysLeft is 11.
                    if (InstallDate.IsAvailable(PremiumHardwareKey.DateLocation, PremiumHardwareKey.HotsDateLocation))
                    {
                        InstallationDate = InstallDate.Read(PremiumHardwareKey.DateLocation, PremiumHardwareKey.HotsDateLocation);
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        InstallationDate = Now;
                        // Without a recorded install date, the trial is set to have ended a day
                        // ago, so DaysLeft is -1 and HasExpired is true.
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        [XmlIgnore]
        private static XmlSerializer Serializer
        {
            get
            {
                // Created on first use and then cached, since building an XmlSerializer for a type
                // is costly.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(PremiumLicense));
                }
                return serializer;
            }
        }

        public string ToXmlString()
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter writer = new StringWriter(sb))
            {
                Serializer.Serialize(writer, this);
            }
            return sb.ToString();
        }

       

        public PremiumLicense GetLicense(string path)
        {
            // The argument is parsed as XML text, not opened as a file; malformed XML makes
            // Deserialize throw InvalidOperationException.
            return Serializer.Deserialize(new StringReader(path)) as PremiumLicense;
        }

    }
}
