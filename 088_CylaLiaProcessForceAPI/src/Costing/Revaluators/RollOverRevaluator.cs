/*
 * Brings item costs in the company database to given target prices. Inventory items get a Material
 * Revaluation document carrying the new price, the distribution rules and the project. Other items
 * have the price written straight onto the item master, either for the whole item or for one
 * warehouse. The first constructor feeds Revaluate with one item, and the second feeds
 * RevaluateAll with a list that ends up in one document. Failures inside the posting steps come
 * back as Error entries in the returned Result instead of propagating.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using System.Runtime.InteropServices;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Documents.Costing;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using CylaLia.ProcessForce.API.Costing.Data;

namespace CylaLia.ProcessForce.API.Costing.Revaluators
{
    internal class RollOverRevaluator
    {
        /// <summary>
        /// Connection token passed to ConnectionHolder, CostingTools and QueryManager so every
        /// lookup and business object targets the same company.
        /// </summary>
        private string Token;

        private String ItemCode { get; set; }
        private Double Price { get; set; }
        private String Warehouse { get; set; }
        private List<ItemRevaluationData> RevaluationData { get; set; }

	    /// <summary>
	    /// Sets only the single-item fields used by Revaluate. RevaluationData stays unset, so this
	    /// instance is meant for Revaluate, not RevaluateAll.
	    /// </summary>
	    public RollOverRevaluator(string token, string itemCode, double price, string warehouse = "") 
        {
            Token = token;

            this.ItemCode = itemCode;
            this.Price = price;
            this.Warehouse = warehouse;
        }

        /// <summary>
        /// A null list is replaced by an empty one, so RevaluateAll then loops zero times and adds
        /// no document.
        /// </summary>
        public RollOverRevaluator(string token, List<ItemRevaluationData> data)
        {
            Token = token;
            if (data == null)
            {
                RevaluationData = new List<ItemRevaluationData>();
            }
            else
            {
                RevaluationData = data;
            }
        }

        /// <summary>
        /// Does nothing and returns an empty Result when the current cost already equals Price. The
        /// comparison is an exact double match with no rounding, unlike RevaluateAll.
        /// </summary>
        public Result Revaluate()
        {
            Result result = new Result();

            // When costs are kept per warehouse, Warehouse selects which cost to compare and
            // revalue. Otherwise an empty code asks for the item-level cost.
            bool storageMode = CostingTools.GetIsItemCostManagedPerWarehouse(this.Token);

            if (CostingTools.GetCostingPrice(this.Token, this.ItemCode, storageMode ? this.Warehouse : "") != this.Price)
            {
                if (CostingTools.IsInventoryItem(this.Token, this.ItemCode))
                {
                    SAPbobsCOM.MaterialRevaluation revalutionDocument = (SAPbobsCOM.MaterialRevaluation)ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oMaterialRevaluation);

                    try
                    {
                        // Distribution rules and project come from the given warehouse, or from
                        // the item's default warehouse when costing is not per warehouse. The
                        // line's WarehouseCode still stays empty in that case.
                        ItemToRevaluate itemToRevalute = CostingTools.GetRevaluationData(this.Token, this.ItemCode, storageMode ? this.Warehouse : CostingTools.GetDefaultWarehouse(this.Token, this.ItemCode));

                        revalutionDocument.DocDate = ConnectionHolder.GetCompanyDate(this.Token);
                        revalutionDocument.RevalType = "P";
                        // The user field is set to "Y" on every revaluation document created here,
                        // in both methods.
                        revalutionDocument.UserFields.Fields.Item("U_CreatedByPF").Value = "Y";

                        // A single line is filled on the document's first line. Only this one item
                        // is revalued.
                        revalutionDocument.Lines.SetCurrentLine(0);
                        revalutionDocument.Lines.ItemCode = this.ItemCode;
                        revalutionDocument.Lines.WarehouseCode = storageMode ? this.Warehouse : "";
                        revalutionDocument.Lines.Price = this.Price;
                        revalutionDocument.Lines.DistributionRule = itemToRevalute.DistributionRule1;
                        revalutionDocument.Lines.DistributionRule2 = itemToRevalute.DistributionRule2;
                        revalutionDocument.Lines.DistributionRule3 = itemToRevalute.DistributionRule3;
                        revalutionDocument.Lines.DistributionRule4 = itemToRevalute.DistributionRule4;
                        revalutionDocument.Lines.DistributionRule5 = itemToRevalute.DistributionRule5;
                        revalutionDocument.Lines.Project = itemToRevalute.ProjectCode;

                        revalutionDocument.Lines.Add();

                        // A nonzero return from Add means the document was rejected. The company's
                        // last error text goes into the Error, and the method returns at once.
                        if (revalutionDocument.Add() != 0)
                        {
                            result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", this.ItemCode, ConnectionHolder.GetCompany(this.Token).GetLastErrorDescription())));
                            return result;
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", this.ItemCode, ex.Message)));
                        return result;
                    }
                    finally
                    {
                        // Runs on every path, including the early returns above, so the COM
                        // document is always released.
                        Marshal.ReleaseComObject(revalutionDocument);
                    }
                }
                else
                {
                    try
                    {
                        // Non-inventory items get no document. Passing null when costing is not
                        // per warehouse makes UpdateItemCost set the item-level price.
                        this.UpdateItemCost(this.ItemCode, this.Price, storageMode ? this.Warehouse : null);
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", this.ItemCode, ex.Message)));
                    }
                }
            }

            return result;
        }

        /// <param name="warehouse">pass DefaultWarehouse or null if Costing Method per Whs is not active</param>
        private void UpdateItemCost(String itemCode, Double price, String warehouse = null)
        {
            SAPbobsCOM.Items items = ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oItems) as SAPbobsCOM.Items;

            try
            {
                if (items.GetByKey(itemCode))
                {
                    bool itemUpdating = false;

                    if (warehouse == null)
                    {
                        items.AvgStdPrice = price;
                        itemUpdating = true;
                    }
                    else
                    {
                        // Example: with rows "01","02","03" and warehouse "02", row 1 gets the
                        // price and the loop stops. With warehouse "99", itemUpdating stays false
                        // and Update is skipped.
                        for (int i = 0; i < items.WhsInfo.Count; i++)
                        {
                            items.WhsInfo.SetCurrentLine(i);
                            if (items.WhsInfo.WarehouseCode == warehouse)
                            {
                                items.WhsInfo.StandardAveragePrice = price;
                                itemUpdating = true;
                                break;
                            }
                        }
                    }

                    if (itemUpdating)
                    {
                        if (items.Update() != 0)
                        {
                            throw new Exception(ConnectionHolder.GetCompany(this.Token).GetLastErrorDescription());
                        }
                    }
                }
            }
            finally
            {
                Marshal.ReleaseComObject(items);
            }
        }

        /// <summary>
        /// Reads the company's price decimal setting from OADM. Falls back to 2 places when the
        /// query returns no row.
        /// </summary>
        private int GetPriceDecimal()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OADM";
            qm.SetSimpleResultFields("PriceDec");
            using (var rs = qm.ExecuteSimpleParameters(Token))
            {
                if (rs.RecordCount == 0)
                {
                    return 2;
                }

                return (int)rs.Fields.Item("PriceDec").Value;
            }
        }

        /// <summary>
        /// Run this method will create ONE Material Revaluation Document for all given data.
        /// </summary>
        public Result RevaluateAll()
        {
            // Target prices are rounded to this many places before comparing. For example, with 2
            // places, 10.123 becomes 10.12 and matches a stored cost of 10.12, so no line is made
            // for it.
            int priceDecimalSetting = GetPriceDecimal();

            Result result = new Result();

            // Holds the most recent item whose cost differed. Error messages use it, including the
            // document-level failure, which therefore names only that item.
            String itemCode = "";

            // The document is added only if at least one inventory line was written, so an
            // all-matching or all-non-inventory list posts nothing.
            bool revaluationNeed = false;

            SAPbobsCOM.MaterialRevaluation revalutionDocument = (SAPbobsCOM.MaterialRevaluation)ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oMaterialRevaluation);

            try 
            {
                revalutionDocument.DocDate = ConnectionHolder.GetCompanyDate(this.Token);
                revalutionDocument.RevalType = "P";
                // The comment carries the company date and time, formatted with a fixed yyyy-MM-dd
                // HH:mm:ss pattern.
                revalutionDocument.Comments = String.Format(Translation.GetTranslatedMessage("CT_PF_RollOverItemRevaluationComment", ConnectionHolder.GetCompanyDateTime(this.Token).ToString("yyyy-MM-dd HH:mm:ss")));
                revalutionDocument.UserFields.Fields.Item("U_CreatedByPF").Value = "Y";

                bool storageMode = CostingTools.GetIsItemCostManagedPerWarehouse(this.Token);

                for (int i = 0; i < this.RevaluationData.Count; i++)
                {
                    var itemCost = CostingTools.GetCostingPrice(this.Token, this.RevaluationData[i].ItemCode, storageMode ? this.RevaluationData[i].Warehouse : "");
                    // Math.Round with no mode rounds halves to even. For example, 2.125 at 2
                    // places gives 2.12.
                    var price = (double)Math.Round(RevaluationData[i].Price, priceDecimalSetting);

                    if (itemCost != price)
                    {
                        itemCode = this.RevaluationData[i].ItemCode;

                        if (CostingTools.IsInventoryItem(this.Token, itemCode))
                        {
                            ItemToRevaluate itemToRevaluate = CostingTools.GetRevaluationData(this.Token, this.RevaluationData[i].ItemCode, storageMode ? this.RevaluationData[i].Warehouse : CostingTools.GetDefaultWarehouse(this.Token, this.RevaluationData[i].ItemCode));

                            // Writing to the last line and then calling Lines.Add appends a fresh
                            // line. The next qualifying item fills that new line, so items stack
                            // in list order.
                            revalutionDocument.Lines.SetCurrentLine(revalutionDocument.Lines.Count - 1);
                            revalutionDocument.Lines.ItemCode = itemCode;
                            revalutionDocument.Lines.WarehouseCode = storageMode ? this.RevaluationData[i].Warehouse : "";
                            revalutionDocument.Lines.Price = price;
                            revalutionDocument.Lines.DistributionRule = itemToRevaluate.DistributionRule1;
                            revalutionDocument.Lines.DistributionRule2 = itemToRevaluate.DistributionRule2;
                            revalutionDocument.Lines.DistributionRule3 = itemToRevaluate.DistributionRule3;
                            revalutionDocument.Lines.DistributionRule4 = itemToRevaluate.DistributionRule4;
                            revalutionDocument.Lines.DistributionRule5 = itemToRevaluate.DistributionRule5;
                            revalutionDocument.Lines.Project = itemToRevaluate.ProjectCode;
                            revalutionDocument.Lines.Add();

                            revaluationNeed = true;
                        }
                        else
                        {
                            try
                            {
                                // These item master updates take effect one by one as the loop
                                // runs. A failure is recorded and the loop moves on. They are not
                                // undone if the combined document later fails to add.
                                this.UpdateItemCost(itemCode, price, storageMode ? this.RevaluationData[i].Warehouse : null);
                            }
                            catch (Exception ex)
                            {
                                result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", itemCode, ex.Message)));
                            }
                        }
                    }
                }

                if (revaluationNeed)
                {
                    // Every inventory line is posted in this single Add, so one rejected line
                    // means none of the revaluations is saved.
                    if (revalutionDocument.Add() != 0)
                    {
                        string error = ConnectionHolder.GetCompany(this.Token).GetLastErrorDescription();
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", itemCode, error)));

                        // Only under a UIDI connection, the raw error is also shown briefly in the
                        // client's status bar.
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(error, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
               // An exception here stops the loop. Lines already prepared are never posted, and
               // later items in the list are not processed.
               result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RollOverRevaluator_RevaluationFailure", itemCode, ex.Message)));
            }
            finally
            {
                // Releases the document on every path, whether or not it was added.
                Marshal.ReleaseComObject(revalutionDocument);
            }

            return result;
        }
    }
}
