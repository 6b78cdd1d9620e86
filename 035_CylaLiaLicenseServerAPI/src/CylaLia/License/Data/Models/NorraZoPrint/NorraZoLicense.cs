/*
 * Represents a NorraZo print license that is read from and written to XML, plus expiry and trial
 * state that is never serialized. Construction builds a hardware-key object and an InstallDate
 * reader on top of it, and snapshots the clock into Now. It then runs the IsTrialPeriod setter,
 * which, for a trial, derives ExpirationDate from a stored install date. DaysLeft and HasExpired
 * both read ExpirationDate, but against different clocks. ToXmlString and GetLicense share one
 * cached XmlSerializer.
 */
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.Hardware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.License.Data.Models.NorraZoPrint
{
    /// <summary>
    /// The root element name "LicenseFile" is also used by PluginLicense and TerminalLicense, so
    /// the root alone does not tell these models apart.
    /// </summary>
    [XmlRoot("LicenseFile")]
    public class NorraZoLicense
    {
        [XmlAttribute] public string UID { get; set; }

        [XmlElement] public string Company { get; set; }

        [XmlElement] public string HardwareKey { get; set; }

        [XmlElement] public DateTime? ExpirationDate { get; set; }

        [XmlElement] public DateTime IssueDate { get; set; }

        [XmlElement] public int NumberOfLicences { get; set; }

        //Internal

        [XmlIgnore] public HardwareComponents Hcomponents;
        [XmlIgnore] public InstallDate InstallDate;
        /// <summary>
        /// Captured once at construction; DaysLeft measures against this snapshot, not the live
        /// clock.
        /// </summary>
        [XmlIgnore] public DateTime Now;
        [XmlIgnore] public DateTime InstallationDate;
        [XmlIgnore] protected bool isTrialPeriod;
        [XmlIgnore] protected const int TrialPeriodDays = 14;
        [XmlIgnore] private static XmlSerializer serializer = null;


        /// <summary>
        /// Assigning through the IsTrialPeriod property rather than the field runs the trial date
        /// logic here, so a trial instance has ExpirationDate set as soon as it is built.
        /// </summary>
        public NorraZoLicense(bool isTrial)
        {
            Hcomponents = new Tools.KeyManagers.NorraZoHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
            Now = DateTime.Now;
            IsTrialPeriod = isTrial;
        }

         /// <summary>
         /// XmlSerializer needs this parameterless constructor and runs it on every
         /// deserialization, so each loaded license also creates a hardware-key object.
         /// </summary>
         public NorraZoLicense()
        {
            Hcomponents = new Tools.KeyManagers.NorraZoHardwareKey();
            InstallDate = new InstallDate(Hcomponents);
            Now = DateTime.Now;
            IsTrialPeriod = false;
        }

        /// <summary>
        /// Serialized as a PrinterCodes element whose items keep the default element name for
        /// strings.
        /// </summary>
        [XmlArrayItem]
        public List<string> PrinterCodes
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool IsSignatureValid
        {
            get; set;
        }

        [XmlIgnore]
        public int DaysLeft
        {
            get {
                if (ExpirationDate.HasValue)
                {
                    // TimeSpan.Days truncates toward zero: an expiry 14 days 6 hours after Now
                    // gives 14, and one 12 hours before Now gives 0, not -1.
                    return (ExpirationDate.Value - Now).Days;
                }

                // -1 only means there is no expiration date, so it does not by itself mean
                // expired.
                return -1;
            }
        }

        [XmlIgnore]
        public bool HasExpired
        {
            get {
                if (ExpirationDate.HasValue)
                {
                    // Compared with the live clock rather than the Now snapshot, so a long-lived
                    // instance can report expired while DaysLeft still shows 0.
                    return ExpirationDate.Value < DateTime.Now;
                }

                // A missing expiration date counts as expired.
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
                // Setting false leaves any earlier ExpirationDate as it was.
                if (value)
                {
                    if (InstallDate.IsAvailable(
                     Tools.KeyManagers.NorraZoHardwareKey.DateLocation,
                     Tools.KeyManagers.NorraZoHardwareKey.HotsLocation))
                    {
                        InstallationDate = InstallDate.Read(
                        Tools.KeyManagers.NorraZoHardwareKey.DateLocation,
                        Tools.KeyManagers.NorraZoHardwareKey.HotsLocation);
                        // The trial runs TrialPeriodDays from the stored install date: an install
                        // on day 0 gives an expiry on day 14.
                        ExpirationDate = InstallationDate.AddDays(TrialPeriodDays);
                    }
                    else
                    {
                        // With no stored install date, the expiry is set one day in the past, so
                        // HasExpired is true at once.
                        InstallationDate = Now;
                        ExpirationDate = Now.AddDays(-1);
                    }
                }
            }
        }

        [XmlIgnore]
        private static XmlSerializer Serializer
        {
            get {
                // Built on first use and then reused by every instance's ToXmlString and
                // GetLicense.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(NorraZoLicense));
                }
                return serializer;
            }
        }

        public String ToXmlString()
        {
            StringBuilder sb = new StringBuilder();
            
            using (StringWriter textWriter = new StringWriter(sb))
            {
                Serializer.Serialize(textWriter, this);
            }
            return sb.ToString();
        }

        public NorraZoLicense GetLicense(String path)
        {
            // The argument is parsed as XML text through a StringReader, not opened as a file; a
            // new instance is returned and this object is left unchanged, and malformed XML makes
            // Deserialize throw InvalidOperationException.
            return Serializer.Deserialize(new StringReader(path)) as NorraZoLicense;
        }

    }
}
