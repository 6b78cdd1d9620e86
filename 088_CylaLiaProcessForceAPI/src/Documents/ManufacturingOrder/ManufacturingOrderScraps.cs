/*
 * Represents one scrap line of a manufacturing order as a child row whose typed properties read
 * and write named entries of FieldDictionary. InitChild wires ValueChanging and ValueChanged
 * handlers. Before U_ItemCode, U_Revision or U_IssueType change, guard methods may cancel the
 * change or throw. After U_ItemCode changes, item data, costs, price, revision, formula and
 * defaults are loaded, and after U_WhsCode or U_Revision change, price and costs are recalculated.
 * Removal and item changes check the parent order's RoutingOperationInputOutput rows whose
 * U_BaseLine equals this line's U_LineNum and whose item type is Scrap. The row also serves as an
 * IDocLine for MRP, inbound, with quantities taken from U_Result and U_ActualQty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Exceptions.Documents;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Queries;
using Structures = CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Scrap line of a manufacturing order. The same object is also used as a cursor over its
    /// sibling rows, as the enumerator and CloneImpl show.
    /// </summary>
    internal class ManufacturingOrderScraps : ChildBeans, IManufacturingOrderScraps, IDocLine
    {
        /// <summary>
        /// Backing list for Links; it stays null until Links is first read or set.
        /// </summary>
        private IList<ILink> _MrpLink;

        /// <summary>
        /// MRP entities tied to this line; it starts as an empty list, so it is never null unless a
        /// caller sets null.
        /// </summary>
        public IList<IMRPEntity> Entities { get; set; } = new List<IMRPEntity>();

        /// <summary>
        /// Read-only keys come straight from the stored row; like every property below, the value
        /// is whatever FieldDictionary holds for the current row.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int U_Sequence
        {
            get { return FieldDictionary["U_Sequence"].Value; }
            set { FieldDictionary["U_Sequence"].Value = value; }
        }

        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public string U_Revision
        {
            get { return FieldDictionary["U_Revision"].Value; }
            set { FieldDictionary["U_Revision"].Value = value; }
        }

        public double U_Factor
        {
            get { return FieldDictionary["U_Factor"].Value; }
            set { FieldDictionary["U_Factor"].Value = value; }
        }

        public string U_FactorDescription
        {
            get { return FieldDictionary["U_FactorDescription"].Value; }
            set { FieldDictionary["U_FactorDescription"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public double U_Result
        {
            get { return FieldDictionary["U_Result"].Value; }
            set { FieldDictionary["U_Result"].Value = value; }
        }

        public double U_BatchResult
        {
            get { return FieldDictionary["U_BatchResult"].Value; }
            set { FieldDictionary["U_BatchResult"].Value = value; }
        }

        public string U_Formula
        {
            get { return FieldDictionary["U_Formula"].Value; }
            set { FieldDictionary["U_Formula"].Value = value; }
        }

        public string U_InventoryUoM
        {
            get { return FieldDictionary["U_InventoryUoM"].Value; }
            set { FieldDictionary["U_InventoryUoM"].Value = value; }
        }

        /// <summary>
        /// Maps the enum values 1 and 2 to the stored codes "T" and "U".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "T", "U" }, 1)]
        public ScrapType U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        public string U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public double U_BaseQty
        {
            get { return FieldDictionary["U_BaseQty"].Value; }
            set { FieldDictionary["U_BaseQty"].Value = value; }
        }

        public double U_PlannedQty
        {
            get { return FieldDictionary["U_PlannedQty"].Value; }
            set { FieldDictionary["U_PlannedQty"].Value = value; }
        }

        public double U_ActualQty
        {
            get { return FieldDictionary["U_ActualQty"].Value; }
            set { FieldDictionary["U_ActualQty"].Value = value; }
        }

        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        public string U_Editable
        {
            get { return FieldDictionary["U_Editable"].Value; }
            set { FieldDictionary["U_Editable"].Value = value; }
        }

        public int U_BaseLine
        {
            get { return FieldDictionary["U_BaseLine"].Value; }
            set { FieldDictionary["U_BaseLine"].Value = value; }
        }

        public string U_OcrCode
        {
            get { return FieldDictionary["U_OcrCode"].Value; }
            set { FieldDictionary["U_OcrCode"].Value = value; }
        }

        public string U_OcrCode2
        {
            get { return FieldDictionary["U_OcrCode2"].Value; }
            set { FieldDictionary["U_OcrCode2"].Value = value; }
        }

        public string U_OcrCode3
        {
            get { return FieldDictionary["U_OcrCode3"].Value; }
            set { FieldDictionary["U_OcrCode3"].Value = value; }
        }

        public string U_OcrCode4
        {
            get { return FieldDictionary["U_OcrCode4"].Value; }
            set { FieldDictionary["U_OcrCode4"].Value = value; }
        }

        public string U_OcrCode5
        {
            get { return FieldDictionary["U_OcrCode5"].Value; }
            set { FieldDictionary["U_OcrCode5"].Value = value; }
        }

        public string U_Project
        {
            get { return FieldDictionary["U_Project"].Value; }
            set { FieldDictionary["U_Project"].Value = value; }
        }

        public double U_Price
        {
            get { return FieldDictionary["U_Price"].Value; }
            set { FieldDictionary["U_Price"].Value = value; }
        }

        /// <summary>
        /// Stored as "Y" or "N"; when set to Yes, CanChangeRevision returns false, and
        /// CanChangeitem and CanRemoveRow throw.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Locked
        {
            get { return FieldDictionary["U_Locked"].Value; }
            set { FieldDictionary["U_Locked"].Value = value; }
        }

        /// <summary>
        /// Maps the three origin values 1, 2 and 3 to the stored strings "BOM", "Phantom" and
        /// "BOMPhantom".
        /// </summary>
        [DefaultValue(ItemOriginType.BOM)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "BOM", "Phantom", "BOMPhantom" }, 1)]
        public ItemOriginType U_Origin
        {
            get { return FieldDictionary["U_Origin"].Value; }
            set { FieldDictionary["U_Origin"].Value = value; }
        }

        public double U_ItemCost
        {
            get { return FieldDictionary["U_ItemCost"].Value; }
            set { FieldDictionary["U_ItemCost"].Value = value; }
        }

        public double U_FixedCost
        {
            get { return FieldDictionary["U_FixedCost"].Value; }
            set { FieldDictionary["U_FixedCost"].Value = value; }
        }

        public double U_VariableCost
        {
            get { return FieldDictionary["U_VariableCost"].Value; }
            set { FieldDictionary["U_VariableCost"].Value = value; }
        }

        public double U_ItemResources
        {
            get { return FieldDictionary["U_ItemResources"].Value; }
            set { FieldDictionary["U_ItemResources"].Value = value; }
        }

        /// <summary>
        /// Sum of U_ItemCost, U_ItemResources, U_FixedCost and U_VariableCost, filled by the item
        /// and warehouse change handlers.
        /// </summary>
        public double U_CostTotal
        {
            get { return FieldDictionary["U_CostTotal"].Value; }
            set { FieldDictionary["U_CostTotal"].Value = value; }
        }

        /// <summary>
        /// Percentage; set to the header's yield or to 100 when the item code changes.
        /// </summary>
        [DefaultValue(100d)]
        public double U_Yield
        {
            get { return FieldDictionary["U_Yield"].Value; }
            set { FieldDictionary["U_Yield"].Value = value; }
        }

        public DateTime U_StartDate
        {
            get { return FieldDictionary["U_StartDate"].Value; }
            set { FieldDictionary["U_StartDate"].Value = value; }
        }

        public DateTime U_EndDate
        {
            get { return FieldDictionary["U_EndDate"].Value; }
            set { FieldDictionary["U_EndDate"].Value = value; }
        }

        public double U_ActCost
        {
            get { return FieldDictionary["U_ActCost"].Value; }
            set { FieldDictionary["U_ActCost"].Value = value; }
        }

        public int U_BaseWIPLineNum
        {
            get { return FieldDictionary["U_BaseWIPLineNum"].Value; }
            set { FieldDictionary["U_BaseWIPLineNum"].Value = value; }
        }

        /// <summary>
        /// Serializes Move calls on this instance so DueDate is not written by two threads at once.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// DueDate has no field of its own: reads and writes go to U_StartDate.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return U_StartDate;
            }
            set
            {
                U_StartDate = value;
            }

        }
        public DateTime DemandDate { get; set; }
        /// <summary>
        /// Null when BaseUdo does not implement IDoc, because of the as cast.
        /// </summary>
        public IDoc Header => BaseUdo as IDoc;

        public int LineNum => U_LineNum;
        public int ParentLineNum { get; set; }
        /// <summary>
        /// Scrap lines always count as inbound supply for MRP.
        /// </summary>
        public Direction Direction => Direction.In;

        /// <summary>
        /// Planned scrap quantity converted from the double U_Result to decimal for MRP.
        /// </summary>
        public decimal DocumentQuantity
        {
            get { return (decimal)U_Result; }
            set { throw new NotImplementedException(); }
        }

        public decimal ConsumedQuantity
        {
            get { return (decimal)U_ActualQty; }
            set { throw new NotImplementedException(); }
        }
        /// <summary>
        /// Quantity still expected; for example U_Result 10 and U_ActualQty 4 give 6.
        /// </summary>
        public decimal OpenQuantity => DocumentQuantity - ConsumedQuantity;

        public string WhsCode
        {
            get { return U_WhsCode; }
            set { U_WhsCode = value; }
        }

        public string ItemCode
        {
            get { return U_ItemCode; }
            set { U_ItemCode = value; }
        }

        public string Revision
        {
            get { return U_Revision; }
            set { U_Revision = value; }
        }

        public int? BPLId { get; set; }

        /// <summary>
        /// Created lazily so readers always get a list, even if nothing was ever assigned.
        /// </summary>
        public IList<ILink> Links
        {
            get
            {
                if (_MrpLink == null)
                {
                    _MrpLink = new List<ILink>();
                }
                return _MrpLink;
            }
            set
            { _MrpLink = value; }
        }
        public RecomendationArg CreationArguments { get; set; }
        public string PhantomBOMCode { get; set; } = string.Empty;

        private bool _IsConsumeForecast=false;
        public bool IsConsumeForecast
        {
            get { return _IsConsumeForecast; }
            set { _IsConsumeForecast=value; }
        }

        /// <summary>
        /// An empty row may always change revision. A filled row may change only while nothing has
        /// been issued (U_ActualQty not above 0) and it is not locked.
        /// </summary>
        public bool CanChangeRevision()
        {
            if (!IsRowFilled())
                return true;

            return U_ActualQty > 0 || U_Locked == YesNoType.Yes ? false : true;
        }

        /// <summary>
        /// Returns true unless it throws. A locked row can never change its item. Clearing the item
        /// (null or empty) is refused while a filled routing input/output row of type Scrap still
        /// points at this line; the message names the first such row's routing and operation codes.
        /// </summary>
        public bool CanChangeitem(string newItem)
        {
            if (U_Locked == YesNoType.Yes)
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Issued"), "MOR");

            if (string.IsNullOrEmpty(newItem))
            {
                var resourceDelete = (BaseUdo as ManufacturingOrder).RoutingOperationInputOutput.Where(
                    p => p.U_BaseLine == U_LineNum &&
                    p.U_ItemType == ManufacturingComponentType.Scrap
                    && (p as ChildBeans).IsRowFilled()
                ).ToList(); ;
                if (resourceDelete.Count() != 0)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", resourceDelete.First().U_RtgCode, resourceDelete.First().U_OprCode)
                                    , "MOR");
            }



            return true;
        }


        /// <summary>
        /// Runs before a field changes and sends the event to the guard for that field. Any other
        /// property passes with canel false.
        /// </summary>
        private void ManufacturingOrderScraps_ValueChanging(object sender, Structures.PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderScraps_Before_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_Revision":
                    ManufacturingOrderScraps_Before_RevisionChanged(sender, eventArgs, out canel);
                    break;
                case "U_IssueType":
                    ManufacturingOrderScraps_Before_IssueTypeChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        /// <summary>
        /// A row with linked Scrap routing rows can be removed only in DI mode, where those links
        /// are deleted first; otherwise it throws. Unlike CanChangeitem, this check also counts
        /// routing rows that are not filled.
        /// </summary>
        public bool CanRemoveRow()
        {
            var bom =  BaseUdo as ManufacturingOrder;
            var resourceDelete = bom.RoutingOperationInputOutput.Where(
             p => p.U_BaseLine == U_LineNum &&
             p.U_ItemType == ManufacturingComponentType.Scrap).ToList();
            if(resourceDelete.Count() != 0)
            {
                // The lock check comes after this step, so in DI mode a locked row has already
                // lost its routing links when the next check throws.
                if (bom.DIMode.Equals(true)) RemoveOperationRelationWhenDI(bom);
                else
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", resourceDelete.First().U_RtgCode, resourceDelete.First().U_OprCode)
                                    , "MOR");
            }
                
            if (U_Locked == YesNoType.Yes)
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Receipted")
                                   , "MOR");

            return true;
        }

        /// <summary>
        /// Deletes every routing input/output row of type Scrap whose U_BaseLine equals this line.
        /// It first collects the indexes by moving the collection's current line, then deletes
        /// them.
        /// </summary>
        private void RemoveOperationRelationWhenDI(ManufacturingOrder basemor)
        {
            List<int> toRemove = new List<int>();
            for (int count = 0; count < basemor.RoutingOperationInputOutput.Count; count++)
            {
                basemor.RoutingOperationInputOutput.SetCurrentLine(count);
                if (basemor.RoutingOperationInputOutput.U_BaseLine == U_LineNum &&
                    basemor.RoutingOperationInputOutput.U_ItemType == ManufacturingComponentType.Scrap)
                    toRemove.Add(count);
            }
            // Deleting from the highest index down keeps the lower indexes valid; for matches at 1
            // and 3, row 3 goes first, then row 1.
            toRemove.Reverse();
            foreach(int r in toRemove)
                basemor.RoutingOperationInputOutput.DelRowAtPos(r);
        }

        public string Branch
        {
            get { return FieldDictionary["Branch"].Value; }
            set { FieldDictionary["Branch"].Value = value; }
        }

        public string RevisionName
        {
            get { return FieldDictionary["RevisionName"].Value; }
            set { FieldDictionary["RevisionName"].Value = value; }
        }

        public string Project { get; set; }
        public string Classification { get; set; }

        /// <summary>
        /// Save-time project maps to this row's U_Project, unlike Project, which is a plain
        /// property.
        /// </summary>
        public string ProjectToSave
        {
            get
            {
                return U_Project;
            }

            set
            {
                U_Project = value;
            }
        }

        /// <summary>
        /// Classification is kept on the order header, so writing it here changes it for every line
        /// of the order.
        /// </summary>
        public string ClassificationToSave
        {
            get
            {
                return (BaseUdo as IManufacturingOrder).U_Classification;
            }

            set
            {
                (BaseUdo as IManufacturingOrder).U_Classification = value;
            }
        }

        /// <summary>
        /// Each OcrCodeToSave property is a direct alias of the matching U_OcrCode field of this
        /// row.
        /// </summary>
        public string U_OcrCodeToSave
        {
            get
            {
                return U_OcrCode;
            }

            set
            {
                U_OcrCode = value;
            }
        }

        public string U_OcrCode2ToSave
        {
            get
            {
                return U_OcrCode2;
            }

            set
            {
                U_OcrCode2 = value;
            }
        }

        public string U_OcrCode3ToSave
        {
            get
            {
                return U_OcrCode3;
            }

            set
            {
                U_OcrCode3 = value;
            }
        }

        public string U_OcrCode4ToSave
        {
            get
            {
                return U_OcrCode4;
            }

            set
            {
                U_OcrCode4 = value;
            }
        }

        public string U_OcrCode5ToSave
        {
            get
            {
                return U_OcrCode5;
            }

            set
            {
                U_OcrCode5 = value;
            }
        }

        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        
        public string OcrCodes
        {
            get { return FieldDictionary["OcrCodes"].Value; }
            set { FieldDictionary["OcrCodes"].Value = value; }
        }

        /// <summary>
        /// Joins the non-empty U_OcrCode to U_OcrCode5 with "; " in field order. For example,
        /// empty, "A", "B", empty, empty gives "A; B". When all five are empty, OcrCodes keeps its
        /// earlier value instead of being cleared.
        /// </summary>
        internal void GetOcrCodes()
        {
            string ret = string.Empty;

            if (!string.IsNullOrEmpty(U_OcrCode))
            {
                ret += U_OcrCode;
            }

            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += "; " + U_OcrCode2;
                else
                    ret += U_OcrCode2;
            }

            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += "; " + U_OcrCode3;
                else
                    ret += U_OcrCode3;
            }

            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += "; " + U_OcrCode4;
                else
                    ret += U_OcrCode4;
            }

            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += "; " + U_OcrCode5;
                else
                    ret += U_OcrCode5;
            }

            if (!string.IsNullOrEmpty(ret))
            {
                OcrCodes = ret;
            }
        }

        /// <summary>
        /// The enumerator walks the rows of this child collection, typed as the scrap interface.
        /// </summary>
        public IEnumerator<IManufacturingOrderScraps> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderScraps>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ManufacturingOrderScraps(bool master) : base(master)
        {
        }
        public ManufacturingOrderScraps(bool master, IUDOBean bean) : base(master, bean)
        {
        }
        public ManufacturingOrderScraps(ChildBeans childBeans) : base(childBeans)
        {
        }
        /// <summary>
        /// base.InitChild runs first, then the handlers are subscribed. The three declared fields
        /// back RevisionName, OcrCodes and Branch, which the properties above read from
        /// FieldDictionary.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();

            ValueChanged += ManufacturingOrderScraps_ValueChanged;
            ValueChanging += ManufacturingOrderScraps_ValueChanging;
            RowNumUDS = "RowNumDS";

            UDSDeclaration.Add(new Structures.UDSDeclaration("RevisionName", "ScpRevN", typeof(string)));
            UDSDeclaration.Add(new Structures.UDSDeclaration("OcrCodes", "OcrCodeSDS", typeof(string)));
            UDSDeclaration.Add(new Structures.UDSDeclaration("Branch", "branchS", typeof(string)));
        }

        /// <summary>
        /// Cancels the item change when CanChangeitem returns false; in practice CanChangeitem
        /// blocks by throwing.
        /// </summary>
        private void ManufacturingOrderScraps_Before_ItemCodeChanged(object sender, Structures.PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            if (!CanChangeitem((string)eventargs.NewValue))
                cancel = true;

        }

        /// <summary>
        /// Throws rather than cancelling when the row is filled and has an issued quantity or is
        /// locked.
        /// </summary>
        private void ManufacturingOrderScraps_Before_RevisionChanged(object sender, Structures.PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            if (!CanChangeRevision())
                throw new CantChangeRevisionRelatedTransactionDetectedException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_Revision_Related_Transaction_Detected"));
        }

        /// <summary>
        /// Blocks only a change from "M" to "B" when GetItemManageType reports "B" or "S" for the
        /// item. Every other change ends with cancel false.
        /// </summary>
        private void ManufacturingOrderScraps_Before_IssueTypeChanged(object sender, Structures.PropertyChangingEventArgs eventargs, out bool cancel)
        {
            var trueIssueType = U_IssueType;
            if (trueIssueType.Equals("M") && eventargs.NewValue.Equals("B"))
            {
                string issueMethod = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(string.Empty, this.U_ItemCode);
                if (issueMethod.Equals("B") || issueMethod.Equals("S"))
                {
                    cancel = true;
                    throw new Exceptions.Documents.IssueMethodCannotBeChangedException(
                      "Issue type can't be change while item is managed by batch or serial type.");
                }
            }
            cancel = false;
        }

        /// <summary>
        /// Runs after a field changes. A new warehouse and a new revision share one handler because
        /// both are inputs to the price and cost lookups.
        /// </summary>
        private void ManufacturingOrderScraps_ValueChanged(object sender, Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderScraps_U_ItemCodeChanged(sender, eventArgs);
                    break;
                case "U_WhsCode":
                case "U_Revision":
                    ManufacturingOrderScraps_U_WhsCodeChanged(sender, eventArgs);
                    break;

            }
        }
        /// <summary>
        /// Recalculates receipt price and costs for the current item, warehouse and revision. For
        /// example, fixed 2, variable 1, material 5 and resources 0.5 give a U_CostTotal of 8.5.
        /// </summary>
        private void ManufacturingOrderScraps_U_WhsCodeChanged(object sender, EventArgs e)
        {
            U_Price = (double)ItemUtils.Costing.GetReceiptPriceEx(Token, U_ItemCode, U_WhsCode, U_Revision);
            var itemCost = GetItemCostByRevisionEx();
            U_ItemCost = itemCost.Item3;
            U_FixedCost = itemCost.Item1;
            U_VariableCost = itemCost.Item2;
            U_ItemResources = itemCost.Item4;
            U_CostTotal = U_ItemCost + U_ItemResources + U_FixedCost + U_VariableCost;
        }

        /// <summary>
        /// Reads the cost fields of the current record into a tuple ordered fixed overhead,
        /// variable overhead, material, resources; the using block disposes the recordset
        /// afterwards.
        /// </summary>
        private Tuple<double, double, double, double> GetItemCostByRevisionEx()
        {
            using (var recordSet = Query.CostingQueries.GetItemCostByRevisionEx(Token, U_ItemCode, U_WhsCode, U_Revision))
            {
                return Tuple.Create(ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCFixOH").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCVarOH").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCMaterial").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCResources").Value));
            }
        }




        /// <summary>
        /// Only the exact string "Y" marks a phantom item; any other value returns false.
        /// </summary>
        private bool IsPhantomItem(string phantomValue)
        {
            if (phantomValue.Equals("Y"))
                return true;
            return false;
        }

        /// <summary>
        /// Builds the scrap formula for a child collection at a given sequence. For example,
        /// "Items" with "20" gives
        /// "=U_Quantity()*U_Factor()*Items.U_Factor(20)*Items.U_Quantity(20)*100/(100-Items.U_ScrapPercentage(20))".
        /// Any other child name divides by a fixed (100), so no scrap percentage is applied.
        /// </summary>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            string retVal;
            if (childName != "Items")
                retVal = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
            else
                retVal = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
                return retVal;
        }
        /// <summary>
        /// Puts the line's sequence into every "&lt;sequence&gt;" placeholder of an item formula
        /// template.
        /// </summary>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }

        /// <summary>
        /// Finds the first filled Scrap routing input/output row bound to this line, or returns
        /// null when none exists.
        /// </summary>
        public ManufacturingOrderRoutingOperationInputOutput GetBindingItemRow()
        {
            var resource = (BaseUdo as ManufacturingOrder).RoutingOperationInputOutput.Where(
              p => p.U_BaseLine == U_LineNum &&
              p.U_ItemType == ManufacturingComponentType.Scrap && (p as ChildBeans).IsRowFilled()
            );

            if (resource.Count() != 0)
                return resource.First() as ManufacturingOrderRoutingOperationInputOutput;

            return null;
        }
        /// <summary>
        /// Fills the row from the item record. Nothing happens unless the query on OITM by ItemCode
        /// returns exactly one record, so an unknown item code leaves the other fields as they
        /// were. Phantom items are refused.
        /// </summary>
        private void ManufacturingOrderScraps_U_ItemCodeChanged(object sender, EventArgs e)
        {

            CylaLia.Core.DI.Database.QueryManager querrym = new CylaLia.Core.DI.Database.QueryManager();
            querrym.SimpleTableName = "OITM";
            querrym.SetSimpleResultFields(new string[] { "ItemName", "InvntryUom", "DfltWH", "IssueMthd", "Phantom" });
            querrym.SetSimpleWhereFields(new string[] { "ItemCode" });
            using (var resRecordset = querrym.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                if (resRecordset.RecordCount == 1)
                {
                    if (IsPhantomItem((string)resRecordset.Fields.Item("Phantom").Value))
                        throw new NotValidItemException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderItemIsPhantomException"));

                    // Keeps the bound routing row's item code in step without running that row's
                    // validation.
                    var row = GetBindingItemRow();
                    if (row != null)
                        row.FieldDictionary["U_ItemCode"].SetValueWithoutValidation(U_ItemCode);

                    // A sequence is assigned before the formula is built, so the formula refers to
                    // the final number; with a current maximum of 30, the row gets 40.
                    if (U_Sequence == 0)
                        U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;

                    U_Description = resRecordset.Fields.Item("ItemName").Value.ToString();
                    U_InventoryUoM = resRecordset.Fields.Item("InvntryUom").Value.ToString();
                    U_WhsCode = resRecordset.Fields.Item("DfltWH").Value.ToString();
                    var itemCost = GetItemCostEx();
                    U_ItemCost = itemCost.Item3;
                    U_FixedCost = itemCost.Item1;
                    U_VariableCost = itemCost.Item2;
                    U_ItemResources = itemCost.Item4;
                    U_CostTotal = U_ItemCost + U_ItemResources + U_FixedCost + U_VariableCost;

                    U_Price = (double)ItemUtils.Costing.GetReceiptPriceEx(Token, U_ItemCode, U_WhsCode, U_Revision);

                    // Only backflush and manual map to "B" and "M"; any other issue method leaves
                    // U_IssueType unchanged.
                    SAPbobsCOM.BoIssueMethod issueMethod = CylaLia.Core.DI.Tools.ItemUtils.GetItemIssueType(Token, U_ItemCode);
                    if (issueMethod.Equals(SAPbobsCOM.BoIssueMethod.im_Backflush))
                        U_IssueType = "B";
                    else if (issueMethod.Equals(SAPbobsCOM.BoIssueMethod.im_Manual))
                        U_IssueType = "M";
                    string rev = string.Empty;
                    // Sets the item's default revision and receives the revision's name through
                    // the out parameter.
                    U_Revision = ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, U_ItemCode, out rev);
                    RevisionName = rev;

                    string formula = ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.ScrapFormula);
                    U_Formula = CreateDefaultFormulaHelper(formula, U_Sequence.ToString());
                    // Replaces the unit of measure read from the query with the value from
                    // GetItemUnitOfMesure.
                    U_InventoryUoM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
                    U_Type = ScrapType.Technological;
                    // A new item starts with factor, quantity and result all at 1.
                    U_Factor = 1;
                    U_Quantity = 1;
                    U_Result = 1;
                    // Yield follows the order header unless the item is set to ignore yield, in
                    // which case it is 100.
                    if (!ItemUtils.ItemDetails.IgnoreYieldForItem(Token, U_ItemCode))
                        U_Yield = (BaseUdo as IManufacturingOrder).U_Yield;
                    else
                        U_Yield = 100;
                }
            }
        }
        /// <summary>
        /// Typed view of the parent order; the direct cast throws if BaseUdo is not an
        /// IManufacturingOrder.
        /// </summary>
        protected IManufacturingOrder MOR
        {
            get
            {
                return (IManufacturingOrder)BaseUdo;
            }
        }
        /// <summary>
        /// Same four-field cost lookup as GetItemCostByRevisionEx, used when a new item is chosen.
        /// </summary>
        private Tuple<double, double, double, double> GetItemCostEx()
        {
            using (var recordSet = Query.CostingQueries.GetItemCostByRevisionEx(Token, U_ItemCode, U_WhsCode, U_Revision))
            {
                return Tuple.Create(ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCFixOH").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCVarOH").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCMaterial").Value),
                                   ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCResources").Value));
            }
        }

        /// <summary>
        /// Looked up again on every read; it is not cached and not stored in FieldDictionary.
        /// </summary>
        public string ItemName
        {
            get
            {
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            }
        }

        /// <summary>
        /// One-based display number of the current position; position 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// A row counts as filled only when it has an item code; the revision, item and removal
        /// checks and Added rely on this.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_ItemCode))
                return true;
            else
                return false;
        }

        internal override void Clone()
        {
            CloneImpl();
        }

        /// <summary>
        /// Resets issued quantity and lock on every row, so a cloned order starts with nothing
        /// issued and rows open for edits.
        /// </summary>
        private void CloneImpl()
        {
            foreach (ManufacturingOrderScraps item in this.Childs)
            {
                item.U_ActualQty = 0;
                item.U_Locked = YesNoType.No;
            }
        }

        /// <summary>
        /// A user-added empty row gets the next sequence in steps of 10. Internal adds and rows
        /// that already have an item are left unchanged.
        /// </summary>
        public override void Added(UdoEventArguments e)
        {
            if (!e.Internal && !IsRowFilled())
            {
                U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
            }
        }
        /// <summary>
        /// Stores endDate as DueDate, and so as U_StartDate, under lockObj.
        /// </summary>
        public void Move(DateTime startDate, DateTime endDate)
        {
            lock (lockObj)
            {
                DueDate = endDate;
            }
        }
    }
}
