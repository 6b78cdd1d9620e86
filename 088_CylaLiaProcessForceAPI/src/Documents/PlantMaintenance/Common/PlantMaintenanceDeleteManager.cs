/*
 * Decides whether a plant-maintenance record can be deleted by running a lookup query for its
 * code. CanDelete gets the query text for the record's type from GetSqlQuery, puts the code into
 * it, runs it with the caller's token and checks the row count. The result has three values: true
 * when no rows come back, false when any do, and null when the type has no query or the lookup
 * throws.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal class PlantMaintenanceDeleteManager
    {
        #region public methods

        /// <summary>
        /// Returns true for a null or empty code without querying, so a record with no code always
        /// counts as deletable.
        /// </summary>
        internal static bool? CanDelete(string token, string code, ObjectTypes type)
        {
            string sql = GetSqlQuery(type);
            if (string.IsNullOrEmpty(code)) { return true; }
            // Types not mapped in GetSqlQuery give an empty string and so return null, meaning
            // undecided rather than allowed.
            if (string.IsNullOrEmpty(sql)) { return null; }
            try
            {
                // Single quotes in the code are doubled so the value stays inside the query's
                // quoted string, e.g. A'B becomes A''B before String.Format inserts it.
                CTRecordset rs = new QueryManager() { CommandText = String.Format(sql, code.Replace("'", "''")) }.Execute(token);
                using (rs)
                    return rs.RecordCount == 0;
            }
            catch (Exception e)
            {
                // The error is registered and shown, then null is returned instead of the
                // exception being rethrown.
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorAndDisplay(e.Message, true, e);
                return null;
            }
        }

        #endregion public methods
        #region private methods

        private static string GetSqlQuery(ObjectTypes type)
        {
            switch (type)
            {
                case ObjectTypes.Task:
                    return PlantManagementDeleteQueries.Task;

                case ObjectTypes.Trade:
                    return PlantManagementDeleteQueries.Trade;

                case ObjectTypes.Priority:
                    return PlantManagementDeleteQueries.Priority;

                case ObjectTypes.TemplateCheckpoint:
                    return PlantManagementDeleteQueries.TemplateCheckpoint;

                case ObjectTypes.PMQualification:
                    return PlantManagementDeleteQueries.Qualification;

                case ObjectTypes.MeterReading:
                    return PlantManagementDeleteQueries.MeterReading;

                case ObjectTypes.MaterialList:
                    return PlantManagementDeleteQueries.MaterialList;

                case ObjectTypes.MaintenanceOrderTemplate:
                    return PlantManagementDeleteQueries.MaintenanceOrderTemplate;

                case ObjectTypes.MaintenanceOrder:
                    return PlantManagementDeleteQueries.MaintenanceOrder;

                case ObjectTypes.EffectiveMeterType:
                    return PlantManagementDeleteQueries.EffectiveMeter;

                case ObjectTypes.ClosingCode:
                    return PlantManagementDeleteQueries.ClosingCode;

                case ObjectTypes.Class:
                    return PlantManagementDeleteQueries.Class;

                case ObjectTypes.Category:
                    return PlantManagementDeleteQueries.Category;

                case ObjectTypes.InspectionAspect:
                    return PlantManagementDeleteQueries.InspectionAspect;

                case ObjectTypes.InspectionPointType:
                    return PlantManagementDeleteQueries.InspectionPointType;

                case ObjectTypes.MESInspectionPoint:
                    return PlantManagementDeleteQueries.MESInspectionPoint;

                // Any other type maps to an empty query, which CanDelete turns into null.
                default:
                    return "";
            }
        }

        #endregion private methods
    }
}
