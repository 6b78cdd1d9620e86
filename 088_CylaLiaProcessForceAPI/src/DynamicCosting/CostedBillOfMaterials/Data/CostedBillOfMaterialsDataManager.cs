/*
 * Looks up the stored cost breakdown of one bill of materials and scales it by a requested
 * quantity. GetBillOfMaterialsCosts picks one of four CostedBillOfMaterialsQueries calls using two
 * tests: whether the instance runs a non-continuous inventory system, and whether a routing code
 * was given. Each call receives the instance's Token and CostCategoryCode along with the bill's
 * item and revision codes, and only the continuous calls also pass the warehouse code. In every
 * branch, an empty result yields a new CostingData, and a non-empty one is copied into a
 * CostingData with each cost column multiplied by the quantity.
 */
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class CostedBillOfMaterialsDataManager
    {
        /// <summary>
        /// Returns costs for the whole quantity, not per unit: each of the sixteen cost columns is
        /// multiplied by quantity, so a column holding 2.5 with quantity 4 gives 10, while Type and
        /// PriceListId are copied unscaled. A quantity of 0 gives zero costs but still fills Type
        /// and PriceListId, and a negative quantity flips the sign of every cost. billOfMaterials
        /// is dereferenced in every branch, so it must not be null.
        /// </summary>
        private CostingData GetBillOfMaterialsCosts(BillOfMaterials billOfMaterials, string routingCode, double quantity)
        {
            // The inventory-system flag is tested first and the routing code second, which gives
            // four query paths.
            if (!this.IsNonContinuousInventorySystem)
            {
                // Null and empty routing codes are treated alike and select the query without a
                // routing filter. Any other value, including whitespace, goes to the
                // routing-specific query.
                if (string.IsNullOrEmpty(routingCode))
                {
                    // The using block disposes the recordset on every exit, including the returns
                    // inside it, so the result has to be fully built from the fields before the
                    // block is left, as the initializer does.
                    using (var recordset = new CostedBillOfMaterialsQueries().GetBillOfMaterialsCosts(Token, billOfMaterials.ItemCode,
                        billOfMaterials.RevisionCode, this.CostCategoryCode, billOfMaterials.WarehouseCode))
                    {
                        // With no matching row the method returns a new CostingData whose
                        // properties it does not set, rather than null. Otherwise only the row the
                        // recordset currently points at is read, and any further rows are ignored.
                        if (recordset.RecordCount == 0)
                            return new CostingData();
                        else
                            return new Data.CostingData()
                            {
                                Type = recordset.Fields.Item("Type").Value.ToString(),
                                PriceListId = recordset.Fields.Item("PriceListId").Value.ToString(),
                                AtlMaterial = recordset.Fields.Item("AtlMaterial").Value * quantity,
                                AtlResources = recordset.Fields.Item("AtlResources").Value * quantity,
                                AtlFixedOverHead = recordset.Fields.Item("AtlFixed").Value * quantity,
                                AtlVariableOverHead = recordset.Fields.Item("AtlVariable").Value * quantity,
                                LlMaterial = recordset.Fields.Item("LlMaterial").Value * quantity,
                                LlResources = recordset.Fields.Item("LlResources").Value * quantity,
                                LlFixedOverHead = recordset.Fields.Item("LlFixed").Value * quantity,
                                LlVariableOverHead = recordset.Fields.Item("LlVariable").Value * quantity,
                                CaMaterial = recordset.Fields.Item("CaMaterial").Value * quantity,
                                CaResources = recordset.Fields.Item("CaResources").Value * quantity,
                                CaFixedOverHead = recordset.Fields.Item("CaFixed").Value * quantity,
                                CaVariableOverHead = recordset.Fields.Item("CaVariable").Value * quantity,
                                TcMaterial = recordset.Fields.Item("TcMaterial").Value * quantity,
                                TcResources = recordset.Fields.Item("TcResources").Value * quantity,
                                TcFixedOverHead = recordset.Fields.Item("TcFixed").Value * quantity,
                                TcVariableOverHead = recordset.Fields.Item("TcVariable").Value * quantity
                            };
                    }
                }
                else
                {
                    // Takes the same arguments as the no-routing query plus routingCode.
                    using (var recordset = new CostedBillOfMaterialsQueries().GetBillOfMaterialsCostsForRouting(Token, billOfMaterials.ItemCode,
                        billOfMaterials.RevisionCode, this.CostCategoryCode, billOfMaterials.WarehouseCode, routingCode))
                    {
                        // The mapping below repeats the no-routing branch column for column, so a
                        // change to column names or scaling has to be made in all four copies to
                        // keep the paths consistent.
                        if (recordset.RecordCount == 0)
                            return new CostingData();
                        else
                            return new Data.CostingData()
                            {
                                Type = recordset.Fields.Item("Type").Value.ToString(),
                                PriceListId = recordset.Fields.Item("PriceListId").Value.ToString(),
                                AtlMaterial = recordset.Fields.Item("AtlMaterial").Value * quantity,
                                AtlResources = recordset.Fields.Item("AtlResources").Value * quantity,
                                AtlFixedOverHead = recordset.Fields.Item("AtlFixed").Value * quantity,
                                AtlVariableOverHead = recordset.Fields.Item("AtlVariable").Value * quantity,
                                LlMaterial = recordset.Fields.Item("LlMaterial").Value * quantity,
                                LlResources = recordset.Fields.Item("LlResources").Value * quantity,
                                LlFixedOverHead = recordset.Fields.Item("LlFixed").Value * quantity,
                                LlVariableOverHead = recordset.Fields.Item("LlVariable").Value * quantity,
                                CaMaterial = recordset.Fields.Item("CaMaterial").Value * quantity,
                                CaResources = recordset.Fields.Item("CaResources").Value * quantity,
                                CaFixedOverHead = recordset.Fields.Item("CaFixed").Value * quantity,
                                CaVariableOverHead = recordset.Fields.Item("CaVariable").Value * quantity,
                                TcMaterial = recordset.Fields.Item("TcMaterial").Value * quantity,
                                TcResources = recordset.Fields.Item("TcResources").Value * quantity,
                                TcFixedOverHead = recordset.Fields.Item("TcFixed").Value * quantity,
                                TcVariableOverHead = recordset.Fields.Item("TcVariable").Value * quantity
                            };
                    }
                }
            }
            else
            {
                // In the non-continuous case the warehouse code of billOfMaterials is not passed
                // to either query.
                if (string.IsNullOrEmpty(routingCode))
                {
                    // Takes only Token, the item code, the revision code and CostCategoryCode.
                    using (var recordset = new CostedBillOfMaterialsQueries().GetBillOfMaterialsCostsNonContinuous(Token,
                         billOfMaterials.ItemCode, billOfMaterials.RevisionCode, this.CostCategoryCode))
                    {
                        // The overhead column names end in Fixed and Variable, while the
                        // properties end in FixedOverHead and VariableOverHead, so a search by
                        // property name will not find these column strings.
                        if (recordset.RecordCount == 0)
                            return new CostingData();
                        else
                            return new Data.CostingData()
                            {
                                Type = recordset.Fields.Item("Type").Value.ToString(),
                                PriceListId = recordset.Fields.Item("PriceListId").Value.ToString(),
                                AtlMaterial = recordset.Fields.Item("AtlMaterial").Value * quantity,
                                AtlResources = recordset.Fields.Item("AtlResources").Value * quantity,
                                AtlFixedOverHead = recordset.Fields.Item("AtlFixed").Value * quantity,
                                AtlVariableOverHead = recordset.Fields.Item("AtlVariable").Value * quantity,
                                LlMaterial = recordset.Fields.Item("LlMaterial").Value * quantity,
                                LlResources = recordset.Fields.Item("LlResources").Value * quantity,
                                LlFixedOverHead = recordset.Fields.Item("LlFixed").Value * quantity,
                                LlVariableOverHead = recordset.Fields.Item("LlVariable").Value * quantity,
                                CaMaterial = recordset.Fields.Item("CaMaterial").Value * quantity,
                                CaResources = recordset.Fields.Item("CaResources").Value * quantity,
                                CaFixedOverHead = recordset.Fields.Item("CaFixed").Value * quantity,
                                CaVariableOverHead = recordset.Fields.Item("CaVariable").Value * quantity,
                                TcMaterial = recordset.Fields.Item("TcMaterial").Value * quantity,
                                TcResources = recordset.Fields.Item("TcResources").Value * quantity,
                                TcFixedOverHead = recordset.Fields.Item("TcFixed").Value * quantity,
                                TcVariableOverHead = recordset.Fields.Item("TcVariable").Value * quantity
                            };
                    }
                }
                else
                {
                    // Non-continuous lookup filtered by routing code; as in the branch above, no
                    // warehouse code is passed.
                    using (var recordset = new CostedBillOfMaterialsQueries().GetBillOfMaterialsCostsForRoutingNonContinuous(Token,
                         billOfMaterials.ItemCode, billOfMaterials.RevisionCode, this.CostCategoryCode, routingCode))
                    {
                        // Every path through the method ends in one of these returns, because each
                        // branch either finds no row or builds the scaled CostingData.
                        if (recordset.RecordCount == 0)
                            return new CostingData();
                        else
                            return new Data.CostingData()
                            {
                                Type = recordset.Fields.Item("Type").Value.ToString(),
                                PriceListId = recordset.Fields.Item("PriceListId").Value.ToString(),
                                AtlMaterial = recordset.Fields.Item("AtlMaterial").Value * quantity,
                                AtlResources = recordset.Fields.Item("AtlResources").Value * quantity,
                                AtlFixedOverHead = recordset.Fields.Item("AtlFixed").Value * quantity,
                                AtlVariableOverHead = recordset.Fields.Item("AtlVariable").Value * quantity,
                                LlMaterial = recordset.Fields.Item("LlMaterial").Value * quantity,
                                LlResources = recordset.Fields.Item("LlResources").Value * quantity,
                                LlFixedOverHead = recordset.Fields.Item("LlFixed").Value * quantity,
                                LlVariableOverHead = recordset.Fields.Item("LlVariable").Value * quantity,
                                CaMaterial = recordset.Fields.Item("CaMaterial").Value * quantity,
                                CaResources = recordset.Fields.Item("CaResources").Value * quantity,
                                CaFixedOverHead = recordset.Fields.Item("CaFixed").Value * quantity,
                                CaVariableOverHead = recordset.Fields.Item("CaVariable").Value * quantity,
                                TcMaterial = recordset.Fields.Item("TcMaterial").Value * quantity,
                                TcResources = recordset.Fields.Item("TcResources").Value * quantity,
                                TcFixedOverHead = recordset.Fields.Item("TcFixed").Value * quantity,
                                TcVariableOverHead = recordset.Fields.Item("TcVariable").Value * quantity
                            };
                    }
                }
            }
        }
    }
}
