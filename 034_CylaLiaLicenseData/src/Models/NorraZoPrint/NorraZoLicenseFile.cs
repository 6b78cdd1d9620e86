/*
 * XML-serialized license record with trial-period logic built on an install date kept by the
 * hardware components. The parameterless constructor, which the serializer also uses, first runs
 * the chained constructor. That constructor captures Now and turns the trial off. The
 * parameterless constructor then creates the hardware components that the trial setter reads.
 * Setting IsTrialPeriod to true fixes InstallationDate and ExpirationDate, which DaysLeft and
 * HasExpired then evaluate.
 */
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.Hardware;
using CylaLia.License.Data.Tools.KeyManagers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.License.Data.Models.NorraZoPrint
{
    [XmlRoot("LicenseFile")]
    public class NorraZoLicenseFile
    {
		public NorraZoLicenseFile(bool isTrial = false)
		{
			this.Now = DateTime.Now;
			this.IsTrialPeriod = isTrial;
		}

		public NorraZoLicenseFile()
			: this(false)
		{
			this.Hcomponents = new NorraZoHardwareKey();
			this.InstallDate = new InstallDate(this.Hcomponents);
		}

		[XmlAttribute]
		public string UID { get; set; }
		[XmlElement]
		public string Company { get; set; }
		[XmlElement]
		public string HardwareKey { get; set; }
		[XmlElement]
		public DateTime? ExpirationDate { get; set; }
		[XmlElement]
		public DateTime IssueDate { get; set; }
		[XmlElement]
		public int NumberOfLicences { get; set; }

		[XmlArrayItem]
		public List<string> PrinterCodes { get; set; }

		[XmlIgnore]
		public bool IsSignatureValid { get; set; }

		[XmlIgnore]
		public int DaysLeft
		{
			get
			{
				// Measured from the Now captured at construction and truncated to whole days, so
				// 2.5 days remaining gives 2. A missing expiration gives -1.
				if (this.ExpirationDate != null)
					return (this.ExpirationDate.Value - this.Now).Days;
				else
					return -1;
			}
		}
		[XmlIgnore]
		public bool HasExpired
		{
			get
			{
				// Unlike DaysLeft, this compares against the current clock. A license without an
				// expiration date counts as expired.
				if (this.ExpirationDate != null)
					return this.ExpirationDate.Value < DateTime.Now;
				else
					return true;
			}
		}

		[XmlIgnore]
		public bool IsTrialPeriod
		{
			get { return this.isTrialPeriod; }
			set
			{
				this.isTrialPeriod = value;
				// Setting false only records the flag and leaves the dates untouched.
				if (value)
				{
					if (this.Hcomponents.InstallDate.IsAvailable(NorraZoHardwareKey.DateLocation, NorraZoHardwareKey.HotsLocation))
					{
						this.InstallationDate =
							this.Hcomponents.InstallDate.Read(NorraZoHardwareKey.DateLocation, NorraZoHardwareKey.HotsLocation);
						// An install date read from the stored locations on day 1 gives an
						// expiration on day 15.
						this.ExpirationDate = this.InstallationDate.AddDays(TrialPeriodDays);
					}
					else
					{
						this.InstallationDate = this.Now;
						// Without a stored install date, the trial is treated as already over,
						// because expiration is one day before Now.
						this.ExpirationDate = this.Now.AddDays(-1);
					}
				}
			}
		}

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
		private static XmlSerializer Serializer
		{
			get
			{
				if (serializer == null)
					serializer = new XmlSerializer(typeof(NorraZoLicenseFile));
				return serializer;
			}
		}
		[XmlIgnore]
		private static XmlSerializer serializer;

		public string ToXmlString()
		{
			StringBuilder builder = new StringBuilder();
			// StringWriter reports UTF-16, so the XML declaration written here names that
			// encoding.
			using (StringWriter writer = new StringWriter(builder))
				Serializer.Serialize(writer, this);
			return builder.ToString();
		}
		/// <summary>
		/// Deserializes a license file from the given <paramref name="path"/>.
		/// </summary>
		/// <param name="path">Path to the XML license file.</param>
		/// <returns>The deserialized license file or <see langword="null"/>, if
		/// the deserialized object is not a license file.</returns>
		public NorraZoLicenseFile GetLicense(string path)
		{
			// Returns a new object read from the file and does not change this instance.
			using (StreamReader reader = new StreamReader(path))
				return Serializer.Deserialize(reader) as NorraZoLicenseFile;

		}
    }
}
