/*
 * Fills display-only values on an item costing document and rebuilds its child lines when the item
 * changes. FillAllUserDataSource looks up item data for the header, then walks the costing
 * details, coproducts, scrap and rolled cost lines in a fixed order, numbering filled rows and
 * appending one blank row where no unfilled row exists. OnValueChanged routes item and revision
 * changes to their handlers; the item handler empties four line collections and refills them from
 * costing prices, BOM routings, warehouses, coproducts and scrap. Each child collection acts as a
 * cursor: SetCurrentLine picks a row, property writes go to that row, and Add must return 1 or the
 * code throws.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Runs the base fill first, then derives display values from U_ItemCode,
        /// U_CostCategoryCode and the line collections; the frm argument is used only by the base
        /// call.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            base.FillAllUserDataSource(frm);

            // The item name comes from the fully qualified CylaLia.Core.DI.Tools.ItemUtils, while
            // the unqualified ItemUtils calls below resolve through this file's using directives.
            DS_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            DS_ItemUoM = ItemUtils.GetItemUoM(Token, U_ItemCode);
            // The boolean flag is mirrored as text, so true becomes "Y" and false becomes "N".
            DS_IsBomString = DS_IsBom ? "Y" : "N";
            DS_IsDefaultRevision = GetDS_IsDefaultRevision();
            DS_DefaultRoutingCode = GetDS_DefaultRoutingCode();
            DS_ItemValuationMethod = ItemUtils.GetItemEvaluationType(Token, U_ItemCode);
            DS_ItemValuationMethodName = GetDS_ItemValuationMethodName();
            // The cost category table code is looked up from the header's cost category code, not
            // from the item.
            DS_CostCategoryTableCode = ItemUtils.Costing.GetCostCategoryTableCode(Token, U_CostCategoryCode);
            DS_MrpType = GetDS_MrpType();

            // The same numbering pattern repeats for each collection below. Filled rows get 1, 2,
            // 3 and so on in the loop's sort order, any unfilled row gets the collection's Count,
            // and a blank row is appended only when no unfilled row was met. Example: three filled
            // rows give 1, 2, 3 plus a new row numbered 4; two filled rows and one blank give 1, 2
            // and 3 for the blank.
            var continueAdding = true;
            var sort = 1;
            // Rows are numbered in warehouse code order rather than stored order, so DS_Sort
            // reflects the sorted position.
            foreach (ItemCostingCostingDetails detail in CostingDetails.OrderBy(p=>p.U_WhsCode))
            {
                if (detail.IsRowFilled())
                {
                    detail.DS_Sort = sort;
                    sort++;
                }
                else
                {
                    // When a row is unfilled, Count is at least the number of filled rows plus
                    // one, so this number is never below any filled row's number; several unfilled
                    // rows would all share it.
                    detail.DS_Sort = CostingDetails.Count;
                    continueAdding = false;
                }
            }
            if (continueAdding)
            {
                // The collection itself is cast to its line type, so DS_Sort is written through
                // its cursor to whatever row Add leaves current.
                CostingDetails.Add();
                (CostingDetails as ItemCostingCostingDetails).DS_Sort = sort;
            }

            sort = 1;
            continueAdding = true;
            // Coproducts are ordered by sequence number, then warehouse; the item name is looked
            // up for every row, blank ones included, before the filled check.
            foreach (ItemCostingCoproducts item in Coproducts.OrderBy(p=>p.U_SequenceNo).ThenBy(p=>p.U_WhsCode))
            {
                (item as ItemCostingCoproducts).DS_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, item.U_ItemCode);
                if (item.IsRowFilled())
                {
                    (item as ItemCostingCoproducts).DS_Sort = sort;
                    sort++;
                }
                else
                {
                    (item as ItemCostingCoproducts).DS_Sort = Coproducts.Count;
                    continueAdding = false;
                }
            }
            if (continueAdding)
            {
                Coproducts.Add();
                (Coproducts as ItemCostingCoproducts).DS_Sort = sort;
            }

            sort = 1;
            continueAdding = true;
            // Scrap uses the same order as coproducts and also derives DS_ScrapType for each row
            // before it is numbered.
            foreach (ItemCostingScrap item in Scrap.OrderBy(p=>p.U_SequenceNo).ThenBy(p=>p.U_WhsCode))
            {
                (item as ItemCostingScrap).DS_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, item.U_ItemCode);
                (item as ItemCostingScrap).DS_ScrapType = (item as ItemCostingScrap).GetScrapType();
                if (item.IsRowFilled())
                {
                    (item as ItemCostingScrap).DS_Sort = sort;
                    sort++;
                }
                else
                {
                    (item as ItemCostingScrap).DS_Sort = Scrap.Count;
                    continueAdding = false;
                }
            }
            if (continueAdding)
            {
                Scrap.Add();
                (Scrap as ItemCostingScrap).DS_Sort = sort;
            }

            // BOM lines only get their displayed code; they are neither numbered nor padded with a
            // blank row.
            foreach (ItemCostingCostedBomLines bomLine in CostedBomLines)
            {
                (bomLine as ItemCostingCostedBomLines).DS_DisplayedCode = (bomLine as ItemCostingCostedBomLines).GetDisplayedCode();
            }

            sort = 1;
            continueAdding = true;
            // Called once, before any rolled cost row below computes or formats its values.
            ItemCostingRolledCostPrecision.InitializeDecimalPlaces(Token);
            // Rolled cost rows are ordered by routing code, then warehouse. Each row gets twenty
            // numeric values, the prefixes ATL, CA, LL and TC across FixOH, Material, Resources,
            // Total and VarOH, then the same twenty again as strings through
            // GetStringValueFromDouble. The getters run a second time for the string forms instead
            // of reusing the numeric fields.
            foreach (ItemCostingRolledCostPrecision rtgLine in RolledCostPrecision.OrderBy(p=>p.U_RtgCode).ThenBy(p=>p.U_WhsCode))
            {
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLFixOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLFixOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLMaterial = (rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLMaterial();
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLResources = (rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLResources();
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLTotal = (rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLTotal();
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLVarOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLVarOHs();
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAFixOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_CAFixOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAMaterial = (rtgLine as ItemCostingRolledCostPrecision).GetDS_CAMaterial();
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAResources = (rtgLine as ItemCostingRolledCostPrecision).GetDS_CAResources();
                (rtgLine as ItemCostingRolledCostPrecision).DS_CATotal = (rtgLine as ItemCostingRolledCostPrecision).GetDS_CATotal();
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAVarOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_CAVarOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLFixOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_LLFixOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLMaterial = (rtgLine as ItemCostingRolledCostPrecision).GetDS_LLMaterial();
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLResources = (rtgLine as ItemCostingRolledCostPrecision).GetDS_LLResources();
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLTotal = (rtgLine as ItemCostingRolledCostPrecision).GetDS_LLTotal();
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLVarOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_LLVarOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCFixOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_TCFixOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCMaterial = (rtgLine as ItemCostingRolledCostPrecision).GetDS_TCMaterial();
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCResources = (rtgLine as ItemCostingRolledCostPrecision).GetDS_TCResources();
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCTotal = (rtgLine as ItemCostingRolledCostPrecision).GetDS_TCTotal();
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCVarOH = (rtgLine as ItemCostingRolledCostPrecision).GetDS_TCVarOH();
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLFixOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLFixOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLMaterials = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLMaterial());
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLResourcess = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLResources());
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLTotals = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLTotal());
                (rtgLine as ItemCostingRolledCostPrecision).DS_ATLVarOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_ATLVarOHs());
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAFixOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_CAFixOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAMaterials = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_CAMaterial());
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAResourcess = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_CAResources());
                (rtgLine as ItemCostingRolledCostPrecision).DS_CATotals = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_CATotal());
                (rtgLine as ItemCostingRolledCostPrecision).DS_CAVarOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_CAVarOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLFixOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_LLFixOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLMaterials = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_LLMaterial());
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLResourcess = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_LLResources());
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLTotals = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_LLTotal());
                (rtgLine as ItemCostingRolledCostPrecision).DS_LLVarOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_LLVarOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCFixOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_TCFixOH());
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCMaterials = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_TCMaterial());
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCResourcess = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_TCResources());
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCTotals = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_TCTotal());
                (rtgLine as ItemCostingRolledCostPrecision).DS_TCVarOHs = (rtgLine as ItemCostingRolledCostPrecision).GetStringValueFromDouble((rtgLine as ItemCostingRolledCostPrecision).GetDS_TCVarOH());
                // Numbering follows the same filled, unfilled and append rule as the other
                // collections.
                if (rtgLine.IsRowFilled())
                {
                    (rtgLine as ItemCostingRolledCostPrecision).DS_Sort = sort;
                    sort++;
                }
                else
                {
                    (rtgLine as ItemCostingRolledCostPrecision).DS_Sort = RolledCostPrecision.Count;
                    continueAdding = false;
                }
            }
            if (continueAdding)
            {
                RolledCostPrecision.Add();
                (RolledCostPrecision as ItemCostingRolledCostPrecision).DS_Sort = sort;
            }
        }

        /// <summary>
        /// Dispatches property change notifications by name; only U_ItemCode and U_RevCode trigger
        /// a handler, and any other property name falls through the switch with no effect.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case nameof(U_ItemCode):
                    ItemCosting_U_ItemCodeChanged(sender, eventArgs);
                    break;

                case nameof(U_RevCode):
                    ItemCosting_U_RevCodeChanged(sender, eventArgs);
                    break;
            }            
        }

        /// <summary>
        /// Requests the price precision with the token before base initialization, so whatever
        /// base.Init does runs after that lookup; the returned value is not kept here.
        /// </summary>
        public override void Init()
        {

            CostingTools.GetPricePrecision(Token, true);
            base.Init();
        }

        /// <summary>
        /// Replaces the generated lines for a new item by clearing costing details, coproducts,
        /// scrap and rolled costs and then refilling them; costed BOM lines are not cleared. Any
        /// Add that does not return 1 throws, so the collections can be left partly rebuilt.
        /// </summary>
        private void ItemCosting_U_ItemCodeChanged(object sender, EventArgs e)
        {
            // Rows are deleted from the last index down to zero so each deletion leaves the
            // positions still to be deleted unchanged; deleting upward by index would skip rows as
            // later ones shift down.
            for (int index = CostingDetails.Count - 1; index >= 0; index--)
            {
                CostingDetails.DelRowAtPos(index);
            }
            for (int index = Coproducts.Count - 1; index >= 0; index--)
            {
                Coproducts.DelRowAtPos(index);
            }
            for (int index = Scrap.Count - 1; index >= 0; index--)
            {
                Scrap.DelRowAtPos(index);
            }
            for (int index = RolledCostPrecision.Count - 1; index >= 0; index--)
            {
                RolledCostPrecision.DelRowAtPos(index);
            }


            // Routings are fetched once for the item and its current revision, then reused for
            // every warehouse and for both branches.
            var routings = CostingTools.GetBomRoutings(U_ItemCode, U_RevCode,  Token);
            // Per-warehouse costing adds one details row per warehouse and rolled cost rows per
            // warehouse and routing. Example: warehouses A and B with routings R1, R2 and R3 give
            // 2 details rows and 6 rolled cost rows; with no routings they give 2 rolled rows
            // without a routing code.
            if (IsItemCostManagedPerWarehouse)
            {
                var warehouses = GetWarehouses();
                foreach(var warehouse in warehouses)
                {
                    // The price is read separately for each warehouse and used both as the details
                    // item cost and, converted to decimal, as the starting material and total cost
                    // on that warehouse's rolled rows.
                    double costingPrice = CostingTools.GetCostingPrice(Token, U_ItemCode, warehouse);
                    // Values are written to the last row and then Add appends; every collection
                    // below follows this same set-then-add pattern.
                    CostingDetails.SetCurrentLine(CostingDetails.Count - 1);
                    CostingDetails.U_Use = "Y";
                    CostingDetails.U_WhsCode = warehouse;
                    CostingDetails.U_ItemCost = costingPrice;
                    // Overhead amounts and percentages are copied from the item group only when
                    // the dynamic receipt evaluation check is true and the cost category is not
                    // "000"; otherwise these four fields are not written by this code.
                    if (CostingTools.GetIsDynamicReceiptEvaluationType(Token) && U_CostCategoryCode != "000")
                    {
                        ItemGroupCostingData itemGroupCostingData = CostingTools.GetItemGroupCostingData(U_ItemCode, Token);
                        CostingDetails.U_FixOH = itemGroupCostingData.FixedOh;
                        CostingDetails.U_FixOHPrct = itemGroupCostingData.FixedOhPercentage;
                        CostingDetails.U_VarOH = itemGroupCostingData.VariableOh;
                        CostingDetails.U_VarOHPrct = itemGroupCostingData.VariableOhPercentage;
                    }
                    // Recalculate runs after the cost and overhead fields are set and before Add,
                    // so the row is recalculated from those values before being appended.
                    CostingDetails.Recalculate();
                    if (CostingDetails.Add() != 1) 
                    { 
                        throw new Exception(string.Format("The '{0}' warehouse could not be added in costing details collection.", warehouse));                   
                    }
                    // Without routings, one rolled cost row per warehouse is made with no routing
                    // code; ATL and TC material and total all start at the costing price, and the
                    // other cost fields are not set here.
                    if (routings.Count == 0)
                    {
                        // The explicit double to decimal cast throws OverflowException if the
                        // price is NaN, infinite or outside the range of decimal.
                        decimal cost = (decimal)costingPrice;
                        RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                        RolledCostPrecision.U_Use = "Y";
                        RolledCostPrecision.U_WhsCode = warehouse;
                        RolledCostPrecision.ATLMaterial = cost;
                        RolledCostPrecision.ATLTotal = cost;
                        RolledCostPrecision.TCMaterial = cost;
                        RolledCostPrecision.TCTotal = cost;
                        if (RolledCostPrecision.Add() != 1)
                        {
                            throw new Exception(string.Format("The '{0}' warehouse could not be added in rolled cost collection.", warehouse));
                        }
                    }
                    else
                    {
                        // Each routing gets its own rolled row for this warehouse, all starting at
                        // the same warehouse price.
                        foreach (var routing in routings)
                        {
                            decimal cost = (decimal)costingPrice;
                            RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                            RolledCostPrecision.U_Use = "Y";
                            RolledCostPrecision.U_WhsCode = warehouse;
                            RolledCostPrecision.U_RtgCode = routing;
                            RolledCostPrecision.ATLMaterial = cost;
                            RolledCostPrecision.ATLTotal = cost;
                            RolledCostPrecision.TCMaterial = cost;
                            RolledCostPrecision.TCTotal = cost;
                            if (RolledCostPrecision.Add() != 1)
                            {
                                throw new Exception(string.Format("The '{0}' warehouse and {1} routing could not be added in rolled cost collection.", warehouse, routing));
                            }
                        }
                    }
                }
                // Leaves both cursors on their last rows once every warehouse has been processed.
                CostingDetails.SetCurrentLine(CostingDetails.Count - 1);
                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
            }
            else
            {
                // For items not costed per warehouse, the price is requested with an empty
                // warehouse code and every row is stored under the warehouse code "ALL".
                double costingPrice = CostingTools.GetCostingPrice(Token, U_ItemCode, "");
                CostingDetails.SetCurrentLine(CostingDetails.Count - 1);
                CostingDetails.U_Use = "Y";
                CostingDetails.U_WhsCode = "ALL";
                CostingDetails.U_ItemCost = costingPrice;
                // In this branch no item group overheads are copied and Recalculate is not called
                // before Add.
                if (CostingDetails.Add() != 1)
                {
                    throw new Exception("Costing details could not be added.");
                }
                // Same routing rule as the per-warehouse branch: one rolled row without a routing
                // code, or one per routing, all at the single costing price.
                if (routings.Count == 0)
                {
                    decimal cost = (decimal)costingPrice;
                    RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                    RolledCostPrecision.U_Use = "Y";
                    RolledCostPrecision.U_WhsCode = "ALL";
                    RolledCostPrecision.ATLMaterial = cost;
                    RolledCostPrecision.ATLTotal = cost;
                    RolledCostPrecision.TCMaterial = cost;
                    RolledCostPrecision.TCTotal = cost;
                    if (RolledCostPrecision.Add() != 1)
                    {
                        throw new Exception("Rolled costs could not be added.");
                    }
                }
                else
                {
                    foreach (var routing in routings)
                    {
                        decimal cost = (decimal)costingPrice;
                        RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                        RolledCostPrecision.U_Use = "Y";
                        RolledCostPrecision.U_WhsCode = "ALL";
                        RolledCostPrecision.U_RtgCode = routing;
                        RolledCostPrecision.ATLMaterial = cost;
                        RolledCostPrecision.ATLTotal = cost;
                        RolledCostPrecision.TCMaterial = cost;
                        RolledCostPrecision.TCTotal = cost;
                        if (RolledCostPrecision.Add() != 1)
                        {
                            throw new Exception(string.Format("Rolled costs could not be added for {0} routing.", routing));
                        }
                    }
                }
                // Leaves both cursors on their last rows, matching the per-warehouse branch.
                CostingDetails.SetCurrentLine(CostingDetails.Count - 1);
                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
            }

            // Coproduct and scrap rows are built only for BOM items; otherwise nothing is added to
            // those collections after the deletions above.
            if (DS_IsBom)
            {
                // Warehouses are fetched again here, independently of the costing branch above.
                var warehouses = GetWarehouses();
                var coproducts = GetCoproducts();
                var scrap = GetScrap();
                // Each coproduct becomes one row per warehouse, or a single "ALL" row, with
                // sequence and item code copied from the coproduct data; for example 2 coproducts
                // and 3 warehouses give 6 rows.
                foreach (var coproductData in coproducts)
                {
                    if (IsItemCostManagedPerWarehouse)
                    {
                        foreach (var warehouse in warehouses)
                        {
                            Coproducts.SetCurrentLine(Coproducts.Count - 1);
                            Coproducts.U_Use = "Y";
                            Coproducts.U_WhsCode = warehouse;
                            Coproducts.U_SequenceNo = coproductData.Sequence;
                            Coproducts.U_ItemCode = coproductData.ItemCode;
                            if (Coproducts.Add() != 1)
                            {
                                throw new Exception(string.Format("The '{0}' coproduct could not be added to coproducts collection.", coproductData.ItemCode));
                            }
                        }
                    }
                    else
                    {
                        Coproducts.SetCurrentLine(Coproducts.Count - 1);
                        Coproducts.U_Use = "Y";
                        Coproducts.U_WhsCode = "ALL";
                        Coproducts.U_SequenceNo = coproductData.Sequence;
                        Coproducts.U_ItemCode = coproductData.ItemCode;
                        if (Coproducts.Add() != 1)
                        {
                            throw new Exception(string.Format("The '{0}' coproduct could not be added to scrap collection.", coproductData.ItemCode));
                        }
                    }
                }
                // The coproduct cursor is left on the last row before scrap is processed.
                Coproducts.SetCurrentLine(Coproducts.Count - 1);
                // Scrap rows follow the same warehouse rule as coproducts, one per warehouse or a
                // single "ALL" row per scrap entry.
                foreach (var scrapData in scrap)
                {
                    if (IsItemCostManagedPerWarehouse)
                    {
                        foreach (var warehouse in warehouses)
                        {
                            Scrap.SetCurrentLine(Scrap.Count - 1);
                            Scrap.U_Use = "Y";
                            Scrap.U_WhsCode = warehouse;
                            Scrap.U_SequenceNo = scrapData.Sequence;
                            Scrap.U_ItemCode  =scrapData.ItemCode;
                            if (Scrap.Add() != 1)
                            {
                                throw new Exception(string.Format("The '{0}' coproduct could not be added to coproducts collection.", scrapData.ItemCode));
                            }
                        }
                    }
                    else
                    {
                        Scrap.SetCurrentLine(Scrap.Count - 1);
                        Scrap.U_Use = "Y";
                        Scrap.U_WhsCode = "ALL";
                        Scrap.U_SequenceNo = scrapData.Sequence;
                        Scrap.U_ItemCode = scrapData.ItemCode;
                        if (Scrap.Add() != 1)
                        {
                            throw new Exception(string.Format("The '{0}' coproduct could not be added to scrap collection.", scrapData.ItemCode));
                        }
                    }
                }
                // Leaves the scrap cursor on its last row, as for the other collections.
                Scrap.SetCurrentLine(Scrap.Count - 1);
            }
        }
    }
}
