/*
 * Each method runs one database read under the caller's Token and either returns the raw
 * CTRecordset or, for the delivery time, reduces it to a DateTime. Most build a QueryManager from
 * a named query text held by QueryResourceManager, bind parameters by name, then call Execute.
 * GetStdHolidayCode instead reads one column of a table directly. No state is shared between
 * calls, because each call creates its own QueryManager.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using CylaLia.Core.UI.Tools;
using System;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        /// <summary>
        /// Reads the CRD1Result field first, then OCRDResult, and finally uses "0000" when both are
        /// empty or zero. For example, CRD1Result "0" and OCRDResult "1430" pass "1430" to the
        /// converter.
        /// </summary>
        public DateTime GetValueOfDeliveryTime(string Token, string customerCodeValue)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetDelTimeSlotDefAddress")
                };
                queryManager.AddParameter("CardCode", customerCodeValue);
                CTRecordset crs = queryManager.Execute(Token);
                string deliveryTime = crs.Fields.Item("CRD1Result").Value.ToString();
                // Short-circuit evaluation keeps int.Parse away from empty text, but non-numeric
                // text still throws and is rethrown to the caller.
                if (string.IsNullOrEmpty(deliveryTime) || int.Parse(deliveryTime) == 0)
                {
                    deliveryTime = crs.Fields.Item("OCRDResult").Value.ToString();
                }
                if (string.IsNullOrEmpty(deliveryTime) || int.Parse(deliveryTime) == 0)
                {
                    // The converter always receives a four-digit time, even when neither field
                    // holds a value.
                    deliveryTime = "0000";
                }
                return DateAndTimeConversionsToolClass.ConvertTimeAsNumberToDateTimeObject(deliveryTime);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the unread recordset, so callers take the minimum and maximum from its fields.
        /// </summary>
        public CTRecordset GetMinAndMaxActualDateTimesForOperationsRelations(string Token, int docEntry)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("MinAndMaxActualDateTimesForOperationsRelations")
                };
                queryManager.AddParameter("docEntry", docEntry);
                // DateTime.MaxValue is bound as MaxDate; how the query uses it depends on the
                // resource text.
                queryManager.AddParameter("MaxDate", DateTime.MaxValue);
                CTRecordset crs = queryManager.Execute(Token);
                return crs;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// The recordset comes back unread, and the caller picks the quantity fields for the given
        /// document entry and operation id.
        /// </summary>
        public CTRecordset GetQuantities(string Token, int docEntry, int oprId)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetQuantities")
                };
                queryManager.AddParameter("DocEntry", docEntry);
                queryManager.AddParameter("OprId", oprId);
                CTRecordset crs = queryManager.Execute(Token);
                return crs;
            }
            catch
            {
                throw;
            }

        }

        public CTRecordset GetStdHolidayCode(string Token)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                // Uses the simple table-read path, so no resource query or parameters are
                // involved.
                queryManager.SimpleTableName = "OADM";
                queryManager.SetSimpleResultFields(new string[] {"HldCode"});
                CTRecordset crs = queryManager.ExecuteSimpleParameters(Token);
                return crs;
            }
            catch
            {
                throw;
            }
        }

        public CTRecordset GetAllExtendedRelationsForSpecificMor(string Token, string docEntry)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetAllExtendedRelationsForSpecificMor")
                };
                // docEntry is a string here, unlike the int used by the other methods, and it is
                // bound unchanged.
                queryManager.AddParameter("docEntry", docEntry);
                CTRecordset crs = queryManager.Execute(Token);
                return crs;
            }
            catch
            {
                throw;
            }

        }
    }
}
