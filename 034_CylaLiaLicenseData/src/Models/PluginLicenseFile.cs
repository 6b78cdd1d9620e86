/*
 * Holds a plugin license that serializes to XML under the root LicenseFile. The public properties
 * and the ServerLicenses array become XML, while hardware, date and validity state is marked
 * XmlIgnore and exists only at run time. The parameterless constructor, which XmlSerializer uses,
 * first runs the bool constructor to capture Now, then attaches a PluginHardwareKey and an
 * InstallDate built on it. Setting IsTrialPeriod to true derives ExpirationDate from the stored
 * install date, and DateValidation can afterwards only clear IsValid.
 */
using System;
using System.Text;
using CylaLia.License.Data.Tools.Hardware;
using System.Xml.Serialization;
using CylaLia.License.Data.Tools.KeyManagers;
using CylaLia.License.Data.Tools;
using System.IO;

namespace CylaLia.License.Data.Models
{
    [XmlRoot("LicenseFile")]
    public class PluginLicenseFile
    {

        #region Public
        [XmlAttribute]
        public string Licence { get; set; }
        [XmlElement]
        public string CompanyName { get; set; }
        [XmlElement]
        public string ServerName { get; set; }
        [XmlElement]
        public string HardwareKey { get; set; }
        [XmlElement]
        public string ProductType { get; set; }
        [XmlElement]
        public DateTime? ExpirationDate { get; set; }
        [XmlElement]
        public DateTime IssueDate { get; set; }
        /// <summary>
        /// Has no XML attribute but is public, so XmlSerializer still writes it as an element.
        /// </summary>
        public int NumberOfLicences { get; set; }

        /// <summary>
        /// Written as a ServerLicenses wrapper element holding one ServerLicense element per array
        /// entry.
        /// </summary>
        [XmlArray("ServerLicenses"), XmlArrayItem("ServerLicense", typeof(ServerLicenses))]
        public ServerLicenses[] ServerLicenses { get; set; }
        #endregion

        #region Files
        [XmlIgnore]
        public HardwareComponents Hcomponents;
        [XmlIgnore]
        public InstallDate InstallDate;
        /// <summary>
        /// Captured once at construction. DaysLeft measures from it, while HasExpired reads the
        /// clock anew.
        /// </summary>
        [XmlIgnore]
        public DateTime Now;
        [XmlIgnore]
        public DateTime InstallationDate;
        [XmlIgnore]
        protected bool isTrialPeriod;
        /// <summary>
        /// Number of days added to the install date to get a trial's expiration.
        /// </summary>
        [XmlIgnore]
        protected const int TrialPeriodDays = 14;
        #endregion
        #region CTor
        /// <summary>
        /// Writes the backing field directly, so no install date is read on this path.
        /// </summary>
        public PluginLicenseFile(bool isTrial = false)
        {
            Now = DateTime.Now;
            isTrialPeriod = isTrial;
        }
        /// <summary>
        /// this(false) runs first, so Now and the trial flag are set before the hardware key and
        /// InstallDate exist.
        /// </summary>
        public PluginLicenseFile() : this(false)
        {
            Hcomponents = new PluginHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
        }
        #endregion

        #region Fields
        [XmlIgnore]
        public bool IsValid { get; set; }
        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int DaysLeft
        {
            get
            {
                if (ExpirationDate.HasValue)
                {
                    // TimeSpan.Days truncates toward zero. With 3 days 5 hours left it gives 3, 10
                    // hours past expiry gives 0, and 1.5 days past gives -1, which is the same
                    // value returned when there is no expiration.
                    return (ExpirationDate.Value - Now).Days;
                }
                else
                {
                    return -1;
                }
            }
        }
        [XmlIgnore]
        public string prod { get; set; }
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
                    // A license without an expiration date counts as expired.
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
                // Setting false only stores the flag and leaves the dates unchanged.
                if (value == true)
                {
                    // Availability is checked only at the two current locations, while Read is
                    // also handed the two old ones.
                    if (Hcomponents.InstallDate.IsAvailable(PluginHardwareKey.DateLocation, PluginHardwareKey.HotsDateLocation))
                    {
                        InstallationDate = Hcomponents.InstallDate.Read(PluginHardwareKey.DateLocation, PluginHardwareKey.HotsDateLocation, PluginHardwareKey.OldDateLocation, PluginHardwareKey.OldHotsDateLocation);
                        // Example: an install date on day D gives an expiration on day D + 14.
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        InstallationDate = Now;
                        // Without a stored install date the trial is expired at once. Expiration
                        // is set one day before now, so HasExpired is true and DaysLeft is -1.
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        #endregion Properties

        #region Methods       

        /// <summary>
        /// Only ever clears IsValid, so the caller has to set it true beforehand. ExpirationDate
        /// must have a value, or .Value throws InvalidOperationException.
        /// </summary>
        public void DateValidation()
        {
            if (InstallationDate > ExpirationDate.Value)
                IsValid = false;
            if (HasExpired)
                IsValid = false;
        }

        #endregion

        #region Serialization

        [XmlIgnore]
        private static XmlSerializer Serializer
        {
            get
            {
                // Built on first use and cached in the static field for all later instances.
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(PluginLicenseFile));

                return serializer;
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16, so the XML declaration in the returned string names utf-16.
        /// </summary>
        public string ToXmlString()
        {
            var sb = new StringBuilder();

            using (var sw = new StringWriter(sb))
                Serializer.Serialize(sw, this);

            return sb.ToString();
        }

        #endregion Serialization
        
        [XmlIgnore]
        private static XmlSerializer serializer;

    }
}
