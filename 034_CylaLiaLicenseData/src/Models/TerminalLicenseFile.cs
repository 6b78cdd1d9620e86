/*
 * Holds a terminal license that serializes to XML under the root LicenseFile, with the same fields
 * as the plugin license except the server list. Hardware, date and validity state is XmlIgnore and
 * exists only at run time. The parameterless constructor first runs the bool constructor to
 * capture Now, then attaches a TerminalHardwareKey and an InstallDate built on it. Setting
 * IsTrialPeriod to true reads the stored install date and sets ExpirationDate 14 days later, and
 * DateValidation afterwards can only clear IsValid.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.Hardware;
using CylaLia.License.Data.Tools.KeyManagers;

namespace CylaLia.License.Data.Models
{
    [XmlRoot("LicenseFile")]
    public class TerminalLicenseFile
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
        /// Public without an XML attribute, so XmlSerializer still writes it as an element.
        /// </summary>
        public int NumberOfLicences { get; set; }
        #endregion

        #region Files
        [XmlIgnore]
        public HardwareComponents Hcomponents;
        [XmlIgnore]
        public InstallDate InstallDate;
        /// <summary>
        /// Captured at construction. DaysLeft measures from it, while HasExpired reads the clock
        /// anew.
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
        /// Stores the flag in the field directly, so no install date is read here.
        /// </summary>
        public TerminalLicenseFile(bool isTrial = false)
        {
            Now = DateTime.Now;
            isTrialPeriod = isTrial;
        }
        /// <summary>
        /// this(false) runs first, so Now and the flag are set before the hardware key and
        /// InstallDate are created.
        /// </summary>
        public TerminalLicenseFile():this(false)
        {
            Hcomponents = new TerminalHardwareKey();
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
                    // TimeSpan.Days truncates toward zero: 10 hours past expiry gives 0, and 1.5
                    // days past gives -1, the same as a missing expiration.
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
                    // Availability is checked at the two current locations, and Read is also given
                    // the two old ones.
                    if (Hcomponents.InstallDate.IsAvailable(TerminalHardwareKey.DateLocation, TerminalHardwareKey.HotsDateLocation))
                    {
                        InstallationDate = Hcomponents.InstallDate.Read(TerminalHardwareKey.DateLocation, TerminalHardwareKey.HotsDateLocation, TerminalHardwareKey.OldDateLocation, TerminalHardwareKey.OldHotsDateLocation);
                        // Example: an install date on day D gives an expiration on day D + 14.
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        InstallationDate = Now;
                        // No stored install date makes the trial expire at once, one day before
                        // now.
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        #endregion Properties

        #region Methods       

        /// <summary>
        /// Can only set IsValid to false, so the caller must have set it true first.
        /// ExpirationDate.Value throws InvalidOperationException when there is no expiration.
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
                // Created once and cached in the static field for every instance.
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(TerminalLicenseFile));

                return serializer;
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16, so the XML declaration in the result names utf-16.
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
