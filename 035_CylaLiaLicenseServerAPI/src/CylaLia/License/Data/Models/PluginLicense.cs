/*
 * Holds a plugin license that is read from and written to XML: company, server, hardware key,
 * product type, dates and an array of server licenses. It also carries the same computed trial and
 * expiry state as the other license models. Unlike NorraZoLicense, the constructors set the trial
 * field directly, so ExpirationDate comes only from the XML or from a later assignment to
 * IsTrialPeriod. DateValidation can only clear IsValid, so a caller sets IsValid first and calls
 * DateValidation once the dates are in place. ToXmlString uses a cached serializer, while
 * GetLicense reads a file with a fresh one.
 */
using CylaLia.License.Data.Models.NorraZoPrint;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.Hardware;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CylaLia.License.Data.Models
{
    [XmlRoot("LicenseFile")]
    public class PluginLicense
    {
        [XmlAttribute] public string Licence { get; set; }

        [XmlElement] public string CompanyName { get; set; }

        [XmlElement] public string ServerName { get; set; }

        [XmlElement] public string HardwareKey { get; set; }

        [XmlElement] public string ProductType { get; set; }

        [XmlElement] public DateTime? ExpirationDate { get; set; }

        [XmlElement] public DateTime IssueDate { get; set; }

        /// <summary>
        /// This property has no XML attribute, yet XmlSerializer still writes it as an element
        /// because it is a public read/write property.
        /// </summary>
        public int NumberOfLicences { get; set; }

        /// <summary>
        /// Written as a ServerLicenses element holding one ServerLicense element per array item.
        /// </summary>
        [XmlArray("ServerLicenses")]
        [XmlArrayItem("ServerLicense")]
        public ServerLicenses[] ServerLicenses { get; set; }

        //Internal

        [XmlIgnore] public HardwareComponents Hcomponents;
        [XmlIgnore] public InstallDate InstallDate;
        [XmlIgnore] public DateTime Now;
        [XmlIgnore] public DateTime InstallationDate;
        [XmlIgnore] protected bool isTrialPeriod;
        [XmlIgnore] protected const int TrialPeriodDays = 14;
        [XmlIgnore] private static XmlSerializer serializer = null;
        [XmlIgnore] public string prod { get; set; }

        public PluginLicense(bool isTrial)
        {
            Hcomponents = new Tools.KeyManagers.PluginHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
            Now = DateTime.Now;
            // The field is set directly, bypassing the IsTrialPeriod setter, so no install date is
            // read here and ExpirationDate stays null until the XML or the setter fills it.
            isTrialPeriod = isTrial;
        }

        /// <summary>
        /// XmlSerializer calls this constructor for each deserialization, so every loaded license
        /// also creates a new hardware-key object.
        /// </summary>
        public PluginLicense()
        {
            Hcomponents = new Tools.KeyManagers.PluginHardwareKey();
            InstallDate = new CylaLia.License.Data.Tools.InstallDate(Hcomponents);
            Now = DateTime.Now;
            isTrialPeriod = false;
        }

        [XmlIgnore]
        public bool IsValid
        {
            get; set;
        }

        [XmlIgnore]
        public int DaysLeft
        {
            get
            {
                if (ExpirationDate.HasValue)
                {
                    // Days truncates toward zero, so 2 days 20 hours left gives 2; no expiration
                    // date gives -1.
                    return (ExpirationDate.Value - Now).Days;
                }

                return -1;
            }
        }

        [XmlIgnore]
        public bool HasExpired
        {
            get
            {
                if (ExpirationDate.HasValue)
                {
                    // Uses the live clock, unlike DaysLeft, which uses the Now snapshot.
                    return ExpirationDate.Value < DateTime.Now;
                }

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
                    // Availability is checked at the two current locations only, while Read is
                    // also given the two older locations.
                    if (InstallDate.IsAvailable(
                      Tools.KeyManagers.PluginHardwareKey.DateLocation,
                      Tools.KeyManagers.PluginHardwareKey.HotsDateLocation))
                    {
                        InstallationDate = InstallDate.Read(
                        Tools.KeyManagers.PluginHardwareKey.DateLocation,
                        Tools.KeyManagers.PluginHardwareKey.HotsDateLocation,
                        Tools.KeyManagers.PluginHardwareKey.OldDateLocation,
                        Tools.KeyManagers.PluginHardwareKey.OldHotsDateLocation);
                        // An install on day 3 gives an ExpirationDate on day 17 with the 14-day
                        // TrialPeriodDays.
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        InstallationDate = Now;
                        // With no stored install date, the expiry is set one day back, so
                        // HasExpired is true immediately.
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        public void DateValidation()
        {
            // ExpirationDate.Value throws InvalidOperationException when ExpirationDate is null,
            // so this needs a date from the XML or the trial setter; an install on day 20 with an
            // expiry on day 14 marks the license invalid.
            if (InstallationDate > ExpirationDate.Value)
                IsValid = false;
            // Neither check sets IsValid to true; an earlier true survives only when both checks
            // pass.
            if (HasExpired)
                IsValid = false;
        }

        [XmlIgnore]
        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                // Built once on first use and shared by ToXmlString across all instances.
                if (serializer == null)
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(PluginLicense));
                }
                return serializer;
            }
        }

        public String ToXmlString()
        {
            StringBuilder sb = new StringBuilder();
            using (System.IO.StringWriter textWriter = new System.IO.StringWriter(sb))
            {
                Serializer.Serialize(textWriter, this);
            }
            return sb.ToString();
        }

        public PluginLicense GetLicense(String path)
        {
            try
            {
                // A new serializer is built for each call; the cached Serializer is not used here.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PluginLicense));

                // Unlike NorraZoLicense.GetLicense, path here is a file path opened with
                // StreamReader, and the stream is closed when reading ends.
                using (StreamReader stream = new StreamReader(path))
                {
                    return xmlSerializer.Deserialize(stream) as PluginLicense;
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows file and parse errors unchanged, with their original
                // stack trace, so the try block leaves behaviour as if it were absent.
                throw;
            }

        }

    }
}
