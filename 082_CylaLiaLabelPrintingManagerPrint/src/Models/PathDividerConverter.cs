/*
 * Turns a PrinterTypeTR into display text for WPF binding. It shows the driver name, cut down to
 * just the file name when that name is the path of an existing file, and passes any other value
 * through unchanged.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.Models
{
    [ValueConversion(typeof(string), typeof(string))]
    public class PathDividerConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value is PrinterTypeTR)
            {
                // The check uses the local file system at the moment of conversion:
                // "a\b\driver.dll" shows as "driver.dll" if that file exists, and the full text
                // otherwise.
                if (File.Exists((value as PrinterTypeTR).PrinterDriverName))
                {
                    return new FileInfo((value as PrinterTypeTR).PrinterDriverName).Name;
                }
                return (value as PrinterTypeTR).PrinterDriverName;
            }
            // Values that are not a PrinterTypeTR, null included, are returned as they came in.
            return value;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Converts string to byte array
            return Encoding.ASCII.GetBytes(value.ToString());
        }
    }
}
