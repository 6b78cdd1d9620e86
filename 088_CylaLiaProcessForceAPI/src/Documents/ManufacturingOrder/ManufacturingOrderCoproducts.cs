/*
 * Represents the coproduct lines of a manufacturing order and keeps each line's item data, costs,
 * price, formula and MRP view consistent as fields change. Column values live in FieldDictionary,
 * keyed by column name. InitChild registers extra user data sources and wires the ValueChanging
 * and ValueChanged handlers, so it must run before edits are validated or cascaded. Before-change
 * handlers block item, revision and issue-type edits on locked, issued or batch/serial lines.
 * After-change handlers refill description, unit, warehouse, revision, cost split, price and
 * formula from item master data. The IDocLine and IItem members expose the line to MRP as inbound
 * supply whose open quantity is U_Result minus U_ActualQty.
 */
using CylaLia.Core.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions.Documents;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// The instance is both a row cursor and the line collection: accessors act on the current row,
    /// Clone walks Childs, DsRowNum uses CurrentPos, and GetEnumerator wraps the instance itself.
    /// </summary>
    internal class ManufacturingOrderCoproducts : Core.ChildBeans, IManufacturingOrderCoproducts, IDocLine, IItem
    {
        /// <summary>
        /// Backing list for Links, created empty on first read so callers never see null from the
        /// getter.
        /// </summary>
        private IList<ILink> _MrpLink;

        /// <summary>
        /// Read-only key of the parent document; no setter is offered on this line.
        /// </summary>
        public Int32 DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
        }

        public Int32 LineId
        {
            get
            {
                return this.FieldDictionary["LineId"].Value;
            }
        }

        /// <summary>
        /// Filled with the item's procurement method whenever the item code changes.
        /// </summary>
        public string U_Type
        {
            get
            {
                return this.FieldDictionary["U_Type"].Value;
            }

            set
            {
                this.FieldDictionary["U_Type"].Value = value;
            }
        }

        public int VisOrder
        {
            get
            {
                return this.FieldDictionary["VisOrder"].Value;
            }
        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
        }

        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }

            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }

        /// <summary>
        /// Orders the line and is substituted into the formula's &lt;sequence&gt; token; when zero
        /// it becomes the highest existing sequence plus 10.
        /// </summary>
        public int U_Sequence
        {
            get
            {
                return this.FieldDictionary["U_Sequence"].Value;
            }

            set
            {
                this.FieldDictionary["U_Sequence"].Value = value;
            }
        }

        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        public string U_Description
        {
            get
            {
                return this.FieldDictionary["U_Description"].Value;
            }

            set
            {
                this.FieldDictionary["U_Description"].Value = value;
            }
        }

        public string U_Revision
        {
            get
            {
                return this.FieldDictionary["U_Revision"].Value;
            }

            set
            {
                this.FieldDictionary["U_Revision"].Value = value;
            }
        }

        /// <summary>
        /// Reset to 1 together with U_Quantity and U_Result each time a valid item code is set.
        /// </summary>
        public double U_Factor
        {
            get
            {
                return this.FieldDictionary["U_Factor"].Value;
            }

            set
            {
                this.FieldDictionary["U_Factor"].Value = value;
            }
        }

        public string U_FactorDescription
        {
            get
            {
                return this.FieldDictionary["U_FactorDescription"].Value;
            }

            set
            {
                this.FieldDictionary["U_FactorDescription"].Value = value;
            }
        }

        public double U_Quantity
        {
            get
            {
                return this.FieldDictionary["U_Quantity"].Value;
            }

            set
            {
                this.FieldDictionary["U_Quantity"].Value = value;
            }
        }

        /// <summary>
        /// Planned output of the line; DocumentQuantity and so MRP open quantity are derived from
        /// it.
        /// </summary>
        public double U_Result
        {
            get
            {
                return this.FieldDictionary["U_Result"].Value;
            }

            set
            {
                this.FieldDictionary["U_Result"].Value = value;
            }
        }

        public double U_BatchResult
        {
            get
            {
                return this.FieldDictionary["U_BatchResult"].Value;
            }

            set
            {
                this.FieldDictionary["U_BatchResult"].Value = value;
            }
        }

        public string U_Formula
        {
            get
            {
                return this.FieldDictionary["U_Formula"].Value;
            }

            set
            {
                this.FieldDictionary["U_Formula"].Value = value;
            }
        }

        public string U_InventoryUoM
        {
            get
            {
                return this.FieldDictionary["U_InventoryUoM"].Value;
            }

            set
            {
                this.FieldDictionary["U_InventoryUoM"].Value = value;
            }
        }

        public string U_IssueType
        {
            get
            {
                return this.FieldDictionary["U_IssueType"].Value;
            }

            set
            {
                this.FieldDictionary["U_IssueType"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value;
            }

            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }

        public double U_BaseQty
        {
            get
            {
                return this.FieldDictionary["U_BaseQty"].Value;
            }

            set
            {
                this.FieldDictionary["U_BaseQty"].Value = value;
            }
        }

        public double U_PlannedQty
        {
            get
            {
                return this.FieldDictionary["U_PlannedQty"].Value;
            }

            set
            {
                this.FieldDictionary["U_PlannedQty"].Value = value;
            }
        }

        /// <summary>
        /// Any value above zero blocks revision changes and counts as consumed quantity for MRP;
        /// Clone resets it to 0.
        /// </summary>
        public double U_ActualQty
        {
            get
            {
                return this.FieldDictionary["U_ActualQty"].Value;
            }

            set
            {
                this.FieldDictionary["U_ActualQty"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return this.FieldDictionary["U_WhsCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        public string U_Editable
        {
            get
            {
                return this.FieldDictionary["U_Editable"].Value;
            }

            set
            {
                this.FieldDictionary["U_Editable"].Value = value;
            }
        }

        public int U_BaseLine
        {
            get
            {
                return this.FieldDictionary["U_BaseLine"].Value;
            }

            set
            {
                this.FieldDictionary["U_BaseLine"].Value = value;
            }
        }

        public string U_OcrCode
        {
            get
            {
                return this.FieldDictionary["U_OcrCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_OcrCode"].Value = value;
            }
        }

        public string U_OcrCode2
        {
            get
            {
                return this.FieldDictionary["U_OcrCode2"].Value;
            }

            set
            {
                this.FieldDictionary["U_OcrCode2"].Value = value;
            }
        }

        public string U_OcrCode3
        {
            get
            {
                return this.FieldDictionary["U_OcrCode3"].Value;
            }

            set
            {
                this.FieldDictionary["U_OcrCode3"].Value = value;
            }
        }

        public string U_OcrCode4
        {
            get
            {
                return this.FieldDictionary["U_OcrCode4"].Value;
            }

            set
            {
                this.FieldDictionary["U_OcrCode4"].Value = value;
            }
        }

        public string U_OcrCode5
        {
            get
            {
                return this.FieldDictionary["U_OcrCode5"].Value;
            }

            set
            {
                this.FieldDictionary["U_OcrCode5"].Value = value;
            }
        }

        public string U_Project
        {
            get
            {
                return this.FieldDictionary["U_Project"].Value;
            }

            set
            {
                this.FieldDictionary["U_Project"].Value = value;
            }
        }

        /// <summary>
        /// Receipt price for item, warehouse and revision, recalculated after item, warehouse or
        /// revision changes.
        /// </summary>
        public double U_Price
        {
            get
            {
                return this.FieldDictionary["U_Price"].Value;
            }

            set
            {
                this.FieldDictionary["U_Price"].Value = value;
            }
        }

        /// <summary>
        /// Stored as "Y" or "N" and defaults to No. Yes makes item changes throw, blocks revision
        /// changes, and blocks removal while related documents exist.
        /// </summary>
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { (int)Enumerators.YesNoType.Yes, (int)Enumerators.YesNoType.No }, new string[] { "Y", "N" }, (int)Enumerators.YesNoType.No)]
        public Enumerators.YesNoType U_Locked
        {
            get
            {
                return this.FieldDictionary["U_Locked"].Value;
            }

            set
            {
                this.FieldDictionary["U_Locked"].Value = value;
            }
        }

        /// <summary>
        /// Stored as the strings "BOM", "Phantom" and "BOMPhantom", defaulting to BOM.
        /// </summary>
        [System.ComponentModel.DefaultValue(Enumerators.ItemOriginType.BOM)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { (int)Enumerators.ItemOriginType.BOM, (int)Enumerators.ItemOriginType.Phantom, (int)Enumerators.ItemOriginType.PhantomBom }, new string[] {   "BOM", "Phantom", "BOMPhantom" }, (int)Enumerators.ItemOriginType.BOM)]
        public Enumerators.ItemOriginType U_Origin
        {
            get
            {
                return this.FieldDictionary["U_Origin"].Value;
            }

            set
            {
                this.FieldDictionary["U_Origin"].Value = value;
            }
        }

        /// <summary>
        /// Material part of the cost split; filled from the third value of GetItemCostEx, not the
        /// first.
        /// </summary>
        public double U_ItemCost
        {
            get
            {
                return this.FieldDictionary["U_ItemCost"].Value;
            }

            set
            {
                this.FieldDictionary["U_ItemCost"].Value = value;
            }
        }

        public double U_FixedCost
        {
            get
            {
                return this.FieldDictionary["U_FixedCost"].Value;
            }

            set
            {
                this.FieldDictionary["U_FixedCost"].Value = value;
            }
        }

        public double U_VariableCost
        {
            get
            {
                return this.FieldDictionary["U_VariableCost"].Value;
            }

            set
            {
                this.FieldDictionary["U_VariableCost"].Value = value;
            }
        }

        public double U_ItemResources
        {
            get
            {
                return this.FieldDictionary["U_ItemResources"].Value;
            }

            set
            {
                this.FieldDictionary["U_ItemResources"].Value = value;
            }
        }

        /// <summary>
        /// Sum of item, resource, fixed and variable cost, added as decimal and converted back to
        /// double by each cost-refresh handler.
        /// </summary>
        public double U_CostTotal
        {
            get
            {
                return this.FieldDictionary["U_CostTotal"].Value;
            }

            set
            {
                this.FieldDictionary["U_CostTotal"].Value = value;
            }
        }

        /// <summary>
        /// Defaults to 100; on item change it copies the order header's yield unless the item is
        /// set to ignore yield.
        /// </summary>
        [System.ComponentModel.DefaultValue(100.0)]
        public double U_Yield
        {
            get
            {
                return this.FieldDictionary["U_Yield"].Value;
            }

            set
            {
                this.FieldDictionary["U_Yield"].Value = value;
            }
        }

        public DateTime U_StartDate
        {
            get
            {
                return this.FieldDictionary["U_StartDate"].Value;
            }

            set
            {
                this.FieldDictionary["U_StartDate"].Value = value;
            }
        }

        public DateTime U_EndDate
        {
            get
            {
                return this.FieldDictionary["U_EndDate"].Value;
            }

            set
            {
                this.FieldDictionary["U_EndDate"].Value = value;
            }
        }

        public double U_ActCost
        {
            get
            {
                return this.FieldDictionary["U_ActCost"].Value;
            }

            set
            {
                this.FieldDictionary["U_ActCost"].Value = value;
            }
        }

        public int U_BaseWIPLineNum
        {
            get
            {
                return this.FieldDictionary["U_BaseWIPLineNum"].Value;
            }

            set
            {
                this.FieldDictionary["U_BaseWIPLineNum"].Value = value;
            }
        }

        /// <summary>
        /// Alias over U_StartDate, so MRP dates and Move read and write the start date column.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return this.U_StartDate;
            }
            set
            {
                this.U_StartDate = value;
            }
        }

        public IDoc Header
        {
            get
            {
                // Null when BaseUdo does not implement IDoc, because the as-cast does not throw.
                return this.BaseUdo as IDoc;
            }
        }

        public int LineNum
        {
            get
            {
                return this.U_LineNum;
            }
        }

        /// <summary>
        /// An empty row may always change revision. A filled row may not once anything was issued
        /// or it is locked: U_ActualQty 2.5 returns false, and U_ActualQty 0 with U_Locked No
        /// returns true.
        /// </summary>
        public bool CanChangeRevision()
        {
            if (!this.IsRowFilled())
                return true;

            if (this.U_ActualQty > 0 || this.U_Locked == YesNoType.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// Either returns true or throws, so a refused change reaches the caller as an exception.
        /// Clearing the item (null or empty) is refused while a filled coproduct routing row points
        /// at this line; the message names its routing and operation codes.
        /// </summary>
        public bool CanChangeitem(String newItem)
        {
            if (this.U_Locked == YesNoType.Yes)
                throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Issued"), "MOR");

            if (string.IsNullOrEmpty(newItem))
            {
                var opn = (this.BaseUdo as ManufacturingOrder).RoutingOperationInputOutput.Where(p => p.U_BaseLine == this.U_LineNum && p.U_ItemType == ManufacturingComponentType.Cooproduct && (p as ChildBeans).IsRowFilled());
                if (opn.Count() != 0)
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", opn.First().U_RtgCode, opn.First().U_OprCode), "MOR");
            }
            return true;
        }

        /// <summary>
        /// Unlike CanChangeitem, the routing-row check here counts unfilled rows too. In DI mode
        /// the linked rows are deleted instead of raising an error. The locked check only applies
        /// when the order has related documents.
        /// </summary>
        public bool CanRemoveRow()
        {
            ManufacturingOrder mor = (this.BaseUdo as ManufacturingOrder);
            IEnumerable<IManufacturingOrderRoutingOperationInputOutput> opn = mor.RoutingOperationInputOutput.Where(
                p => p.U_BaseLine == U_LineNum
                && p.U_ItemType == ManufacturingComponentType.Cooproduct);

            if (opn.Count() != 0)
            {
                if (mor.DIMode.Equals(true))
                {
                    RemoveOperationRelationWhenDI(mor);
                }
                else
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", opn.First().U_RtgCode, opn.First().U_OprCode), "MOR");
                }
            }

            if (mor.ExistsRelatedDocumentsInMOR5())
            {
                if (this.U_Locked == YesNoType.Yes)
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Receipted"), "MOR");
            }
            return true;
        }

        /// <summary>
        /// Moves the routing collection cursor row by row, because U_BaseLine and U_ItemType are
        /// read from the current row.
        /// </summary>
        private void RemoveOperationRelationWhenDI(ManufacturingOrder basemor)
        {
            var operationIndexesToRemove = new List<int>();
            for (int i = 0; i < basemor.RoutingOperationInputOutput.Count; i++)
            {
                basemor.RoutingOperationInputOutput.SetCurrentLine(i);
                if (basemor.RoutingOperationInputOutput.U_BaseLine == this.U_LineNum && basemor.RoutingOperationInputOutput.U_ItemType == ManufacturingComponentType.Cooproduct)
                {
                    operationIndexesToRemove.Add(i);
                }
            }
            // Deleting from the highest index down keeps the remaining indexes valid: for matches
            // at 1 and 3, row 3 goes first, then row 1.
            operationIndexesToRemove.Reverse();
            foreach (int indx in operationIndexesToRemove)
            {
                basemor.RoutingOperationInputOutput.DelRowAtPos(indx);
            }
        }

        /// <summary>
        /// RevisionName, Branch and OcrCodes are user data sources declared in InitChild rather
        /// than order columns.
        /// </summary>
        public string RevisionName
        {
            get { return this.FieldDictionary["RevisionName"].Value; }
            set { this.FieldDictionary["RevisionName"].Value = value; }
        }

        public string Branch
        {
            get { return this.FieldDictionary["Branch"].Value; }
            set { this.FieldDictionary["Branch"].Value = value; }
        }

        /// <summary>
        /// Looked up from item master data on every read; nothing is cached.
        /// </summary>
        public string ItemName
        {
            get
            {
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(this.Token, this.U_ItemCode);
            }
        }

        /// <summary>
        /// ParentLineNum and DemandDate are plain in-memory values and are not stored in
        /// FieldDictionary.
        /// </summary>
        public int ParentLineNum { get; set; }

        public DateTime DemandDate { get; set; }


        /// <summary>
        /// Coproducts are reported to MRP as inbound quantities.
        /// </summary>
        public Direction Direction
        {
            get
            {
                return Direction.In;
            }
        }

        /// <summary>
        /// Read-only view of U_Result as decimal; setting it throws NotSupportedException, as does
        /// setting ConsumedQuantity.
        /// </summary>
        public decimal DocumentQuantity
        {
            get
            {
                return (decimal)this.U_Result;
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public decimal ConsumedQuantity
        {
            get
            {
                return (decimal)this.U_ActualQty;
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Example: U_Result 10 and U_ActualQty 4 give 6. The value goes negative if more was
        /// received than planned.
        /// </summary>
        public decimal OpenQuantity
        {
            get
            {
                return DocumentQuantity - ConsumedQuantity;
            }
        }

        public string WhsCode
        {
            get
            {
                return this.U_WhsCode;
            }

            set
            {
                this.U_WhsCode = value;
            }
        }

        /// <summary>
        /// Project, Classification and OcrCode to OcrCode5 are in-memory only; the matching
        /// ...ToSave properties write the stored columns.
        /// </summary>
        public string Project { get; set; }

        public string Classification { get; set; }

        public string ItemCode
        {
            get
            {
                return this.U_ItemCode;
            }

            set
            {
                this.U_ItemCode = value;
            }
        }

        public string Revision
        {
            get
            {
                return this.U_Revision;
            }

            set
            {
                this.U_Revision = value;
            }
        }

        public string OcrCode { get; set; }

        public string OcrCode2 { get; set; }

        public string OcrCode3 { get; set; }

        public string OcrCode4 { get; set; }

        public string OcrCode5 { get; set; }

        public string ProjectToSave
        {
            get { return this.U_Project; }
            set { this.U_Project = value; }
        }

        public string ClassificationToSave
        {
            // Reads and writes the order header's classification, so a change through any line
            // affects the whole order.
            get { return (this.BaseUdo as IManufacturingOrder).U_Classification; }
            set { (this.BaseUdo as IManufacturingOrder).U_Classification = value; }
        }

        public string U_OcrCodeToSave
        {
            get { return this.U_OcrCode; }
            set { this.U_OcrCode = value; }
        }

        public string U_OcrCode2ToSave
        {
            get { return this.U_OcrCode2; }
            set { this.U_OcrCode2 = value; }
        }

        public string U_OcrCode3ToSave
        {
            get { return this.U_OcrCode3; }
            set { this.U_OcrCode3 = value; }
        }

        public string U_OcrCode4ToSave
        {
            get { return this.U_OcrCode4; }
            set { this.U_OcrCode4 = value; }
        }

        public string U_OcrCode5ToSave
        {
            get { return this.U_OcrCode5; }
            set { this.U_OcrCode5 = value; }
        }

        public Int32? BPLId { get; set; }

        /// <summary>
        /// Setting null is allowed; the next read replaces it with a new empty list.
        /// </summary>
        public IList<ILink> Links
        {
            get
            {
                if (this._MrpLink == null) this._MrpLink = new List<ILink>();
                return this._MrpLink;
            }
            set
            {
                this._MrpLink = value;
            }
        }

        public RecomendationArg CreationArguments { get; set; }

        public string PhantomBOMCode { get; set; } = string.Empty;

        public string OcrCodes
        {
            get
            {
                return this.FieldDictionary["OcrCodes"].Value;
            }
            set
            {
                this.FieldDictionary["OcrCodes"].Value = value;
            }
        }

        /// <summary>
        /// Plain field that FieldDictionary does not track.
        /// </summary>
        private bool _IsConsumeForecast;

        public bool IsConsumeForecast
        {
            get
            {
                return _IsConsumeForecast;
            }

            set
            {
                _IsConsumeForecast = value;
            }
        }

        /// <summary>
        /// Joins the non-empty cost-center codes in order with "; ". For example, codes A, empty, C
        /// give "A; C". When all five are empty, OcrCodes keeps its previous value instead of being
        /// cleared. The local variable shadows the OcrCodes property, which is why the final write
        /// uses this.
        /// </summary>
        internal void GetOcrCodes()
        {
            string OcrCodes = string.Empty;
            if (!string.IsNullOrEmpty(this.U_OcrCode))
            {
                OcrCodes += this.U_OcrCode;
            }

            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(OcrCodes))
                    OcrCodes += "; " + U_OcrCode2;
                else
                    OcrCodes += U_OcrCode2;
            }
            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(OcrCodes))
                    OcrCodes += "; " + U_OcrCode3;
                else
                    OcrCodes += U_OcrCode3;
            }
            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(OcrCodes))
                    OcrCodes += "; " + U_OcrCode4;
                else
                    OcrCodes += U_OcrCode4;
            }
            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(OcrCodes))
                    OcrCodes += "; " + U_OcrCode5;
                else
                    OcrCodes += U_OcrCode5;
            }
            if (!string.IsNullOrEmpty(OcrCodes))
            {
                this.OcrCodes = OcrCodes;
            }
        }

        /// <summary>
        /// Format string: {0} is the item code and {1} the warehouse, limited to cost category
        /// '000'. The warehouse filter is skipped when the company row has PriceSys = 'N'.
        /// </summary>
        private string itemCostQuery = @"
                                        SELECT T0.U_ATLFixOH, T0.U_ATLVarOH, T0.U_ATLMaterial, T0.U_TCResources FROM [@CT_PF_ITC5] T0
	                                       
  cross join oadm t2  
JOIN [@CT_PF_OITC] T1 
	                                        ON T0.Code = T1.Code
                                        WHERE 
	                                        T1.U_ItemCode = N'{0}' 
	                                        AND
	                                        T1.U_CostCategoryCode = '000'
	                                        AND
	                                        (T0.U_WhsCode = N'{1}'  or (t2.PriceSys='N' ))
                                        ";

        /// <summary>
        /// Only Move locks on this object.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// All three constructors defer to ChildBeans and add no state.
        /// </summary>
        public ManufacturingOrderCoproducts(bool master)
            : base(master) { }

        public ManufacturingOrderCoproducts(bool master, Core.IUDOBean bean)
            : base(master, bean) { }

        public ManufacturingOrderCoproducts(Core.ChildBeans childBeans)
            : base(childBeans) { }

        public IEnumerator<IManufacturingOrderCoproducts> GetEnumerator()
        {
            return new Core.ChildBeansEnum<IManufacturingOrderCoproducts>(this);
        }

        /// <summary>
        /// Calling it more than once would subscribe both handlers again, so each change would be
        /// validated and cascaded twice.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            Core.Structures.UDSDeclaration uDSDeclaration = new Core.Structures.UDSDeclaration("RevisionName", "CopRevN", typeof(String));
            this.UDSDeclaration.Add(uDSDeclaration);
            Core.Structures.UDSDeclaration uDSDeclaration2 = new Core.Structures.UDSDeclaration("OcrCodes", "OcrCodeCDS", typeof(String));
            this.UDSDeclaration.Add(uDSDeclaration2);
            Core.Structures.UDSDeclaration uDSDeclaration3 = new Core.Structures.UDSDeclaration("Branch", "branchC", typeof(String));
            this.UDSDeclaration.Add(uDSDeclaration3);
            // Name of the user data source that holds the row number shown for the line.
            this.RowNumUDS = "RowNumDC";
            base.ValueChanged += ManufacturingOrderCoproducts_ValueChanged;
            base.ValueChanging += ManufacturingOrderCoproducts_ValueChanging;
        }

        /// <summary>
        /// Only item code, revision and issue type are checked before a change; other properties
        /// pass with canel set to false.
        /// </summary>
        private void ManufacturingOrderCoproducts_ValueChanging(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode": ManufacturingOrderCoproducts_Before_ItemCodeChanged(sender, eventArgs, out canel); break;
                case "U_Revision": ManufacturingOrderCoproducts_Before_RevisionChanged(sender, eventArgs, out canel); break;
                case "U_IssueType": ManufacturingOrderCoproducts_Before_IssueTypeChanged(sender, eventArgs, out canel); break;
                default: break;
            }
        }

        /// <summary>
        /// Runs after the value is stored. Only item code, warehouse and revision trigger
        /// recalculation.
        /// </summary>
        private void ManufacturingOrderCoproducts_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderCoproducts_U_ItemCodeChanged(sender, eventArgs); break;
                case "U_WhsCode":
                    ManufacturingOrderCoproducts_U_WhsCodeChanged(sender, eventArgs); break;
                case "U_Revision":
                    ManufacturingOrderCoproducts_U_RevisionChanged(sender, eventArgs); break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The new item code comes from eventArgs.NewValue; a non-string value reaches
        /// CanChangeitem as null, which is treated as clearing the item.
        /// </summary>
        private void ManufacturingOrderCoproducts_Before_ItemCodeChanged(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            if (!CanChangeitem(eventArgs.NewValue as string))
            {
                cancel = true;
            }
        }

        /// <summary>
        /// Throws instead of setting cancel, so a blocked revision change aborts the whole
        /// assignment.
        /// </summary>
        private void ManufacturingOrderCoproducts_Before_RevisionChanged(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            if (!this.CanChangeRevision())
                throw new CantChangeRevisionRelatedTransactionDetectedException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_Revision_Related_Transaction_Detected"));
        }

        /// <summary>
        /// Only a switch from manual ("M") to backflush ("B") is checked. It throws when the item
        /// is batch ("B") or serial ("S") managed; other transitions and item types are allowed.
        /// </summary>
        private void ManufacturingOrderCoproducts_Before_IssueTypeChanged(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            string prevValue = this.U_IssueType;
            if (prevValue.Equals("M") && (eventArgs.NewValue.Equals("B")))
            {
                string itemMngType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(this.Token, this.U_ItemCode);
                if (itemMngType.Equals("B") || itemMngType.Equals("S"))
                {
                    cancel = true;
                    throw new CylaLia.ProcessForce.API.Exceptions.Documents.IssueMethodCannotBeChangedException("Issue type can't be change while item is managed by batch or serial type.");
                }
            }
            cancel = false;
        }

        /// <summary>
        /// Price is fetched first, then the four-way cost split for the new warehouse; the total
        /// adds the parts in decimal before storing them as double.
        /// </summary>
        private void ManufacturingOrderCoproducts_U_WhsCodeChanged(object sender, EventArgs e)
        {
            this.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(this.Token, this.U_ItemCode, this.U_WhsCode, this.U_Revision);

            var cost = GetItemCostEx();
            this.U_ItemCost = cost.Item3;
            this.U_FixedCost = cost.Item1;
            this.U_VariableCost = cost.Item2;
            this.U_ItemResources = cost.Item4;

            this.U_CostTotal = (double)((decimal)this.U_ItemCost + (decimal)this.U_ItemResources + (decimal)U_FixedCost + (decimal)U_VariableCost);
        }

        /// <summary>
        /// Example with childName "Items" and sequence "10":
        /// =U_Quantity()*U_Factor()*Items.U_Factor(10)*Items.U_Quantity(10)*100/(100-Items.U_ScrapPercentage(10)).
        /// Any other child uses a plain 100/(100) divisor without the scrap term.
        /// </summary>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            string defaultFormula;
            if (childName == "Items")
            {
                defaultFormula = "=U_Quantity()*U_Factor()*" +
                    childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
            }
            else
            {
                defaultFormula = "=U_Quantity()*U_Factor()*" +
                    childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
            }
            return defaultFormula;
        }

        /// <summary>
        /// Same recalculation as the warehouse handler, but costs come before price; the two steps
        /// do not depend on each other.
        /// </summary>
        private void ManufacturingOrderCoproducts_U_RevisionChanged(object sender, System.EventArgs e)
        {
            var cost = GetItemCostEx();
            this.U_ItemCost = cost.Item3;
            this.U_FixedCost = cost.Item1;
            this.U_VariableCost = cost.Item2;
            this.U_ItemResources = cost.Item4;

            this.U_CostTotal = (double)((decimal)this.U_ItemCost + (decimal)this.U_ItemResources + (decimal)U_FixedCost + (decimal)U_VariableCost);

            this.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(this.Token, this.U_ItemCode, this.U_WhsCode, this.U_Revision);
        }

        /// <summary>
        /// Returns the first filled coproduct routing row whose U_BaseLine equals this line's
        /// number, or null when there is none.
        /// </summary>
        private ManufacturingOrderRoutingOperationInputOutput GetBindingItemRow()
        {
            var opn = (this.BaseUdo as ManufacturingOrder).RoutingOperationInputOutput.Where(p => p.U_BaseLine == this.U_LineNum
                && p.U_ItemType == ManufacturingComponentType.Cooproduct && (p as ChildBeans).IsRowFilled());
            if (opn.Count() != 0)
                return opn.First() as ManufacturingOrderRoutingOperationInputOutput;
            return null;
        }

        /// <summary>
        /// Loads the item's name, inventory unit, default warehouse, issue method and phantom flag
        /// from OITM by item code.
        /// </summary>
        private void ManufacturingOrderCoproducts_U_ItemCodeChanged(object sender, EventArgs e)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[5]
                {
                "ItemName",
                "InvntryUom",
                "DfltWH",
                "IssueMthd",
                "Phantom",
                }
            );
                queryManager.SetSimpleWhereFields(new string[1]
                {
                "ItemCode"
                }
                );
                using (CTRecordset value = queryManager.ExecuteSimpleParameters(this.Token, U_ItemCode))
                {
                    // The linked routing row gets the new item code before the lookup result is
                    // checked, and validation is skipped so its own handlers do not fire.
                    var bindingRow = this.GetBindingItemRow();
                    if (bindingRow != null)
                        bindingRow.FieldDictionary["U_ItemCode"].SetValueWithoutValidation(this.U_ItemCode);

                    // When no single item matches, only the routing row is updated and the line's
                    // other fields keep their old values.
                    if (value.RecordCount == 1)
                    {
                        if (this.IsPhantomItem((string)value.Fields.Item("Phantom").Value))
                        {
                            throw new NotValidItemException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderItemIsPhantomException"));
                        }

                        // Example: existing sequences 10 and 20 with this line at 0 give 30.
                        if (this.U_Sequence == 0)
                        {
                            U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
                        }

                        this.U_Description = value.Fields.Item("ItemName").Value.ToString();
                        this.U_InventoryUoM = value.Fields.Item("InvntryUom").Value.ToString();
                        // Warehouse and revision are set before the cost and price lookups,
                        // because those lookups read U_WhsCode and U_Revision.
                        this.U_WhsCode = value.Fields.Item("DfltWH").Value.ToString();
                        string revisionName = string.Empty;
                        this.U_Revision = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(this.Token, this.U_ItemCode, out revisionName);
                        this.RevisionName = revisionName;
                        var cost = GetItemCostEx();
                        this.U_ItemCost = cost.Item3;
                        this.U_FixedCost = cost.Item1;
                        this.U_VariableCost = cost.Item2;
                        this.U_ItemResources = cost.Item4;
                        this.U_CostTotal = (double)((decimal)this.U_ItemCost + (decimal)this.U_ItemResources + (decimal)U_FixedCost + (decimal)U_VariableCost);
                        this.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(this.Token, this.U_ItemCode, this.U_WhsCode, this.U_Revision);

                        // Issue methods other than backflush or manual leave U_IssueType
                        // unchanged.
                        SAPbobsCOM.BoIssueMethod issueMethod = CylaLia.Core.DI.Tools.ItemUtils.GetItemIssueType(this.Token, this.U_ItemCode);
                        if (issueMethod.Equals(SAPbobsCOM.BoIssueMethod.im_Backflush))
                        {
                            this.U_IssueType = "B";
                        }
                        else if (issueMethod.Equals(SAPbobsCOM.BoIssueMethod.im_Manual))
                        {
                            this.U_IssueType = "M";
                        }
                        string defaultFormula = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetSpecificFormula(this.Token, this.U_ItemCode, FormulaType.CoProductFormula);
                        // The item's coproduct formula template gets its <sequence> tokens
                        // replaced with this line's sequence.
                        this.U_Formula = this.CreateDefaultFormulaHelper(defaultFormula, U_Sequence.ToString());
                        // Overwrites the unit already taken from the InvntryUom column with the
                        // one from the item utility.
                        this.U_InventoryUoM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(this.Token, this.U_ItemCode);
                        this.U_Type = CylaLia.Core.DI.Tools.ItemUtils.GetProcurementMethod(this.Token, this.U_ItemCode);
                        this.U_Factor = 1;
                        this.U_Quantity = 1;
                        this.U_Result = 1;
                        if (!CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.IgnoreYieldForItem(this.Token, this.U_ItemCode))
                        {
                            this.U_Yield = (BaseUdo as IManufacturingOrder).U_Yield;
                        }
                        else
                        {
                            this.U_Yield = 100;
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Explicit cast, so it throws InvalidCastException when BaseUdo is not a manufacturing
        /// order.
        /// </summary>
        protected IManufacturingOrder MOR
        {
            get
            {
                return (IManufacturingOrder)this.BaseUdo;
            }
        }

        /// <summary>
        /// Tuple order is fixed overhead, variable overhead, material, resources; callers map Item3
        /// to U_ItemCost. The values are read from the recordset's current record for item,
        /// warehouse and revision.
        /// </summary>
        private Tuple<double, double, double, double> GetItemCostEx()
        {
            using (CTRecordset recordSet = CylaLia.ProcessForce.API.Queries.Query.CostingQueries.GetItemCostByRevisionEx(this.Token, this.U_ItemCode, this.U_WhsCode, this.U_Revision))
            {
                var fixValue = CylaLia.ProcessForce.API.Tools.ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCFixOH").Value);
                var varValue = CylaLia.ProcessForce.API.Tools.ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCVarOH").Value);
                var materialValue = CylaLia.ProcessForce.API.Tools.ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCMaterial").Value);
                var resourcesValue = CylaLia.ProcessForce.API.Tools.ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCResources").Value);

                return new Tuple<double, double, double, double>(fixValue, varValue, materialValue, resourcesValue);
            }
        }

        /// <summary>
        /// Case-sensitive: only exactly "Y" counts as phantom.
        /// </summary>
        private bool IsPhantomItem(String phantomValue)
        {
            if (phantomValue.Equals("Y"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the company-wide default coproduct formula instead of an item-specific one.
        /// </summary>
        private string CreateDefaultFormula(string sequence)
        {
            string itemsDefaultFormula = CylaLia.ProcessForce.API.ProcessForceCompany.GetCoProductsDefaultFormula(this.Token);

            return CreateDefaultFormulaHelper(itemsDefaultFormula, sequence);
        }

        /// <summary>
        /// Replaces every occurrence of &lt;sequence&gt;: "X(&lt;sequence&gt;)+Y(&lt;sequence&gt;)"
        /// with "20" gives "X(20)+Y(20)".
        /// </summary>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }

        /// <summary>
        /// One-based display number; cursor position 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// A row counts as filled only once it has a non-empty item code.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Copies of an order start with no received quantity and unlocked lines, so their
        /// revisions and items can be edited again.
        /// </summary>
        internal override void Clone()
        {
            foreach (ManufacturingOrderCoproducts item in this.Childs)
            {
                item.U_ActualQty = 0;
                item.U_Locked = YesNoType.No;
            }
        }

        /// <summary>
        /// Internal adds and rows that already have an item keep their sequence. An empty row added
        /// by a user gets the current maximum plus 10, for example 40 after 30.
        /// </summary>
        public override void Added(Core.UdoEventArguments e)
        {
            if (!e.Internal)
            {
                if (!this.IsRowFilled())
                    this.U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
            }

        }

        /// <summary>
        /// Writes endDate into DueDate, which stores it in U_StartDate, while holding lockObj so
        /// concurrent Move calls on the same instance run one after another.
        /// </summary>
        public void Move(DateTime startDate, DateTime endDate)
        {
            lock (lockObj)
            {
                this.DueDate = endDate;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Starts as an empty list, so it is not null unless set to null.
        /// </summary>
        public IList<IMRPEntity> Entities
        {
            get;
            set;
        } = new List<IMRPEntity>();
    }
}
