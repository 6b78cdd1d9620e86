/*
 * Loads a bill of materials, and recursively the bills of its components, into one
 * SimpleBillOfMaterials tree for cost roll-up. The constructor looks up the header row by item and
 * revision and stores its Code, which every later query filters on, so construction throws when no
 * usable header exists. Extract then reads the component, coproduct, scrap and routing rows,
 * replaces each component that has its own bill with a nested extractor's recalculated result, and
 * finally attaches resource and yield data to every routing. Query failures inside the loaders
 * become exceptions that Extract turns into numbered errors in its returned Result.
 */
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Costing.Data;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Costing.Extractors
{
    /// <summary>
    /// Internal structure that extracts bill of materials data.
    /// </summary>
    internal class BillOfMaterialsExtractor
    {
        /// <summary>
        /// Passed unchanged to every query this instance runs and to each nested extractor, so the
        /// whole tree is read with the same token.
        /// </summary>
        private string Token;
       
        /// <summary>
        /// Key of the header row found by Initialize. The item, coproduct, scrap, routing, resource
        /// and yield queries all filter on it, so it must be set before Extract runs.
        /// </summary>
        private string Code { get; set; }

        /// <summary>
        /// Extracted BOM data.
        /// </summary>
        public SimpleBillOfMaterials BillOfMaterials { get; set; }

        /// <summary>
        /// Initializes the header at once, so a constructed extractor has a Code from a matching
        /// header row. When initialization reports failure, the translated message is registered on
        /// the result and then thrown as BillOfMaterialsInitializationException. The specific error
        /// codes collected by Initialize stay in the local result and are not passed to the
        /// exception.
        /// </summary>
        public BillOfMaterialsExtractor(string token, string itemCode, string revisionCode)
        {
            BillOfMaterials = new SimpleBillOfMaterials();
            BillOfMaterials.ItemCode = itemCode;
            BillOfMaterials.RevisionCode = revisionCode;
            Token = token;
            var result = Initialize();
            if (result.Success == false)
            {
                result.Register(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_InitializationError",
                    itemCode, revisionCode));
                throw new BillOfMaterialsInitializationException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_InitializationError",
                    itemCode, revisionCode));
            }
        }

        /// <summary>
        /// Reads the header row for the item and revision into BillOfMaterials and Code. It returns
        /// errors instead of throwing: 30300001 when no header matches, 30300002 when the matching
        /// header has an empty Code, and 30300003 for any exception, which is also registered with
        /// ExceptionHandler.
        /// </summary>
        private Result Initialize()
        {
            var result = new Result();
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OBOM";
                qm.SetSimpleResultFields(new string[] {"Code", "U_WhsCode","U_Quantity","U_Yield"});
                qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                using (var bomOHeader = qm.ExecuteSimpleParameters(Token, BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode))
                {
                    if (bomOHeader.RecordCount == 0)
                    {
                        result.Add(new Error(30300001, Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_NoBillOfMaterialsMatchesCriteriaError",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode)));
                        return result;
                    }
                    // Only the current, first returned row is read. If several headers match the
                    // same item and revision, the rest are ignored.
                    Code = bomOHeader.Fields.Item("Code").Value;
                    // Code feeds every child query, so an empty one is treated as a failure here
                    // instead of being stored and used later.
                    if (string.IsNullOrEmpty(Code))
                    {
                        result.Add(new Error(30300002, Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_InvalidBillOfMaterialsCodeError")));
                        return result;
                    }
                    BillOfMaterials.WarehouseCode = bomOHeader.Fields.Item("U_WhsCode").Value;
                    BillOfMaterials.Quantity = bomOHeader.Fields.Item("U_Quantity").Value;
                    BillOfMaterials.Yield = bomOHeader.Fields.Item("U_Yield").Value;
                }
            }
            catch (Exception ex)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex);
                result.Add(new Error(30300003,Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_InitializationException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message)));
                return result;
            }
            return result;
        }

        /// <summary>
        /// Reads the component rows stored under Code and wraps each as a SimpleRawMaterial. The
        /// list is typed as object so Extract can later swap an entry for the nested
        /// SimpleBillOfMaterials of that component. No rows give an empty list, and any failure is
        /// rethrown as BillOfMaterialsExtractionException with the item, revision and original
        /// message.
        /// </summary>
        private List<object> GetItems()
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_BOM1";
                qm.SetSimpleResultFields(new string[] { "U_Sequence", "U_ItemCode", "U_Revision", "U_WhsCode" ,"U_Result"});
                qm.SetSimpleWhereFields(new string[] { "Code" });
                using (var bomItems = qm.ExecuteSimpleParameters(Token,Code))
                {
                    int recordCount = bomItems.RecordCount;
                    if (recordCount == 0)
                    {
                        return new List<object>();
                    }
                    List<object> result = new List<object>();
                    // Walks the record set by count and advances with MoveNext after each row.
                    // Without MoveNext, the first row would be read recordCount times.
                    for (int i = 0; i < recordCount; i++)
                    {
                        result.Add(new SimpleRawMaterial(
                            bomItems.Fields.Item("U_Sequence").Value,
                            bomItems.Fields.Item("U_ItemCode").Value,
                            bomItems.Fields.Item("U_Revision").Value,
                            bomItems.Fields.Item("U_WhsCode").Value,
                            bomItems.Fields.Item("U_Result").Value));
                        bomItems.MoveNext();
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new BillOfMaterialsExtractionException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_ItemsExtractionException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message),ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetItems over the coproduct table, producing SimpleCoproduct
        /// entries that Extract may also replace with nested bills.
        /// </summary>
        private List<object> GetCoproducts()
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_BOM3";
                qm.SetSimpleResultFields(new string[] { "U_Sequence", "U_ItemCode", "U_Revision", "U_WhsCode", "U_Result" });
                qm.SetSimpleWhereFields(new string[] { "Code" });
                using (var coproducts = qm.ExecuteSimpleParameters(Token,Code))
                {
                    int recordCount = coproducts.RecordCount;
                    if (recordCount == 0)
                    {
                        return new List<object>();
                    }
                    List<object> result = new List<object>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        result.Add(new SimpleCoproduct(
                            coproducts.Fields.Item("U_Sequence").Value,
                            coproducts.Fields.Item("U_ItemCode").Value,
                            coproducts.Fields.Item("U_Revision").Value,
                            coproducts.Fields.Item("U_WhsCode").Value,
                            coproducts.Fields.Item("U_Result").Value));
                        coproducts.MoveNext();
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new BillOfMaterialsExtractionException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_CoproductsExtractionException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message), ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetItems over the scrap table, with one extra column that
        /// sets the scrap type.
        /// </summary>
        private List<object> GetScrap()
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_BOM4";
                qm.SetSimpleResultFields(new string[] { "U_Sequence", "U_ItemCode", "U_Revision", "U_WhsCode", "U_Result", "U_Type" });
                qm.SetSimpleWhereFields(new string[] { "Code" });
                using (var scrap = qm.ExecuteSimpleParameters(Token,Code))
                {
                    int recordCount = scrap.RecordCount;
                    if (recordCount == 0)
                    {
                        return new List<object>();
                    }
                    List<object> result = new List<object>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        // A U_Type of "T" gives ScrapType.Technological. Any other value, such as
                        // "U" or "X", gives ScrapType.Usefull.
                        result.Add(new SimpleScrap(
                            scrap.Fields.Item("U_Sequence").Value,
                            scrap.Fields.Item("U_ItemCode").Value,
                            scrap.Fields.Item("U_Revision").Value,
                            scrap.Fields.Item("U_WhsCode").Value,
                            scrap.Fields.Item("U_Result").Value,
                            (scrap.Fields.Item("U_Type").Value == "T")?ScrapType.Technological:ScrapType.Usefull));
                        scrap.MoveNext();
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new BillOfMaterialsExtractionException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_ScrapExtractionException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message),ex);
            }
        }

        /// <summary>
        /// Gets Bill Of Materials routings
        /// </summary>
        private List<SimpleRouting> GetRoutings()
        {
            // Resources are not read here. Extract attaches them to each routing afterwards
            // through GetResources.
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_BOM11";
                qm.SetSimpleResultFields(new string[] { "U_RtgCode", "U_IsRollUpDefault" });
                qm.SetSimpleWhereFields(new string[] { "Code" });
                using (var routings = qm.ExecuteSimpleParameters(Token, Code))
                {
                    int recordCount = routings.RecordCount;
                    if (recordCount == 0)
                    {
                        return new List<SimpleRouting>();
                    }
                    List<SimpleRouting> result = new List<SimpleRouting>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        // Only "Y" marks the roll-up default routing, and every other value, "N"
                        // included, yields false. Nothing here checks that just one routing is
                        // flagged.
                        result.Add(new SimpleRouting(
                            routings.Fields.Item("U_RtgCode").Value,
                            (routings.Fields.Item("U_IsRollUpDefault").Value == "Y")?true:false));
                        routings.MoveNext();
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new BillOfMaterialsExtractionException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_RoutingsExtractionException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message),ex);
            }
        }

        /// <summary>
        /// Loads the resources used by one routing of this bill from CostingBaseQueries and
        /// converts each rate column with SimpleResource.ConvertToRateType. It then looks up the
        /// yield flag of every resource. The finally block releases the record set on every path,
        /// including the early empty return and any exception. The outer catch wraps such an
        /// exception and adds the routing code to the message.
        /// </summary>
        private List<SimpleResource> GetResources(string routingCode)
        {
            try
            {
                var resources = new CostingBaseQueries().GetBillOfMaterialsResourceDetails(Token, Code, routingCode);
                try
                {
                    int recordCount = resources.RecordCount;
                    if (recordCount == 0)
                    {
                        return new List<SimpleResource>();
                    }
                    List<SimpleResource> result = new List<SimpleResource>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        // Only "Y" turns on inventory cycles, and any other value leaves them off.
                        bool invenCycles = (resources.Fields.Item("U_HasCycles").Value == "Y") ? true : false;
                        result.Add(new SimpleResource(
                            resources.Fields.Item("U_RscCode").Value,
                            resources.Fields.Item("U_QueueTime").Value,
                            SimpleResource.ConvertToRateType(resources.Fields.Item("U_QueueRate").Value),
                            resources.Fields.Item("U_RunTime").Value,
                            SimpleResource.ConvertToRateType(resources.Fields.Item("U_RunRate").Value),
                            resources.Fields.Item("U_SetupTime").Value,
                            SimpleResource.ConvertToRateType(resources.Fields.Item("U_SetupRate").Value),
                            resources.Fields.Item("U_StockTime").Value,
                            SimpleResource.ConvertToRateType(resources.Fields.Item("U_StockRate").Value),
                            invenCycles,
                            resources.Fields.Item("U_CycleCap").Value,
                            resources.Fields.Item("U_OprCode").Value,
                            resources.Fields.Item("U_RtgOprCode").Value));
                            resources.MoveNext();
                    }
                    // Yield is resolved after the loop, once every resource holds its operation
                    // and routing operation codes, because RetrieveYieldData matches on those two
                    // values.
                    foreach (var item in result)
                    {
                        RetrieveYieldData(Code, routingCode, item);
                    }
                    return result;
                }
                finally
                {
                    resources.CleanMemory();
                }
            }
            catch (Exception ex)
            {
                throw new BillOfMaterialsExtractionException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_ResourcesExtractionException",
                            BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, routingCode, ex.Message),ex);
            }
        }

        /// <summary>
        /// Sets IgnoreYield from the yield table row that matches the bill, routing, operation and
        /// routing operation codes. With no matching row, the resource ignores yield. With a row,
        /// only "Y" makes it ignore yield. The method has no catch of its own, so a query failure
        /// surfaces through GetResources as a resource extraction error.
        /// </summary>
        private void RetrieveYieldData(string bomCode, string rtgCode, SimpleResource resource)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_BOM12";
            qm.SetSimpleResultFields(new string[] { "U_IgnoreYield" });
            qm.SetSimpleWhereFields(new string[] { "Code", "U_RtgCode" ,"U_OprCode" , "U_RtgOprCode" });
            using (var resourceYield = qm.ExecuteSimpleParameters(Token, bomCode, rtgCode, resource.OperationCode, resource.RoutingOperationCode))
            {
                int recordCount = resourceYield.RecordCount;
                if (recordCount == 0)
                {
                    resource.IgnoreYield = true;
                    return;
                }
                resource.IgnoreYield = (resourceYield.Fields.Item("U_IgnoreYield").Value == "Y") ? true : false;
            }
        }

        /// <summary>
        /// Tells Extract whether a component has its own bill header for its item and revision, so
        /// that only those components are expanded by a nested extractor. A false result leaves the
        /// component row unchanged. A query failure becomes ComponentCheckingException, which
        /// Extract's catch turns into error 30300007.
        /// </summary>
        private bool CheckComponent(string itemCode, string revisionCode)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OBOM";
                qm.SetSimpleResultFields(new string[] {"Code"});
                qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                using (var bom = qm.ExecuteSimpleParameters(Token, itemCode, revisionCode))
                {
                    if (bom.RecordCount == 0)
                    {
                        return false;
                    }
                    if (string.IsNullOrEmpty(Code))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new ComponentCheckingException(Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_BillOfMaterialsStructureCheckingException",
                            itemCode, revisionCode, ex.Message), ex);
            }
        }

        /// <summary>
        /// Fills the bill's item, coproduct, scrap and routing lists, expands every component that
        /// has its own bill, and then loads routing resources. For example, if raw material B
        /// revision 01 with quantity 3 has a bill of its own, a nested extractor reads B's bill and
        /// Recalculate(3) is applied to it. That SimpleBillOfMaterials then replaces B's entry in
        /// Items. A failed nested extraction stops the whole run at once with the child's errors
        /// plus 30300004, 30300005 or 30300006, and resources are then never loaded.
        /// </summary>
        public Result Extract()
        {
            var result = new Result();
            try
            {
                BillOfMaterials.Items = GetItems();
                BillOfMaterials.Coproducts = GetCoproducts();
                BillOfMaterials.Scrap = GetScrap();
                BillOfMaterials.Routings = GetRoutings();
                
                for (int i = 0; i < BillOfMaterials.Items.Count; i++)
                {
                    // Only entries whose runtime type is exactly SimpleRawMaterial are expanded.
                    // Any other object in the list, including a derived type, is left as it is.
                    if (BillOfMaterials.Items[i].GetType() == typeof(SimpleRawMaterial))
                    {
                        var rm = BillOfMaterials.Items[i] as SimpleRawMaterial;
                        if (CheckComponent(rm.ItemCode, rm.RevisionCode) == false)
                        {
                            continue;
                        }
                        // The nested constructor throws if its header cannot be initialized. That
                        // exception reaches the catch below and is reported as 30300007 for this
                        // bill.
                        var bomItemExtractor = new BillOfMaterialsExtractor(Token, rm.ItemCode, rm.RevisionCode);
                        var itemResult = bomItemExtractor.Extract();
                        if (itemResult.Success)
                        {
                            // Recalculate receives the quantity from this component row before the
                            // child bill takes the row's place in Items.
                            bomItemExtractor.BillOfMaterials.Recalculate(rm.Quantity);
                            BillOfMaterials.Items[i] = bomItemExtractor.BillOfMaterials;
                        }
                        else
                        {
                            // The child's errors are copied first, so the caller sees the
                            // underlying cause ahead of the generic error for this component.
                            result.Errors.AddRange(itemResult.Errors);
                            result.Add(new Error(30300004, Translation.GetTranslatedMessage(
                                "CT_PF_RollUpExtractor_BillOfMaterialsExtractionError", rm.ItemCode, rm.RevisionCode)));
                            return result;
                        }
                    }
                }
                // Coproducts are expanded the same way as components, and a failure returns with
                // 30300005.
                for (int i = 0; i < BillOfMaterials.Coproducts.Count; i++)
                {
                    if (BillOfMaterials.Coproducts[i].GetType() == typeof(SimpleCoproduct))
                    {
                        var coprod = BillOfMaterials.Coproducts[i] as SimpleCoproduct;
                        if (CheckComponent(coprod.ItemCode, coprod.RevisionCode) == false)
                        {
                            continue;
                        }
                        var bomItemExtractor = new BillOfMaterialsExtractor(Token, coprod.ItemCode, coprod.RevisionCode);
                        var itemResult = bomItemExtractor.Extract();
                        if (itemResult.Success)
                        {
                            bomItemExtractor.BillOfMaterials.Recalculate(coprod.Quantity);
                            BillOfMaterials.Coproducts[i] = bomItemExtractor.BillOfMaterials;
                        }
                        else
                        {
                            result.Errors.AddRange(itemResult.Errors);
                            result.Add(new Error(30300005, Translation.GetTranslatedMessage(
                                "CT_PF_RollUpExtractor_BillOfMaterialsExtractionError", coprod.ItemCode, coprod.RevisionCode)));
                            return result;
                        }
                    }
                }
                // Scrap rows follow the same expansion, and a failure returns with 30300006.
                for (int i = 0; i < BillOfMaterials.Scrap.Count; i++)
                {
                    if (BillOfMaterials.Scrap[i].GetType() == typeof(SimpleScrap))
                    {
                        var scrap = BillOfMaterials.Scrap[i] as SimpleScrap;
                        if (CheckComponent(scrap.ItemCode, scrap.RevisionCode) == false)
                        {
                            continue;
                        }
                        var bomItemExtractor = new BillOfMaterialsExtractor(Token, scrap.ItemCode, scrap.RevisionCode);
                        var itemResult = bomItemExtractor.Extract();
                        if (itemResult.Success)
                        {
                            bomItemExtractor.BillOfMaterials.Recalculate(scrap.Quantity);
                            BillOfMaterials.Scrap[i] = bomItemExtractor.BillOfMaterials;
                        }
                        else
                        {
                            result.Errors.AddRange(itemResult.Errors);
                            result.Add(new Error(30300006, Translation.GetTranslatedMessage(
                                "CT_PF_RollUpExtractor_BillOfMaterialsExtractionError", scrap.ItemCode, scrap.RevisionCode)));
                            return result;
                        }
                    }
                }
                // Resources are loaded last, after every nested extraction has succeeded. A
                // routing whose resources fail to load throws and ends the loop, so later routings
                // get no resources.
                foreach (var routing in BillOfMaterials.Routings)
                {
                    routing.Resources = GetResources(routing.RoutingCode);
                }
            }
            catch (Exception ex)
            {
                // An exception from a loader, from CheckComponent or from a nested constructor
                // lands here. It is registered with ExceptionHandler and becomes error 30300007
                // carrying the original message. Lists already assigned before the failure stay on
                // BillOfMaterials.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                result.Add(new Error(30300007, Translation.GetTranslatedMessage("CT_PF_RollUpExtractor_ExtractionException",
                                    BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, ex.Message)));
                return result;
            }
            return result;
        }
    }
}
