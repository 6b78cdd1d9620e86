/*
 * Holds a premium license that serializes to XML under the root PremiumLicense: company name,
 * CompanyNIP, the SAPVersions list, hardware key and dates. Run-time state such as the hardware
 * key object, install date and validity flags is XmlIgnore. The parameterless constructor chains
 * to the bool one, then attaches a PremiumHardwareKey and an InstallDate built on it. Trial
 * expiration is derived from the install date when IsTrialPeriod becomes true. ToXmlString and
 * GetLicense share one cached serializer for writing and reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.Hardware;
using CylaLia.License.Data.Tools.KeyManagers;

namespace CylaLia.License.Data.Models.Premium
{
    [XmlRoot("PremiumLicense")]
    public class PremiumLicenseFile
    {

        #region Public
        [XmlAttribute]
        public string Licence { get; set; }
        [XmlElement]
        public string CompanyName { get; set; }
        [XmlElement]
        public string CompanyNIP { get; set; }
        /// <summary>
        /// XmlElement on a list writes one SAPVersions element per entry, with no wrapper element.
        /// </summary>
        [XmlElement]
        public List<string> SAPVersions { get; set; }
        [XmlElement]
        public string HardwareKey { get; set; }
        [XmlElement]
        public DateTime? ExpirationDate { get; set; }
        [XmlElement]
        public DateTime IssueDate { get; set; }
        #endregion

        #region Files
        [XmlIgnore]
        public HardwareComponents Hcomponents;
        [XmlIgnore]
        public InstallDate InstallDate;
        /// <summary>
        /// Captured at construction and used by DaysLeft, while HasExpired reads the clock anew.
        /// </summary>
        [XmlIgnore]
        public DateTime Now;
        [XmlIgnore]
        public DateTime InstallationDate;
        [XmlIgnore]
        protected bool isTrialPeriod;
        [XmlIgnore]
        protected const int TrialPeriodDays = 14;
        #endregion
        #region CTor
        /// <summary>
        /// Assigns through the property rather than the field. A false argument only stores the
        /// flag, while true runs the setter's install-date lookup.
        /// </summary>
        public PremiumLicenseFile(bool isTrial = false)
        {
            Now = DateTime.Now;
            IsTrialPeriod = isTrial;
        }
        public PremiumLicenseFile() : this(false)
        {
            Hcomponents = new PremiumHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
        }
        #endregion

        #region Fields
        [XmlIgnore]
        public bool IsValid { get; set; }
        /// <summary>
        /// Not set anywhere in this class and not serialized.
        /// </summary>
        [XmlIgnore]
        public bool IsSignatureValid { get; set; }
        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int DaysLeft
        {
            get
            {
                if (ExpirationDate.HasValue)
                {
                    // TimeSpan.Days truncates toward zero, so 1.5 days past expiry also gives -1,
                    // the same value as a missing expiration.
                    return (ExpirationDate.Value - Now).Days;
                }
                else
                {
                    return -1;
                }
            }
        }

        [XmlIgnore]
        public bool HasExpired
        {
            get
            {
                if (ExpirationDate.HasValue)
                {
                    return ExpirationDate.Value < DateTime.Now;
                }
                else
                {
                    // A missing expiration date counts as expired.
                    return true;
                }
            }
        }

        [XmlIgnore]
        public bool IsTrialPeriod
        {
            get
            {
                return isTrialPeriod;
            }
            set
            {
                isTrialPeriod = value;
                if (value == true)
                {
                    // Only the two current date locations are checked and read.
                    if (Hcomponents.InstallDate.IsAvailable(PremiumHardwareKey.DateLocation, PremiumHardwareKey.HotsDateLocation))
                    {
                        InstallationDate = Hcomponents.InstallDate.Read(PremiumHardwareKey.DateLocation, PremiumHardwareKey.HotsDateLocation);
                        // Example: an install date on day D gives an expiration on day D + 14.
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        InstallationDate = Now;
                        // Without a stored install date the trial expires immediately: expiration
                        // is set one day before now.
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        #endregion Properties

        #region Serialization

        [XmlIgnore]
        private static XmlSerializer Serializer
        {
            get
            {
                // Created once and shared by ToXmlString and GetLicense across all instances.
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(PremiumLicenseFile));

                return serializer;
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16, so the XML declaration names utf-16.
        /// </summary>
        public string ToXmlString()
        {
            var sb = new StringBuilder();

            using (var sw = new StringWriter(sb))
                Serializer.Serialize(sw, this);

            return sb.ToString();
        }

        /// <summary>
        /// Returns a new object read from the file and leaves this instance unchanged. The as-cast
        /// yields null if the deserialized root is not a PremiumLicenseFile.
        /// </summary>
        public PremiumLicenseFile GetLicense(string path)
        {
            return Serializer.Deserialize(new StreamReader(path)) as PremiumLicenseFile;
        }

        #endregion Serialization
        
        [XmlIgnore]
        private static XmlSerializer serializer;

    }
}
