/*
 * Turns a report record's blob, or a raw byte array, into text for a WPF binding by decoding it
 * with the system's default code page. A null blob, one of 10 bytes or fewer, or a value of any
 * other type gives an empty string. ConvertBack turns the edited string back into bytes.
 */
namespace CylaLia.LabelPrinting.Manager.Reports.Models
{
    using CylaLia.LabelPrinting.Core.Database.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows.Data;

    [ValueConversion(typeof(byte), typeof(string))]
    public class ByteConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string data = string.Empty;
            if (value is ReportFileTR)
            {
                var blobdata = ((ReportFileTR)value).Blobdata;
                // Example: an 11-byte blob is decoded, while a blob of 10 bytes gives an empty
                // string.
                if (blobdata != null && blobdata.Length > 10)
                {
                    data = Encoding.Default.GetString(blobdata);
                }
                else
                {
                    data = string.Empty;
                }
            }
            else if (value is byte[])
            {
                if (((byte[])value).Length > 10)
                {
                    data = Encoding.Default.GetString((byte[])value);
                }
                else
                {
                    data = string.Empty;
                }
            }

            return data;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ASCII encoding replaces each non-ASCII character with '?'.
            return Encoding.ASCII.GetBytes(value.ToString());
        }
    }
}
