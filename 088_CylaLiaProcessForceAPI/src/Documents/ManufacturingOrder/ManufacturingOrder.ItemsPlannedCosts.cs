/*
 * Builds and runs the planned-cost queries of a manufacturing order. Resource costs come from one
 * SQL template, formatted once per extracted resource type and joined with UNION ALL. Item costs
 * are read from a recordset, produced either by the item SQL or by the older technology query,
 * into ItemPlannedCostData rows. A row missing any cost column is flagged instead of given cost
 * values.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : CylaLia.ProcessForce.API.Core.ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask, CylaLia.ProcessForce.API.Tools.MRP.Obj.IDoc
    {
        #region Planned Costs Methods And Properties

        /// <summary>
        /// Gets the sql statement that will extract resource data of MOR Planned Costs
        /// </summary>
        /// <returns>String containing sql statement</returns>
        private string GetItemsPlannedCostsResourcesSqlQuery()
        {
            // Each entry is substituted into the resource template as its format argument; an
            // empty list yields an empty string.
            List<string> queryTypes = this.ExtractResources();
            int queryTypesCount = queryTypes.Count;

            StringBuilder query = new StringBuilder();

            if (queryTypesCount > 0)
            {
                for (int i = 0; i < queryTypesCount; i++)
                {
                    query.AppendLine(string.Format(QueryResourceManager.GetResurce("GetMorPlannedCostsResources"), queryTypes[i]));
                    query.AppendLine();

                    // The separator goes only between blocks, so three types give template, blank
                    // line, UNION ALL, template, blank line, UNION ALL, template, blank line.
                    if (i != queryTypesCount - 1)
                        query.AppendLine("UNION ALL");
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Gets the list with tables with extracted data of all items and resouces integrated in the currently selected MOR Document
        /// </summary>
        /// <param name="useNewVersion">Specifies if the new version should be used (True) or the old version (False)</param>
        /// <returns>Generic list with items represented by the ItemPlannedCostData object</returns>
        private List<ItemPlannedCostData> GetItemsPlannedCosts(bool useNewVersion = false)
        {
            List<ItemPlannedCostData> plannedCosts = new List<ItemPlannedCostData>(1);

            var sqlQuery = new QueryManager();

            // The item SQL is always built, but only the new version executes it; the old version
            // ignores it and queries by DocEntry.
            sqlQuery.CommandText = this.GetItemsPlannedCostsItemsSqlQuery();

            // An empty statement means there is nothing to query, so an empty list is returned
            // instead of running blank SQL.
            if (useNewVersion && string.IsNullOrEmpty(sqlQuery.CommandText))
                return plannedCosts;

            // The using block disposes the recordset on every return path, including the early
            // ones.
            using (var rs = useNewVersion ? sqlQuery.Execute(Token) : new BaseTechnologyQueries().GetManufacturingOrderRefreshedPlannedCostsForItems(Token, DocEntry))
            {
                int recordCount = rs.RecordCount;

                if (recordCount == 0)
                    return plannedCosts;

                for (int i = 0; i < recordCount; i++)
                {
                    ItemPlannedCostData plannedCostData = new ItemPlannedCostData()
                    {
                        DataType = rs.Fields.Item("DataType").Value.ToString(),
                        ItemCode = rs.Fields.Item("ItemCode").Value.ToString(),
                        RevisionCode = rs.Fields.Item("RevisionCode").Value.ToString(),
                        WarehouseCode = rs.Fields.Item("WarehouseCode").Value.ToString()
                    };

                    // A cost column counts as missing when it is database null or converts to an
                    // empty string; one missing column of the five flags the whole row.
                    if (new string[] { "Material", "Resources", "Fixed", "Variable", "Total" }.Any(f => rs.Fields.Item(f).IsNull() == SAPbobsCOM.BoYesNoEnum.tYES ||
                                                                                                         string.IsNullOrEmpty(Convert.ToString(rs.Fields.Item(f).Value))))
                    {
                        // The five cost properties are left unset for a flagged row.
                        plannedCostData.IsMissingRolledCostsEntry = true;

                        // A flagged HR row ends reading at once: that row and every later one are
                        // left out, and only the rows read so far are returned.
                        if (plannedCostData.DataType == "HR")
                            return plannedCosts;
                    }
                    else
                    {
                        // Invariant culture makes the conversion independent of the machine's
                        // regional decimal separator.
                        plannedCostData.MaterialCost = Convert.ToDouble(rs.Fields.Item("Material").Value, CultureInfo.InvariantCulture);
                        plannedCostData.ResourcesCost = Convert.ToDouble(rs.Fields.Item("Resources").Value, CultureInfo.InvariantCulture);
                        plannedCostData.FixedCost = Convert.ToDouble(rs.Fields.Item("Fixed").Value, CultureInfo.InvariantCulture);
                        plannedCostData.VariableCost = Convert.ToDouble(rs.Fields.Item("Variable").Value, CultureInfo.InvariantCulture);
                        plannedCostData.TotalCost = Convert.ToDouble(rs.Fields.Item("Total").Value, CultureInfo.InvariantCulture);
                    }

                    plannedCosts.Add(plannedCostData);
                    // The cursor must advance after each row, or every pass would reread the first
                    // record.
                    rs.MoveNext();
                }

                return plannedCosts;
            }
        }
        #endregion
    }
}
