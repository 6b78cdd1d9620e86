/*
 * Runs named cost and bill-of-materials queries against the company database for a session token.
 * The SQL text for each query comes from CostedBillOfMaterialsResourceManager, looked up by the
 * calling method's own name, and the arguments are bound to it as named parameters on a new
 * QueryManager. Most methods hand back the executed CTRecordset unread, so disposing it is the
 * caller's job. Two methods read one field and dispose the recordset themselves. The
 * warehouse-aware cost methods first call the static GetItemCostWarehouseManagementState and send
 * either the caller's warehouse code or the literal "ALL".
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.CostedBillOfMaterials;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials
{
    /// <summary>
    /// Applies PostSharp's logging aspect to the methods of this class, using the profile named by
    /// the string argument.
    /// </summary>
    [Log("extreeme")]
    public class CostedBillOfMaterialsQueries
    {
        /// <summary>
        /// Returns the RecordCount column of the query's result as an int. It returns 0 when no row
        /// comes back, when the value is empty, and when the value cannot be converted. For
        /// example, "12" gives 12, while "abc" and "3000000000" (above int.MaxValue) both give 0,
        /// so a caller cannot tell an empty result from an unreadable one.
        /// </summary>
        public int GetItemCostingCostedBomTableRecordCount(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            int ret;
            // The resource key is nameof the method, so renaming this method also changes which
            // query text is loaded. The same pairing of method name and resource key holds for
            // every resource-based query below.
            var queryManager = new QueryManager
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetItemCostingCostedBomTableRecordCount)),
            };
            // All three filters are bound before Execute. The resource query is run with exactly
            // these names, so a new filter needs both a parameter here and a matching use in the
            // stored text.
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("RevisionCode", revisionCode);
            queryManager.AddParameter("CostCategoryCode", costCategoryCode);
            using (var recordset = queryManager.Execute(token))
            {
                // Returning from inside the using block still disposes the recordset, so the early
                // exits here and below do not leak it.
                if (recordset.RecordCount == 0)
                    return 0;

                // Only the row the recordset is positioned on is read. Any further rows in the
                // result are ignored.
                var value = recordset.Fields.Item("RecordCount").Value.ToString();

                if(string.IsNullOrEmpty(value))
                    return 0;
                // Invariant culture keeps digit parsing independent of the server's regional
                // settings. The bare catch turns any format or overflow failure into 0 rather than
                // throwing.
                try
                {
                    ret = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                }
                catch
                { ret = 0; }
            }
                // ret is assigned on every path that reaches here: by the conversion or by the
                // catch. The two early exits return directly instead.
                return ret;
        }

        /// <summary>
        /// Returns the ItemCostingId for a BOM and cost category as a string, or "" when the query
        /// returns no row. Callers have to treat "" as "not found", because no exception is raised
        /// for a missing record.
        /// </summary>
        public string GetItemCostingId(string token, string bomCode, string costCategoryCode)
        {
            var queryManager = new QueryManager
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetItemCostingId)),
            };
            queryManager.AddParameter("BomCode", bomCode);
            queryManager.AddParameter("CostCategoryCode", costCategoryCode);
            using (var recordset = queryManager.Execute(token))
            {
                if (recordset.RecordCount == 0)
                    return "";
                else
                {
                    // ToString is applied to the field value, so a numeric id comes back in text
                    // form. Only the current row is read.
                    return recordset.Fields.Item("ItemCostingId").Value.ToString();
                }
            }
        }


        /// <summary>
        /// Binds the BOM code under the name BomCode and returns the executed recordset undisposed,
        /// so the caller must dispose it. Every other method returning CTRecordset follows this
        /// same pattern.
        /// </summary>
        public CTRecordset GetRoutings(string token, string bomCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetRoutings))
            };

            queryParams.AddParameter("BomCode", bomCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Looks up by item code alone. Which revision counts as the default is left entirely to
        /// the stored query text.
        /// </summary>
        public CTRecordset GetBomCodeForDefaultItemRevision(string token, string itemCode)
        {

            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBomCodeForDefaultItemRevision))
            };
            queryParams.AddParameter("ItemCode", itemCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Lists warehouse rows for one item. The item code is the only filter passed.
        /// </summary>
        public CTRecordset GetItemWarehouses(string token, string itemCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetItemWarehouses))
            };

            queryParams.AddParameter("ItemCode", itemCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Warehouse-filtered variant. It shares its first three parameters with
        /// GetRawMaterialCostsNonContinuous and adds WarehouseCode on top of them.
        /// </summary>
        public CTRecordset GetRawMaterialCosts(string token, string itemCode, string revisionCode, string costCategoryCode, string warehouseCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetRawMaterialCosts))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("WarehouseCode", warehouseCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Same filters as GetRawMaterialCosts except WarehouseCode, which is not bound at all
        /// rather than bound empty.
        /// </summary>
        public CTRecordset GetRawMaterialCostsNonContinuous(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetRawMaterialCostsNonContinuous))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// The signature takes coproductCode second, but it is bound fourth, after the parent
        /// filters. Positional callers must follow the signature order, not the binding order.
        /// coproductWarehouseCode is bound under the generic name WarehouseCode.
        /// </summary>
        public CTRecordset GetCoproductCosts(string token, string parentItemCode, string coproductCode, string parentRevisionCode, string costCategoryCode, string coproductWarehouseCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetCoproductCosts))
            };

            queryParams.AddParameter("ParentItemCode", parentItemCode);
            queryParams.AddParameter("ParentRevisionCode", parentRevisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("CoproductCode", coproductCode);
            queryParams.AddParameter("WarehouseCode", coproductWarehouseCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Non-warehouse counterpart of GetCoproductCosts with the same argument order. It binds
        /// the same names except WarehouseCode.
        /// </summary>
        public CTRecordset GetCoproductCostsNonContinuous(string token, string parentItemCode, string coproductCode, string parentRevisionCode, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetCoproductCostsNonContinuous))
            };

            queryParams.AddParameter("ParentItemCode", parentItemCode);
            queryParams.AddParameter("ParentRevisionCode", parentRevisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("CoproductCode", coproductCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Mirrors GetCoproductCosts for scrap items: scrapCode is second in the signature and
        /// bound as ScrapCode. scrapWarehouseCode is bound as WarehouseCode.
        /// </summary>
        public CTRecordset GetScrapCosts(string token, string parentItemCode, string scrapCode, string parentRevisionCode, string costCategoryCode, string scrapWarehouseCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetScrapCosts))
            };

            queryParams.AddParameter("ParentItemCode", parentItemCode);
            queryParams.AddParameter("ParentRevisionCode", parentRevisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("ScrapCode", scrapCode);
            queryParams.AddParameter("WarehouseCode", scrapWarehouseCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Scrap counterpart without a warehouse filter. The arguments are in the same order as
        /// GetScrapCosts minus the last one.
        /// </summary>
        public CTRecordset GetScrapCostsNonContinuous(string token, string parentItemCode, string scrapCode, string parentRevisionCode, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetScrapCostsNonContinuous))
            };

            queryParams.AddParameter("ParentItemCode", parentItemCode);
            queryParams.AddParameter("ParentRevisionCode", parentRevisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("ScrapCode", scrapCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Takes item, revision and cost category only. There is no warehouse variant of this query
        /// in this class.
        /// </summary>
        public CTRecordset GetStaticBillOfMaterialsCosts(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetStaticBillOfMaterialsCosts))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Warehouse-filtered BOM cost query. GetBillOfMaterialsCostsNonContinuous is the same call
        /// without WarehouseCode.
        /// </summary>
        public CTRecordset GetBillOfMaterialsCosts(string token, string itemCode, string revisionCode, string costCategoryCode, string warehouseCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsCosts))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("WarehouseCode", warehouseCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Binds the same three filters as GetStaticBillOfMaterialsCosts, but loads its own
        /// resource text.
        /// </summary>
        public CTRecordset GetBillOfMaterialsCostsNonContinuous(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsCostsNonContinuous))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Adds RoutingCode to the warehouse-filtered BOM cost parameters. Five named parameters
        /// are bound.
        /// </summary>
        public CTRecordset GetBillOfMaterialsCostsForRouting(string token, string itemCode, string revisionCode, string costCategoryCode, string warehouseCode, string routingCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsCostsForRouting))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("WarehouseCode", warehouseCode);
            queryParams.AddParameter("RoutingCode", routingCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Routing-filtered BOM costs without WarehouseCode.
        /// </summary>
        public CTRecordset GetBillOfMaterialsCostsForRoutingNonContinuous(string token, string itemCode, string revisionCode, string costCategoryCode, string routingCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsCostsForRoutingNonContinuous))
            };

            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevisionCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            queryParams.AddParameter("RoutingCode", routingCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// The argument is named code but is bound as BomCode. The sibling
        /// GetBillOfMaterialsStructure binds the same kind of argument as Code, so each stored
        /// query keeps its own parameter name.
        /// </summary>
        public CTRecordset GetBillOfMaterialsStructureStatic(string token, string code, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsStructureStatic))
            };

            queryParams.AddParameter("BomCode", code);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Binds the argument under the name Code, not BomCode, unlike
        /// GetBillOfMaterialsStructureStatic.
        /// </summary>
        public CTRecordset GetBillOfMaterialsStructure(string token, string code, string costCategoryCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBillOfMaterialsStructure))
            };

            queryParams.AddParameter("Code", code);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Binds a single parameter named Code.
        /// </summary>
        public CTRecordset GetRoutingResources(string token, string code)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetRoutingResources))
            };

            queryParams.AddParameter("Code", code);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Reads the PriceSys column of OADM and reports whether item cost is managed per
        /// warehouse: an empty value or "N" gives false, and any other value, such as "Y", gives
        /// true. Any failure is rethrown as an Exception carrying the Costing Tools Error #0001
        /// text, with the original as InnerException. That includes an empty result, a non-string
        /// value failing the cast, or a query error.
        /// </summary>
        public static bool GetItemCostWarehouseManagementState(string Token)
        {
            try
            {
                // Uses the simple-table form of QueryManager: a table name plus a list of result
                // fields, executed through ExecuteSimpleParameters. It does not use resource text.
                var queryManager = new QueryManager();
                queryManager.SimpleTableName = "OADM";
                queryManager.SetSimpleResultFields(new[] { "PriceSys" });

                using (var recordset = queryManager.ExecuteSimpleParameters(Token))
                {
                    // Thrown inside the try, so the catch below wraps it. The message then appears
                    // both in the outer exception and in its InnerException.
                    if (recordset.RecordCount == 0) throw new Exception("Item cost management per warehouse status could not be retrieved.");
                    // The direct cast requires the field value to be a string. Any other runtime
                    // type throws InvalidCastException, which is also wrapped by the catch.
                    string value = (string)recordset.Fields.Item("PriceSys").Value;
                    if (string.IsNullOrEmpty(value) || value == "N")
                        return false;
                    else
                        return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Item cost management per warehouse status could not be retrieved. (Costing Tools Error #0001)", ex);
            }
        }

        /// <summary>
        /// Each call runs the OADM state query first and then the cost query, so there are two
        /// round trips per call. If the state query throws, the cost query never executes.
        /// </summary>
        public CTRecordset GetItemCost(string token, string itemCode, string costCategoryCode, string whsCode, string revisionCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetItemCost));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            
            // When PriceSys reads "N", WhsCode is sent as "ALL" whatever whsCode the caller
            // passed. When it reads "Y", the caller's whsCode is sent as given.
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            // The revision is bound as RevCode here and in the other warehouse-aware cost queries
            // below, not as RevisionCode as in the earlier queries.
            queryParams.AddParameter("RevCode", revisionCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Same binding sequence as GetItemCost, with identical parameter names and argument order.
        /// Only the resource text differs.
        /// </summary>
        public CTRecordset GetSemiGoodCost(string token, string itemCode, string costCategoryCode, string whsCode, string revisionCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetSemiGoodCost));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            queryParams.AddParameter("RevCode", revisionCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Argument order differs from GetItemCost: revisionCode comes before costCategoryCode, and
        /// whsCode comes last. The same order is used in GetScrapCost and GetFinalProductCost.
        /// </summary>
        public CTRecordset GetCoproductCost(string token, string itemCode, string revisionCode, string costCategoryCode, string whsCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetCoproductCost));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            
            // The warehouse rule is the same as in GetItemCost: the caller's code only when
            // per-warehouse costing is on, otherwise "ALL".
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Same parameters and warehouse rule as GetCoproductCost, for the scrap cost query.
        /// </summary>
        public CTRecordset GetScrapCost(string token, string itemCode, string revisionCode, string costCategoryCode, string whsCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetScrapCost));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Same parameters and warehouse rule as GetCoproductCost, for the final product cost
        /// query.
        /// </summary>
        public CTRecordset GetFinalProductCost(string token, string itemCode, string revisionCode, string costCategoryCode, string whsCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetFinalProductCost));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevCode", revisionCode);
            queryParams.AddParameter("CostCategoryCode", costCategoryCode);
            
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            return queryParams.Execute(token);
        }

        /// <summary>
        /// The signature places whsCode before costCategoryCode, unlike the other cost methods.
        /// Positional arguments must follow this order here. CostCategoryCode is bound last, after
        /// the warehouse decision.
        /// </summary>
        public CTRecordset GetBOMTotalCosts(string token, string itemCode, string revisionCode, string whsCode, string costCategoryCode)
        {
            var queryParams = new QueryManager();
            queryParams.CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetBOMTotalCosts));
            queryParams.AddParameter("ItemCode", itemCode);
            queryParams.AddParameter("RevCode", revisionCode);
            
            if(GetItemCostWarehouseManagementState(token))
            {
                queryParams.AddParameter("WhsCode", whsCode);
            }
            else
            {
                queryParams.AddParameter("WhsCode", "ALL");
            }

            queryParams.AddParameter("CostCategoryCode", costCategoryCode);

            return queryParams.Execute(token);
        }

        /// <summary>
        /// Binds the revision under the name Revision, a third naming alongside RevisionCode and
        /// RevCode. It returns the matching records undisposed.
        /// </summary>
        public CTRecordset GetManufacturingOrdersWithBOM(string token, string bomCode, string revisionCode)
        {
            var queryParams = new QueryManager()
            {
                CommandText = CostedBillOfMaterialsResourceManager.GetResurce(nameof(GetManufacturingOrdersWithBOM))
            };

            queryParams.AddParameter("BomCode", bomCode);
            queryParams.AddParameter("Revision", revisionCode);

            return queryParams.Execute(token);
        }
    }
}
