using System.Globalization;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// The application description the server sends on api/Initializations (JSON) and keeps as
    /// Start.xml templates (XML): the forms, and the scale factors, date and number formats the
    /// client lays its controls out and formats values with.
    /// </summary>
    [XmlRoot("application")]
    public class CT_Application
    {
        public CT_Application()
        {
            WidthFactor = 1;
            HeightFactor = 1;
        }

        [XmlArray("forms")]
        [XmlArrayItem("form")]
        public FormDescription[] Forms { get; set; }

        [XmlElement("initialization")]
        public Initialization Initialization { get; set; }

        [XmlAttribute("widthFactor")]
        public double WidthFactor { get; set; }

        [XmlAttribute("heightFactor")]
        public double HeightFactor { get; set; }

        [XmlAttribute("dateFormat")]
        public string DateFormat { get; set; }

        [XmlAttribute("dateSeparator")]
        public string DateSeparator { get; set; }

        /// <summary>
        /// Zero keeps the culture's own two-digit-year window.
        /// </summary>
        [XmlAttribute("twoDigitYearMax")]
        public int TwoDigitYearMax { get; set; }

        [XmlAttribute("quantityPrecision")]
        public int QuantityPrecision { get; set; }

        [XmlAttribute("clientTimeOutSecond")]
        public int ClientTimeOutSecond { get; set; }

        /// <summary>
        /// Quantity number format from the company settings; sent as JSON only.
        /// </summary>
        [XmlIgnore]
        public NumberFormatInfo QtyNumberFormatInfo { get; set; }

        /// <summary>
        /// GS1 prefixes the client trims from scanned values.
        /// </summary>
        [XmlArray("barcodeDecoderPrefixes")]
        [XmlArrayItem("prefix")]
        public string[] BarcodeDecoderPrefixes { get; set; }
    }
}
