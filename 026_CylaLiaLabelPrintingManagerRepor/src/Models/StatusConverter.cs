/*
 * Reads a byte array as a UTF-8 file path and reports whether the file exists. A missing file
 * whose path is longer than 10 bytes shows "NOT FOUND", a shorter one shows an empty string, and
 * null passes through unchanged. The conversion works one way only.
 */
namespace CylaLia.LabelPrinting.Manager.Reports.Models
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Data;

    public sealed class StatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return value;
            }

            // Example: the bytes of an existing file's path give "OK" at any length.
            if (File.Exists(Encoding.UTF8.GetString((byte[])value)))
            {
                return "OK";
            }
            else
            {
                if (((byte[])value).Length > 10)
                {
                    return "NOT FOUND";
                }
                else
                {
                    return "";
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("MethodToValueConverter can only be used for one way conversion.");
        }
    }
}
