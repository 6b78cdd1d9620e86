/*
 * Converts times of day between DateTime values, HHMM integers such as 1435 for 14:35, and
 * "HH:mm:ss" strings, with static and instance forms of most conversions. Only hours and minutes
 * survive the integer form. DateTimes built from integers fall on 1 January of year 1. Null or
 * empty strings become DateTime.MinValue or midnight.
 */
using System;
using System.Linq;
using System.Globalization;

namespace CylaLia.Core2.DI.Attributes
{
    public class TimeType : Attribute
    {
        public object ConvertToInt(DateTime date, bool EmptyRows)
        {
            object ret;
            // With EmptyRows set, MinValue or MaxValue gives an empty string instead of a number,
            // which is why the return type is object.
            if (EmptyRows && (date == DateTime.MinValue || date == DateTime.MaxValue))
                ret = string.Empty;
            else
                ret = (100 * date.Hour) + date.Minute;


            return ret;


        }

        public object ConvertToInt(DateTime date)
        {

            return ((100 * date.Hour) + date.Minute);

        }
        public static object StaticConvertToInt(DateTime date)
        {

            return ((100 * date.Hour) + date.Minute);


        }
        public static DateTime StaticConvertToDateTimeXML(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return DateTime.MinValue;
            }


            return DateTime.ParseExact(xml, "HH:mm:ss", CultureInfo.InvariantCulture);
        }
        public DateTime ConvertToDateTimeXML(string xml)
        {
            if (string.IsNullOrEmpty(xml)) {
                return DateTime.MinValue;
            }
            else {
                // Strings shorter than four characters are left-padded with zeros: "930" becomes
                // "000930", whose substring from index 2 is "0930", which parses as "09:30:00".
                xml = xml.Length < 4 ? ("000" + xml).Substring(xml.Length + 3 - 4) : xml;

                if (xml.Contains(':'))
                    return DateTime.ParseExact(xml, "HH:mm:ss", CultureInfo.InvariantCulture);
                else
                    return DateTime.ParseExact(xml.Insert(2, ":") + ":00", "HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
        public string ConvertToStringXML(DateTime dt)
        {
            return dt.ToString("HH:mm:ss");
        }

        public static string StaticConvertToStringXML(DateTime dt)
        {
            return dt.ToString("HH:mm:ss");
        }

        public DateTime ConvertToDateTime(int val)
        {
            // Hours are val divided by 100 and rounded down, and minutes are the remainder: 1435
            // gives 14 and 35. Minutes above 59 or hours above 23 make the DateTime constructor
            // throw.
            Double d = (Double)val / 100;
            int hours = Convert.ToInt32(Math.Floor(d));
            int minutes = val - (hours * 100);
            DateTime dt = new DateTime(1, 1, 1, hours, minutes, 0);
            return dt;
        }

        public static DateTime StaticConvertToDateTime(int val)
        {
            Double d = (Double)val / 100;
            int hours = Convert.ToInt32(Math.Floor(d));
            int minutes = val - (hours * 100);
            DateTime dt = new DateTime(1, 1, 1, hours, minutes, 0);
            return dt;
        }
        public DateTime ConvertToDateTime(string val)
        {

            // "0.0", null and empty strings all mean midnight. Other values must parse as whole
            // integers.
            if (val == "0.0") val = "0";
            if (string.IsNullOrEmpty(val)) val = "0";
            return ConvertToDateTime(Convert.ToInt32(val));


        }
    }




}
