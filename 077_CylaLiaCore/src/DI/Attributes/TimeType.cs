/*
 * Converts times of day between DateTime, an integer holding hours times 100 plus minutes (14:05
 * is 1405), and "HH:mm:ss" strings, with instance and static versions of most conversions. The
 * integer form drops seconds and the date, and DateTimes built from integers fall on day 1 of year
 * 1.
 */
using System.Linq; 
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Attributes
{
    public class TimeType :System.Attribute 
    {

        [Log(AttributeExclude = false)]
        public object ConvertToInt(System.DateTime date, bool EmptyRows)
        {
            // With EmptyRows set, MinValue or MaxValue yield an empty string instead of a number,
            // so callers must handle both result types.
            if (EmptyRows && (date == System.DateTime.MinValue || date == System.DateTime.MaxValue)) return string.Empty;
            return 100 * date.Hour + date.Minute;
        }
        [Log(AttributeExclude = false)]
        public object ConvertToInt(System.DateTime date)
        {
            return 100 * date.Hour + date.Minute;
        }

        [Log(AttributeExclude = false)]
        public static object StaticConvertToInt(System.DateTime date)
        {
            return 100 * date.Hour + date.Minute;
        }


        [Log(AttributeExclude = false)]
        public static System.DateTime StaticConvertToDateTimeXML(string xml)
        {

            // Non-empty input must match "HH:mm:ss" exactly, or ParseExact throws FormatException.
            if (string.IsNullOrEmpty(xml)) {
                return System.DateTime.MinValue;
            }
            else return System.DateTime.ParseExact(xml, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
        [Log(AttributeExclude = false)]
        public System.DateTime ConvertToDateTimeXML(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return System.DateTime.MinValue;
            }
            else
            {
                // Left-pads inputs shorter than four characters with zeros: "905" becomes "000905"
                // and then Substring(2) gives "0905".
                xml = xml.Length < 4 ? ("000" + xml).Substring(xml.Length + 3 - 4) : xml;
                
                if (xml.Contains(':'))
                {
                    return System.DateTime.ParseExact(xml, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // Colon-free input is read as HHmm, so "0905" becomes "09:05:00"; a five-digit
                    // string gives "12:345:00" and fails to parse.
                    return System.DateTime.ParseExact(xml.Insert(2, ":") + ":00", "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        [Log(AttributeExclude = false)]
        public string ConvertToStringXML(System.DateTime dt)
        {
            
            // Without a culture argument, the ':' in the format becomes the current culture's time
            // separator.
            return dt.ToString("HH:mm:ss");
        }
        [Log(AttributeExclude = false)]
        public static string StaticConvertToStringXML(System.DateTime dt)
        {
            
            return dt.ToString("HH:mm:ss");
        }
        [Log(AttributeExclude = false)]
        public System.DateTime ConvertToDateTime(int val)
        {
            double d;
            int i;
            System.DateTime nowTime;
            // val / 100 is integer division before the cast, so 1405 gives hour 14 and minute 5;
            // minutes above 59 or hours above 23 make the constructor throw.
            d = (double)(val / 100);
            i = System.Convert.ToInt32(System.Math.Floor(d));
            nowTime = new System.DateTime(1, 1, 1, i, val - (i * 100), 0);
            return nowTime;

        }
        [Log(AttributeExclude = false)]
        public static System.DateTime StaticConvertToDateTime(int val)
        {
            double d;
            int i;
            System.DateTime nowTime;
            d = (double)(val / 100);
            i = System.Convert.ToInt32(System.Math.Floor(d));
            nowTime = new System.DateTime(1, 1, 1, i, val - (i * 100), 0);
            return nowTime;

        }
        [Log(AttributeExclude = false)]
        public System.DateTime ConvertToDateTime(string val)
        {
            // "0.0", null and empty all become midnight, while other non-integer text makes
            // Convert.ToInt32 throw.
            if (val == "0.0") val = "0";
            if (string.IsNullOrEmpty(val))  val = "0";
            return ConvertToDateTime(System.Convert.ToInt32(val));
        }
    }
}
