/*
 * Defines plain data shapes for a sales order and its lines, and converts the company calendar
 * between its cached form and a serialized model. PrepareCalendarToSerialize reads a cached
 * calendar entry and adds the model to a dictionary under the key "Calendar".
 * PrepareCalendarToDeserialize builds a cache entry with that same key from the model.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    using System.Collections.Generic;
    using CylaLia.ProcessForce.Scheduling.Callendars;

    /// <summary>
    /// A sales order header as plain properties, with its lines kept in Lines.
    /// </summary>
    public class SalesOrderSerializedData
    {
        public string DocType { get; set; }

        public int DocNum { get; set; }

        public System.DateTime ReleaseDate { get; set; }

        public int DocEntry { get; set; }

        public bool Draft { get; set; }

        public Source Source { get; set; }

        /// <summary>
        /// Not initialized here, so Lines is null until a caller assigns a list.
        /// </summary>
        public List<SalesOrderSerializedDataLine> Lines { get; set; }
    }

    /// <summary>
    /// One sales order line as plain properties: item, quantity, direction, warehouse, due date and
    /// whether it consumes forecast.
    /// </summary>
    public class SalesOrderSerializedDataLine
    {
        public string ItemCode { get; set; }

        public decimal InventoryQuantity { get; set; }

        public Direction Direction { get; set; }

        public int LineNum { get; set; }

        public string Revision { get; set; }

        public string WhsCode { get; set; }

        public System.DateTime DueDate { get; set; }

        public bool IsConsumeForecast { get; set; }
    }

    public static class SerializerHelper
    {
        /// <summary>
        /// calendar must be a LoaderCachedData&lt;BaseCallendar&gt; whose Value is a
        /// CompanyCallendar. Otherwise an "as" cast yields null and the member access throws
        /// NullReferenceException. Dictionary.Add throws ArgumentException if preparedData already
        /// has a "Calendar" entry.
        /// </summary>
        public static void PrepareCalendarToSerialize(Dictionary<string, object> preparedData, object calendar)
        {
            try
            {
                var tempCalendar = new CompanyCallendarSerializedModel();
                tempCalendar.ResourceCode = (calendar as LoaderCachedData<BaseCallendar>).Value.ResourceCode;
                tempCalendar.ResourceName = (calendar as LoaderCachedData<BaseCallendar>).Value.ResourceName;
                tempCalendar.IgnoreWeekend = ((calendar as LoaderCachedData<BaseCallendar>).Value as CompanyCallendar).IgnoreWeekend;
                tempCalendar.holidays = (calendar as LoaderCachedData<BaseCallendar>).Value.holidays;
                tempCalendar.WeekendStart = ((calendar as LoaderCachedData<BaseCallendar>).Value as CompanyCallendar).WeekendStart;
                tempCalendar.WeekendEnd = ((calendar as LoaderCachedData<BaseCallendar>).Value as CompanyCallendar).WeekendEnd;
                preparedData.Add("Calendar", tempCalendar);
            }
            catch (System.Exception)
            {
                // Rethrows the caught exception unchanged, with its stack trace kept.
                throw;
            }
        }

        /// <summary>
        /// Reverse of PrepareCalendarToSerialize: the company calendar rebuilt from its serialized
        /// model, cached under "Calendar" as the calendar loader caches it. The weekend bounds go
        /// through their setters, which rebuild the weekend days.
        /// </summary>
        public static BaseCacheData PrepareCalendarToDeserialize(CompanyCallendarSerializedModel serializedCalendar)
        {
            var calendar = new CompanyCallendar();
            calendar.ResourceCode = serializedCalendar.ResourceCode;
            calendar.ResourceName = serializedCalendar.ResourceName;
            calendar.IgnoreWeekend = serializedCalendar.IgnoreWeekend;
            calendar.holidays = serializedCalendar.holidays;
            calendar.WeekendStart = serializedCalendar.WeekendStart;
            calendar.WeekendEnd = serializedCalendar.WeekendEnd;
            return new LoaderCachedData<BaseCallendar>("Calendar") { Value = calendar };
        }
    }
}
