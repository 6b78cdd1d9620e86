/*
 * Copies a bill of materials record into the matching SAPbobsCOM product tree, whose code is the
 * bill's item code. SynchronizeBillOfMaterials checks the config flag, calls Synchronize, and
 * turns its SynchronizationResult or any exception into translated errors on a Result. Synchronize
 * loads the bill and requires it to be the MRP default for its item and revision. It then either
 * clears an existing tree's lines or starts a new tree, and writes one line per component,
 * co-product and scrap row. The private queries supply the MRP default flag, the tree existence
 * check and a fallback component.
 */
using System;

using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Queries.ItemDetails;
using CylaLia.ProcessForce.API.Queries.MRP;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization
{
    internal class BillOfMaterialsSynchronizer
    {
        public static Result SynchronizeBillOfMaterials(string token, string bomCode, bool ignoreSettingInGS)
        {
            var result = new Result();

            if(!ignoreSettingInGS && QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_BomSync") != "Y")
            {
                result.Add(new Error(null, "Synchronization of Bill Of Materials is disabled.", true));

                return result;
            }

            // Starts as Failure so that, when Synchronize throws, no case in the switch matches
            // and only the exception message is reported.
            var synchronizationResult = SynchronizationResult.Failure;


            try
            {
                string error;

                // The error text filled by Synchronize is not used here; the update case reads the
                // company's last error description again.
                synchronizationResult = Synchronize(token, bomCode, out error);
            }
            catch(Exception ex)
            {
                result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_Exception", ex.Message)));
            }

            // Success and Failure have no case, so a successful run returns an empty Result.
            switch(synchronizationResult)
            {
                case SynchronizationResult.BillOfMaterialsInvalidCodeError:
                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_InvalidBomCodeError")));
                    break;
                // The message needs the bill's item and revision, which Synchronize does not
                // return, so they are read again from @CT_PF_OBOM by the bill code.
                case SynchronizationResult.BillOfMaterialsNotDefaultForMrpError:
                    var q = new QueryManager
                            {
                                SimpleTableName = "@CT_PF_OBOM"
                            };
                    q.SetSimpleResultFields("U_ItemCode", "U_Revision");
                    q.SetSimpleWhereFields("Code");

                    string itemCode;
                    string revisionCode;

                    using(var records = q.ExecuteSimpleParameters(token, bomCode))
                    {
                        itemCode     = records.Fields.Item("U_ItemCode").Value;
                        revisionCode = records.Fields.Item("U_Revision").Value;
                    }

                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_NotCheckedAsDefaultForMrpInfo", itemCode, revisionCode), true));
                    break;
                case SynchronizationResult.BillOfMaterialsRetrieveError:
                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_BomRetrieveError")));
                    break;
                case SynchronizationResult.ItemRemoveError:
                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_ItemRemoveError")));
                    break;
                case SynchronizationResult.ProductTreeAddError:
                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_ProductTreeAddError")));
                    break;
                case SynchronizationResult.ProductTreeRetrieveError:
                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_ProductTreeRetrieveError")));
                    break;
                case SynchronizationResult.ProductTreeUpdateError:
                    var description = ConnectionHolder.GetCompany(token).GetLastErrorDescription();

                    result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_ProductTreeUpdateError", description)));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns an error code for expected failures and wraps any exception in
        /// ProductTreeSynchronizationException. The productTrees COM object is released in the
        /// finally block on every path, including early returns.
        /// </summary>
        public static SynchronizationResult Synchronize(string token, string bomCode, out string error)
        {
            error = string.Empty;

            SAPbobsCOM.IProductTrees productTrees = ConnectionHolder.GetCompany(token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oProductTrees);

            try
            {
                if(string.IsNullOrEmpty(bomCode))
                {
                    return SynchronizationResult.BillOfMaterialsInvalidCodeError;
                }

                IBillOfMaterial bom = UdoFactoryClass.CreateDocument(token, ObjectTypes.BillOfMaterial);

                // A nonzero GetByKey result means the bill could not be loaded under bomCode.
                if(((IUDOBean)bom).GetByKey(bomCode) != 0)
                {
                    return SynchronizationResult.BillOfMaterialsRetrieveError;
                }

                // An empty item code or revision also yields "N" here, so such bills stop before
                // ProductTreeExists, which would throw on an empty code.
                if(GetMrpDefaultState(token, bom.U_ItemCode, bom.U_Revision) != "Y")
                {
                    return SynchronizationResult.BillOfMaterialsNotDefaultForMrpError;
                }

                bool productTreeExists = false;

                // Checks OITT first so that only a tree known to exist is loaded for update. If
                // the tree is in OITT but GetByKey still fails, the result is a retrieve error
                // rather than an attempt to add a duplicate.
                if(ProductTreeExists(bom.U_ItemCode, token))
                {
                    if(productTrees.GetByKey(bom.U_ItemCode))
                    {
                        productTreeExists = true;

                        var items     = productTrees.Items;
                        var itemCount = items.Count;

                        items.Add();

                        for(var i = itemCount - 1; i >= 0; i--)
                        {
                            items.SetCurrentLine(i);
                            items.Delete();
                        }
                    }
                    else
                    {
                        return SynchronizationResult.ProductTreeRetrieveError;
                    }
                }

                if(!productTreeExists)
                {
                    // A new tree takes the bill's item code as its key; an existing tree keeps the
                    // key it was loaded with.
                    productTrees.TreeCode = bom.U_ItemCode;
                }

                productTrees.Quantity           = (double)bom.U_Quantity;
                productTrees.ProductDescription = (string)bom.U_Description;
                productTrees.TreeType           = SAPbobsCOM.BoItemTreeTypes.iProductionTree;
                productTrees.Warehouse          = (string)bom.U_WhsCode;
                productTrees.PlanAvgProdSize    = (double)bom.U_BatchSize;

                var productLines = productTrees.Items;

                // Counts the lines written by all three loops; zero triggers the fallback
                // component below.
                var addIndex = 0;

                var itemTreeLinesCount = bom.Items.Count;
                var mainItemCode       = (string)bom.U_ItemCode;

                // Components become positive quantities. Rows with no item code or a planned
                // amount of zero or less are skipped.
                for(var i = 0; i < itemTreeLinesCount; i++)
                {
                    bom.Items.SetCurrentLine(i);

                    if(string.IsNullOrEmpty((string)bom.Items.U_ItemCode))
                        continue;

                    var amountPlanned = (double)bom.Items.U_Result;

                    if(amountPlanned <= 0d)
                        continue;

                    productLines.ItemCode = bom.Items.U_ItemCode;

                    var itemTreeLineItemManageType = ItemUtils.GetItemManageType(token, bom.Items.U_ItemCode);
                    // For serial-managed items ("S") the quantity is rounded up to whole multiples
                    // of the rounded-up header quantity. With a planned 2.5 and header 2,
                    // Ceiling(1.25) = 2 times Ceiling(2) = 2 gives 4.
                    if(itemTreeLineItemManageType == "S")
                    {
                        if(amountPlanned < 0d)
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling((double)bom.U_Quantity));
                        }
                        else
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling(amountPlanned / (double)bom.U_Quantity) * Math.Ceiling((double)bom.U_Quantity));
                        }
                    }
                    else if(amountPlanned < 0d)
                    {
                        productLines.Quantity = 1d;
                    }
                    else
                    {
                        productLines.Quantity = amountPlanned;
                    }

                    productLines.Warehouse = bom.Items.U_WhsCode;

                    // Serial- and batch-managed items are always issued manually. Other components
                    // take the issue method stored on the item in OITM, where "M" means manual and
                    // anything else means backflush.
                    if(itemTreeLineItemManageType == "S" || itemTreeLineItemManageType == "B")
                    {
                        productLines.IssueMethod = SAPbobsCOM.BoIssueMethod.im_Manual;
                    }
                    else
                    {
                        productLines.IssueMethod = QueryManager.ExecuteSimpleQuery<string>(token, "OITM", "IssueMthd", "ItemCode", (string)bom.Items.U_ItemCode) == "M" ? SAPbobsCOM.BoIssueMethod.im_Manual : SAPbobsCOM.BoIssueMethod.im_Backflush;
                    }

                    // Add commits the current line and moves to a fresh one, so the next row's
                    // fields are written onto a new line.
                    productLines.Add();
                    addIndex++;
                }

                var co = bom.CoProducts;
                var coCount = co.Count;
                // Co-products are written as negative quantities. Rows for the bill's own item are
                // skipped, as are rows with no item code or a planned amount of zero or less.
                for(var i = 0; i < coCount; i++)
                {
                    co.SetCurrentLine(i);

                    if(string.IsNullOrEmpty((string)co.U_ItemCode) || (string)co.U_ItemCode == mainItemCode)
                        continue;

                    var amountPlanned = (double)co.U_Result;

                    if(amountPlanned <= 0d)
                        continue;

                    productLines.ItemCode = co.U_ItemCode;

                    var coProductItemManageType = ItemUtils.GetItemManageType(token, co.U_ItemCode);
                    // Same rounding as for components, with the sign flipped. With a planned 3 and
                    // header 2, Ceiling(1.5) = 2 times 2 gives 4, written as -4.
                    if(coProductItemManageType == "S")
                    {
                        if(amountPlanned < 0d)
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling((double)bom.U_Quantity)) * -1;
                        }
                        else
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling(amountPlanned / (double)bom.U_Quantity) * Math.Ceiling((double)bom.U_Quantity)) * -1;
                        }
                    }
                    else if(amountPlanned < 0d)
                    {
                        productLines.Quantity = -1;
                    }
                    else
                    {
                        productLines.Quantity = amountPlanned * -1;
                    }

                    productLines.Warehouse = co.U_WhsCode;

                    if(coProductItemManageType == "S" || coProductItemManageType == "B")
                    {
                        productLines.IssueMethod = SAPbobsCOM.BoIssueMethod.im_Manual;
                    }
                    else
                    {
                        // Unlike components, co-products take the issue method from the row's
                        // U_IssueType, not from OITM.
                        productLines.IssueMethod = (string)co.U_IssueType == "M" ? SAPbobsCOM.BoIssueMethod.im_Manual : SAPbobsCOM.BoIssueMethod.im_Backflush;
                    }

                    productLines.Add();
                    addIndex++;
                }

                var sc = bom.Scraps;
                var scCount = sc.Count;
                // Scrap rows follow the same rules as co-products: negative quantities, the bill's
                // own item skipped, and the issue method taken from the row's U_IssueType.
                for(var i = 0; i < scCount; i++)
                {
                    sc.SetCurrentLine(i);

                    if(string.IsNullOrEmpty((string)sc.U_ItemCode) || (string)sc.U_ItemCode == mainItemCode)
                        continue;

                    var amountPlanned = (double)sc.U_Result;

                    if(amountPlanned <= 0d)
                        continue;

                    productLines.ItemCode = sc.U_ItemCode;

                    var scrapItemManageType = ItemUtils.GetItemManageType(token, sc.U_ItemCode);
                    if(scrapItemManageType == "S")
                    {
                        if(amountPlanned < 0d)
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling((double)bom.U_Quantity)) * -1;
                        }
                        else
                        {
                            productLines.Quantity = Math.Abs(Math.Ceiling(amountPlanned / (double)bom.U_Quantity) * Math.Ceiling((double)bom.U_Quantity)) * -1;
                        }
                    }
                    else if(amountPlanned < 0d)
                    {
                        productLines.Quantity = -1;
                    }
                    else
                    {
                        productLines.Quantity = amountPlanned * -1;
                    }

                    productLines.Warehouse = sc.U_WhsCode;

                    if(scrapItemManageType == "S" || scrapItemManageType == "B")
                    {
                        productLines.IssueMethod = SAPbobsCOM.BoIssueMethod.im_Manual;
                    }
                    else
                    {
                        productLines.IssueMethod = (string)sc.U_IssueType == "M" ? SAPbobsCOM.BoIssueMethod.im_Manual : SAPbobsCOM.BoIssueMethod.im_Backflush;
                    }

                    productLines.Add();
                    addIndex++;
                }

                // When every row was skipped, the current line is filled with a single fallback
                // item of quantity 1, taken from GetComponent for the bill's warehouse. No Add
                // follows, because the line being written is already part of the collection.
                if(addIndex == 0)
                {
                    productLines.ItemCode            = GetComponent(token, (string)bom.U_WhsCode);
                    productLines.Quantity            = 1;
                }

                if(productTreeExists)
                {
                    // On a nonzero return, the DI error description is copied into error before
                    // returning the update failure.
                    if(productTrees.Update() != 0)
                    {
                        error = ConnectionHolder.GetCompany(token).GetLastErrorDescription();

                        return SynchronizationResult.ProductTreeUpdateError;
                    }
                }
                else
                {
                    if(productTrees.Add() != 0)
                    {
                        error = ConnectionHolder.GetCompany(token).GetLastErrorDescription();

                        return SynchronizationResult.ProductTreeAddError;
                    }
                }

                Memory.ReleaseComObject(productLines);

                return SynchronizationResult.Success;
            }
            catch(Exception ex)
            {
                // Any exception from the steps above, including the one from ProductTreeExists, is
                // rethrown with the product tree object attached. SynchronizeBillOfMaterials
                // catches it and reports its message.
                throw new ProductTreeSynchronizationException(string.Format("Bill of Materials data could not be synchronized with the Production Tree: {0}", ex.Message), ex, productTrees);
            }
            finally
            {
                Memory.ReleaseComObject(productTrees);
            }
        }

        /// <summary>
        /// Chooses the fallback line's item. With multiple branches enabled in OADM ("Y"), the MRP
        /// default component for the header warehouse is used; otherwise the item code configured
        /// in U_MrpCoProdItemCode.
        /// </summary>
        private static string GetComponent(string token, string headerWarehouse)
        {
            var multipleBranches = QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "MltpBrnchs").ToString() == "Y";

            if(multipleBranches)
            {
                return new MRPBaseQueries().GetDefaultComponent(token, headerWarehouse);
            }

            var mrpCoProdItemCode = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpCoProdItemCode");

            return mrpCoProdItemCode;
        }

        /// <summary>
        /// Returns "N" for an empty item code or revision, or when the query finds no row.
        /// Otherwise it returns the U_IsMrpDefault value of the first row, which callers compare
        /// with "Y".
        /// </summary>
        public static string GetMrpDefaultState(string token, string itemCode, string revisionCode)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revisionCode))
                return "N";

            using (var ds = new ItemDetailsBaseQuerties().GetMrpDefaultState(token, itemCode, revisionCode))
            {
                if (ds.RecordCount == 0)
                    return "N";

                return ds.Fields.Item("U_IsMrpDefault").Value;
            }
        }

        /// <summary>
        /// Returns true when OITT has a row with Code equal to itemCode. An empty code throws
        /// instead of querying.
        /// </summary>
        private static bool ProductTreeExists(string itemCode, string Token)
        {
            if(string.IsNullOrEmpty(itemCode))
                throw new Exception("Invalid item code.");

            var oQuery = new QueryManager
                         {
                             SimpleTableName = "OITT"
            };
            oQuery.SetSimpleResultFields("Code");
            oQuery.SetSimpleWhereFields("Code");

            using (var records = oQuery.ExecuteSimpleParameters(Token, itemCode))
            {
                return records.RecordCount != 0;
            }
        }
    }
}
