/*
 * Runs costing queries whose SQL comes from named resources, binding caller values as named
 * parameters and executing under the given token. The two last-rolled-cost-precision queries first
 * resolve the archive table name and put it in place of the literal "@CT_PF_AITC5" in their SQL,
 * so each call runs one lookup query before the main one.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public CTRecordset IsRoutingDefaultForRollUp(string token, string bomCode, string rtgCode)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("IsRoutingDefaultForRollUp")
            };
            qm.AddParameter("Code", bomCode);
            qm.AddParameter("RtgCode", rtgCode);
            return qm.Execute(token);
        }

        public string GetArchiveITC5Table(string token)
        {
            QueryManager qm = new QueryManager
            {
                SimpleTableName = "UDO1"
            };
            qm.SetSimpleResultFields(new [] { "LogName" });
            qm.SetSimpleWhereFields(new[] { "Code", "TableName"});
            try
            {
                using (var rs = qm.ExecuteSimpleParameters(token, new object[] { "CT_PF_ItemCosting", "CT_PF_ITC5" }))
                {
                    // If there is no row, the name is empty, or the query throws, the method
                    // returns the default name instead of failing.
                    if (rs.RecordCount == 0) return "@CT_PF_AITC5";
                    dynamic logName = rs.Fields.Item("LogName").Value; 
                    return (string.IsNullOrEmpty(logName) ? "@CT_PF_AITC5" : string.Format("@{0}", logName));
                }
            }
            catch
            {
                return "@CT_PF_AITC5";
            }
        }

        public CTRecordset GetLastRolledCostPrecisionWarehouse(string token, string itemCode, string revCode, string costCategory, string warehouse)
        {
            // Every occurrence of the placeholder is replaced as plain text; when the default name
            // is resolved, the SQL is unchanged.
            QueryManager qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetLastRolledCostPrecisionWarehouse").Replace("@CT_PF_AITC5",GetArchiveITC5Table(token))
            };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            qm.AddParameter("CostCategory", costCategory);
            qm.AddParameter("Warehouse", warehouse);

            return qm.Execute(token);
        }

        public CTRecordset GetLastRolledCostPrecision(string token, string itemCode, string revCode, string costCategory)
        {
            // Matches the warehouse variant but has no Warehouse parameter.
            QueryManager qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetLastRolledCostPrecision").Replace("@CT_PF_AITC5", GetArchiveITC5Table(token))
            };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            qm.AddParameter("CostCategory", costCategory);

            return qm.Execute(token);
        }


    }
}
