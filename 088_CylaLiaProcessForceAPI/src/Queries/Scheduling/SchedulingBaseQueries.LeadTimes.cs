/*
 * Reads two scheduling values for a customer through named query resources: an internal lead time
 * and a delivery time slot. Each method builds its own QueryManager, binds parameters by name,
 * runs the query with the caller's Token, and reads one field from the resulting recordset. The
 * lead time is converted to a TimeSpan and, by default, passed to SapCalendar for holiday
 * correction from a given date. The shorter lead-time overload forwards to the full one.
 */
using System;
using DB = CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Resources.Scheduling;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        public TimeSpan GetValueOfInternalLeadTime(string Token, string shipToAddressValue, string customerCodeValue, string itemCodeValue, string revisionCodeValue, string warehouseValue, DateTime dateTime, bool trueForFutureFalseForPast = true, bool useSAPCalendar = true)
        {
            DB.CTRecordset rs;
            DB.QueryManager qm = new DB.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetInternalLeadTime")
            };
            qm.AddParameter("Address", shipToAddressValue);
            qm.AddParameter("CardCode", customerCodeValue);
            qm.AddParameter("U_Code", revisionCodeValue);
            qm.AddParameter("U_ParentItemCode", itemCodeValue);
            // The same item code is bound twice, under U_ParentItemCode and ItemCode, so the query
            // can match it under either name.
            qm.AddParameter("ItemCode", itemCodeValue);
            qm.AddParameter("WhsCode", warehouseValue);

            rs = qm.Execute(Token);
            TimeSpan leadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(rs.Fields.Item("U_ILeadTime").Value);
            // With useSAPCalendar false, the stored lead time is returned as is, and dateTime and
            // the direction flag are not used.
            if (!useSAPCalendar)
                return leadTime;
            return new SapCalendar(Token).CorrectTimeSpanWithHolidayCallendar(dateTime, leadTime, trueForFutureFalseForPast);
        }
        public TimeSpan GetValueOfInternalLeadTime(string Token, string customerCodeValue, string itemCodeValue, string revisionCodeValue, string warehouseValue, DateTime dateTime, bool trueForFutureFalseForPast = true, bool useSAPCalendar = true)
        {

            // Forwards with an empty ship-to address and keeps every other argument unchanged.
            return this.GetValueOfInternalLeadTime(Token, "", customerCodeValue, itemCodeValue, revisionCodeValue, warehouseValue, dateTime, trueForFutureFalseForPast, useSAPCalendar);
        }
        public DateTime GetValueOfDeliveryTime(string Token, string shipToAddressValue, string customerCodeValue)
        {

            DB.CTRecordset rs;
            DB.QueryManager qm = new DB.QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetDelTimeSlot")
            };
            qm.AddParameter("Address", shipToAddressValue);
            qm.AddParameter("CardCode", customerCodeValue);

            rs = qm.Execute(Token);            
            // The field value is turned into a string before it is converted to a DateTime.
            return DateAndTimeConversionsToolClass.ConvertTimeAsNumberToDateTimeObject((rs.Fields.Item("U_DelTimeSlot").Value).ToString());
        }
        
    }
}
