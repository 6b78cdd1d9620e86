/*
 * Runs database queries for operation time recording bookings, plus a lookup of item code and
 * warehouse by DocEntry. Three methods fetch query text from QueryResourceManager by key, bind
 * named parameters and execute it with the caller's Token. GetMorInfo uses the simple-table mode
 * instead. Each method builds its own QueryManager, so the methods share no state.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.ProcessForce.API.Resources.System;
namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset OperationTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode, int BaseLineNum, int BaseEntry)
        {
            string queryString = QueryResourceManager.GetResurce("OperationTimeRecordingBookings");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = queryString;

            // The cast to decimal throws OverflowException for NaN, infinity or out-of-range
            // values; rounding to six places turns 1.23456789 into 1.234568.
            queryManager.AddParameter("WorkingHours", Math.Round((decimal)WorkingHours, 6));
            queryManager.AddParameter("TimeType", TimeType);
            // Parameter names must match the placeholders in the stored query text, so RscCode is
            // bound here as Resource and BaseLineNum as BaseLineNo.
            queryManager.AddParameter("Resource", RscCode);
            queryManager.AddParameter("BaseLineNo", BaseLineNum);
            queryManager.AddParameter("BaseEntry", BaseEntry);

            return queryManager.Execute(Token);
        }
        /// <summary>
        /// Binds no base document line or entry but adds CostType, and binds the resource under the
        /// name RscCode.
        /// </summary>
        public CTRecordset OperationTimeRecordingBookingsWithNoRscInMor(string Token, double WorkingHours, string TimeType, string RscCode,  string CostType)
        {
            string queryString = QueryResourceManager.GetResurce("OperationTimeBookingWithNoRscInMor");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = queryString;

            queryManager.AddParameter("WorkingHours", Math.Round((decimal)WorkingHours, 6));
            queryManager.AddParameter("TimeType", TimeType);
            queryManager.AddParameter("RscCode", RscCode);
            queryManager.AddParameter("CostType", CostType);

            return queryManager.Execute(Token);
        }
        /// <summary>
        /// Binds the same parameters as OperationTimeRecordingBookings but runs a different stored
        /// query.
        /// </summary>
        public CTRecordset OperationAdjustmentTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode, int BaseLine, int BaseEntry)
        {
            string queryString = QueryResourceManager.GetResurce("OperationAdjustmentTimeRecordingBookings");
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = queryString;

            queryManager.AddParameter("WorkingHours", Math.Round((decimal)WorkingHours, 6));
            queryManager.AddParameter("TimeType", TimeType);
            queryManager.AddParameter("Resource", RscCode);
            queryManager.AddParameter("BaseLineNo", BaseLine);
            queryManager.AddParameter("BaseEntry", BaseEntry);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetMorInfo(string Token, int DocEntry)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OMOR";
            // The single where field matches the one DocEntry value passed to
            // ExecuteSimpleParameters.
            qm.SetSimpleWhereFields(new string[] { "DocEntry" });
            qm.SetSimpleResultFields(new string[] { "U_ItemCode", "U_Warehouse" });
            return qm.ExecuteSimpleParameters(Token, DocEntry);
        }
    }
}
