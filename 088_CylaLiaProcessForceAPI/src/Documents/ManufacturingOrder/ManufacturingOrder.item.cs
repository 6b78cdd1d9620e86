/*
 * Holds the component lines of a manufacturing order and the exception raised when a line's
 * revision may not change. Each line reads and writes its columns through FieldDictionary, and
 * InitChild adds extra non-column fields and hooks the before-change and after-change handlers.
 * Setting an item code fills the line's defaults from the item master, costing, revision and
 * formula data, then asks the header to recalculate formulas. Changing the warehouse or revision
 * refreshes the costs. The Can* methods refuse edits and removals when a line is locked, already
 * consumed, bound to routing input/output rows or tied to open purchase documents of an external
 * order. Through IDocLine the line also gives MRP its quantities, links and entities, and Move
 * shifts dates on the line and on related MRP entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using SAPbobsCOM;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Translations;
using ItemUtils = CylaLia.ProcessForce.API.Tools.ItemUtils;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;
using PropertyChangingEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangingEventArgs;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Component row set of a manufacturing order; BaseUdo is the owning order and is cast to
    /// ManufacturingOrder, IManufacturingOrder or IDoc as each member needs.
    /// </summary>
    class ManufacturingOrderItems : ChildBeans, IManufacturingOrderItems, IDocLine
    {
        #region UDF

        /// <summary>
        /// Each getter unboxes the stored object straight to the property's type, so a stored value
        /// of another type throws InvalidCastException, and a null throws for the value-type
        /// properties.
        /// </summary>
        public int DocEntry { get { return (int)FieldDictionary["DocEntry"].Value; } }
        public int LineId { get { return (int)FieldDictionary["LineId"].Value; } }
        public int VisOrder { get { return (int)FieldDictionary["VisOrder"].Value; } }
        public string Object { get { return (string)FieldDictionary["Object"].Value; } }
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int U_Sequence { get { return (int)FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_ItemCode { get { return (string)FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }
        public string U_Description { get { return (string)FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        public string U_Revision { get { return (string)FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }
        /// <summary>
        /// U_Factor and U_Quantity are the operands the generated formulas multiply, and the
        /// item-code handler resets both to 1.0.
        /// </summary>
        public double U_Factor { get { return (double)FieldDictionary["U_Factor"].Value; } set { FieldDictionary["U_Factor"].Value = value; } }
        public string U_FactorDescription { get { return (string)FieldDictionary["U_FactorDescription"].Value; } set { FieldDictionary["U_FactorDescription"].Value = value; } }
        public double U_Quantity { get { return (double)FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
        /// <summary>
        /// U_Result is the line's document quantity for MRP (DocumentQuantity).
        /// </summary>
        public double U_Result { get { return (double)FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }
        public double U_BatchResult { get { return (double)FieldDictionary["U_BatchResult"].Value; } set { FieldDictionary["U_BatchResult"].Value = value; } }
        public string U_Formula { get { return (string)FieldDictionary["U_Formula"].Value; } set { FieldDictionary["U_Formula"].Value = value; } }
        public string U_InventoryUoM { get { return (string)FieldDictionary["U_InventoryUoM"].Value; } set { FieldDictionary["U_InventoryUoM"].Value = value; } }
        public string U_Type { get { return (string)FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }
        /// <summary>
        /// U_ScrapPercentage only enters the formula built for the "Items" child, as 100/(100 -
        /// scrap).
        /// </summary>
        public double U_ScrapPercentage { get { return (double)FieldDictionary["U_ScrapPercentage"].Value; } set { FieldDictionary["U_ScrapPercentage"].Value = value; } }
        public string U_IssueType { get { return (string)FieldDictionary["U_IssueType"].Value; } set { FieldDictionary["U_IssueType"].Value = value; } }
        public string U_Remarks { get { return (string)FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        public double U_BaseQty { get { return (double)FieldDictionary["U_BaseQty"].Value; } set { FieldDictionary["U_BaseQty"].Value = value; } }
        public double U_PlannedQty { get { return (double)FieldDictionary["U_PlannedQty"].Value; } set { FieldDictionary["U_PlannedQty"].Value = value; } }
        /// <summary>
        /// U_ActualQty plus U_ResidualQty is the consumed quantity; once that sum is above zero the
        /// revision can no longer change.
        /// </summary>
        public double U_ActualQty { get { return (double)FieldDictionary["U_ActualQty"].Value; } set { FieldDictionary["U_ActualQty"].Value = value; } }
        public string U_WhsCode { get { return (string)FieldDictionary["U_WhsCode"].Value; } set { FieldDictionary["U_WhsCode"].Value = value; } }
        public string U_Editable { get { return (string)FieldDictionary["U_Editable"].Value; } set { FieldDictionary["U_Editable"].Value = value; } }
        public int U_BaseLine { get { return (int)FieldDictionary["U_BaseLine"].Value; } set { FieldDictionary["U_BaseLine"].Value = value; } }
        public string U_OcrCode { get { return (string)FieldDictionary["U_OcrCode"].Value; } set { FieldDictionary["U_OcrCode"].Value = value; } }
        public string U_OcrCode2 { get { return (string)FieldDictionary["U_OcrCode2"].Value; } set { FieldDictionary["U_OcrCode2"].Value = value; } }
        public string U_OcrCode3 { get { return (string)FieldDictionary["U_OcrCode3"].Value; } set { FieldDictionary["U_OcrCode3"].Value = value; } }
        public string U_OcrCode4 { get { return (string)FieldDictionary["U_OcrCode4"].Value; } set { FieldDictionary["U_OcrCode4"].Value = value; } }
        public string U_OcrCode5 { get { return (string)FieldDictionary["U_OcrCode5"].Value; } set { FieldDictionary["U_OcrCode5"].Value = value; } }
        public string U_Project { get { return (string)FieldDictionary["U_Project"].Value; } set { FieldDictionary["U_Project"].Value = value; } }
        public double U_ResidualQty { get { return (double)FieldDictionary["U_ResidualQty"].Value; } set { FieldDictionary["U_ResidualQty"].Value = value; } }
        /// <summary>
        /// The attribute lists the stored codes "Y" and "N" against the values 1 and 2; the default
        /// is No.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_AcptLowerQty { get { return (YesNoType)FieldDictionary["U_AcptLowerQty"].Value; } set { FieldDictionary["U_AcptLowerQty"].Value = value; } }
        /// <summary>
        /// A locked line (Yes) blocks revision changes, item changes and row removal; Clone resets
        /// it to No.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Locked { get { return (YesNoType)FieldDictionary["U_Locked"].Value; } set { FieldDictionary["U_Locked"].Value = value; } }

        /// <summary>
        /// The item-code handler sets this to PhantomBom only when the item is a phantom that has a
        /// bill of materials; otherwise it keeps its value.
        /// </summary>
        [DefaultValue(ItemOriginType.BOM)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "BOM", "Phantom", "BOMPhantom" }, 1)]
        public ItemOriginType U_Origin { get { return (ItemOriginType)FieldDictionary["U_Origin"].Value; } set { FieldDictionary["U_Origin"].Value = value; } }
        /// <summary>
        /// The four cost parts come from GetItemCostEx and U_CostTotal is their sum.
        /// </summary>
        public double U_ItemCost { get { return (double)FieldDictionary["U_ItemCost"].Value; } set { FieldDictionary["U_ItemCost"].Value = value; } }
        public double U_FixedCost { get { return (double)FieldDictionary["U_FixedCost"].Value; } set { FieldDictionary["U_FixedCost"].Value = value; } }
        public double U_VariableCost { get { return (double)FieldDictionary["U_VariableCost"].Value; } set { FieldDictionary["U_VariableCost"].Value = value; } }
        public double U_ItemResources { get { return (double)FieldDictionary["U_ItemResources"].Value; } set { FieldDictionary["U_ItemResources"].Value = value; } }
        public double U_CostTotal { get { return (double)FieldDictionary["U_CostTotal"].Value; } set { FieldDictionary["U_CostTotal"].Value = value; } }
        public string U_BOMBaseCode { get { return (string)FieldDictionary["U_BOMBaseCode"].Value; } set { FieldDictionary["U_BOMBaseCode"].Value = value; } }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_SubRecepitItem { get { return (YesNoType)FieldDictionary["U_SubRecepitItem"].Value; } set { FieldDictionary["U_SubRecepitItem"].Value = value; } }

        /// <summary>
        /// Defaults to 100; the item-code handler copies the header yield unless the item ignores
        /// yield, in which case it sets 100.
        /// </summary>
        [DefaultValue(100.0)]
        public double U_Yield { get { return (double)FieldDictionary["U_Yield"].Value; } set { FieldDictionary["U_Yield"].Value = value; } }

        public DateTime U_StartDate { get { return (DateTime)FieldDictionary["U_StartDate"].Value; } set { FieldDictionary["U_StartDate"].Value = value; } }
        public DateTime U_EndDate { get { return (DateTime)FieldDictionary["U_EndDate"].Value; } set { FieldDictionary["U_EndDate"].Value = value; } }
        public double U_ActCost { get { return (double)FieldDictionary["U_ActCost"].Value; } set { FieldDictionary["U_ActCost"].Value = value; } }
        public string U_BinCode { get { return (string)FieldDictionary["U_BinCode"].Value; } set { FieldDictionary["U_BinCode"].Value = value; } }
        public int U_BaseWIPLineNum { get { return (int)FieldDictionary["U_BaseWIPLineNum"].Value; } set { FieldDictionary["U_BaseWIPLineNum"].Value = value; } }

        /// <summary>
        /// DueDate has no field of its own and reads and writes U_StartDate.
        /// </summary>
        public DateTime DueDate { get { return U_StartDate; } set { U_StartDate = value; } }

        /// <summary>
        /// Uses an "as" cast, so it is null when BaseUdo is not an IDoc.
        /// </summary>
        public IDoc Header { get { return BaseUdo as IDoc; } }

        public int LineNum { get { return U_LineNum; } }

        /// <summary>
        /// ParentLineNum, BPLId and DemandDate are plain auto-properties kept in memory, not in
        /// FieldDictionary.
        /// </summary>
        public int ParentLineNum { get; set; }

        /// <summary>
        /// Every component line reports Direction.Out to MRP.
        /// </summary>
        public Direction Direction { get { return Direction.Out; } }

        /// <summary>
        /// Quantities go through decimal; for example U_Result 10, U_ActualQty 4 and U_ResidualQty
        /// 1 give consumed 5 and open 5; the setters reject writes.
        /// </summary>
        public decimal DocumentQuantity { get { return (decimal)U_Result; } set { throw new NotSupportedException(); } }
        public decimal ConsumedQuantity { get { return (decimal)U_ActualQty + (decimal)U_ResidualQty; } set { throw new NotSupportedException(); } }
        public decimal OpenQuantity { get { return DocumentQuantity - ConsumedQuantity; } }
        public string WhsCode { get { return U_WhsCode; } set { U_WhsCode = value; } }
        public string ItemCode { get { return U_ItemCode; } set { U_ItemCode = value; } }
        public string Revision { get { return U_Revision; } set { U_Revision = value; } }
        public int? BPLId { get; set; }

        public DateTime DemandDate { get; set; }

        private IList<ILink> _MrpLink;

        /// <summary>
        /// The getter creates an empty list on first read, but the setter accepts null, which is
        /// why Move still checks Links for null.
        /// </summary>
        public IList<CylaLia.ProcessForce.API.Tools.MRP.Data.ILink> Links
        {
            get
            {
                if (_MrpLink == null) _MrpLink = new List<ILink>();
                return _MrpLink;
            }
            set
            {
                _MrpLink = value;
            }
        }

        public CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArg CreationArguments
        {
            get; set;
        }

        /// <summary>
        /// Backing field for IsConsumeForecast, kept only in memory.
        /// </summary>
        bool _IsConsumeForecast;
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
        /// OcrCodes, Branch, RevisionName and HasSubstitute are the extra fields declared in
        /// InitChild rather than line columns.
        /// </summary>
        public string OcrCodes { get { return (string)FieldDictionary["OcrCodes"].Value; } set { FieldDictionary["OcrCodes"].Value = value; } }

        public string Branch { get { return (string)FieldDictionary["Branch"].Value; } set { FieldDictionary["Branch"].Value = value; } }



        /// <summary>
        /// Joins the non-empty U_OcrCode..U_OcrCode5 values with "; " in order; for example "A",
        /// empty, "C" gives "A; C". When all five are empty, OcrCodes keeps its previous value.
        /// </summary>
        internal void GetOcrCodes()
        {
            string ocrCodes = string.Empty;
            if (!string.IsNullOrEmpty(U_OcrCode))
                ocrCodes += U_OcrCode;

            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(ocrCodes)) { ocrCodes += "; " + U_OcrCode2; }
                else ocrCodes += U_OcrCode2;
            }
            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(ocrCodes)) { ocrCodes += "; " + U_OcrCode3; }
                else ocrCodes += U_OcrCode3;
            }
            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(ocrCodes)) { ocrCodes += "; " + U_OcrCode4; }
                else ocrCodes += U_OcrCode4;
            }
            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(ocrCodes)) { ocrCodes += "; " + U_OcrCode5; }
                else ocrCodes += U_OcrCode5;
            }

            if (!string.IsNullOrEmpty(ocrCodes))
                OcrCodes = ocrCodes;
        }

        /// <summary>
        /// These auto-properties are separate from the U_ fields; the *ToSave properties below are
        /// the ones that read and write the stored columns.
        /// </summary>
        public string Project { get; set; }
        public string Classification { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }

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
        /// Reads and writes the header's U_Classification, so every line shares one value; a
        /// BaseUdo that is not an IManufacturingOrder makes both accessors throw
        /// NullReferenceException.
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
        /// The U_OcrCode*ToSave properties pass straight through to the matching U_OcrCode columns.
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

        /// <summary>
        /// MRP entities for this line; Move shifts the outgoing ones of the other lines.
        /// </summary>
        public IList<CylaLia.ProcessForce.API.Tools.MRP.Obj.IMRPEntity> Entities { get; set; } = new List<CylaLia.ProcessForce.API.Tools.MRP.Obj.IMRPEntity>();

        public string RevisionName { get { return (string)FieldDictionary["RevisionName"].Value; } set { FieldDictionary["RevisionName"].Value = value; } }

        public string HasSubstitute { get { return (string)FieldDictionary["HasSubstitute"].Value; } set { FieldDictionary["HasSubstitute"].Value = value; } }

        /// <summary>
        /// Typed view of the owning order; the direct cast throws if BaseUdo is of another type.
        /// </summary>
        protected IManufacturingOrder MOR { get { return (IManufacturingOrder)BaseUdo; } }

        /// <summary>
        /// Enumerates the rows through ChildBeansEnum over this same object.
        /// </summary>
        public IEnumerator<IManufacturingOrderItems> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderItems>(this);
        }

        /// <summary>
        /// Looks the name up through ItemUtils on every read, so it is not cached.
        /// </summary>
        public string ItemName => CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);

        #endregion UDF

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string PhantomBOMCode { get; set; } = string.Empty;

        #region Constructors

        public ManufacturingOrderItems(bool master) : base(master) { }

        public ManufacturingOrderItems(ChildBeans childBeans) : base(childBeans) { }

        public ManufacturingOrderItems(bool master, IUDOBean ub) : base(master, ub) { }

        #endregion Constructors

        #region override methods

        /// <summary>
        /// Calls the base setup first, then declares the extra fields and the row-number field, and
        /// only then attaches the change handlers.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();

            // Each declaration pairs a FieldDictionary key with a second identifier; the key is
            // what the properties above use.
            var itemCost = new UDSDeclaration("RevisionName", "ItmsRevN", typeof(string));
            UDSDeclaration.Add(itemCost);

            /// ocrCodes
            var ocrCodes = new UDSDeclaration("OcrCodes", "OcrCodeIDS", typeof(string));
            UDSDeclaration.Add(ocrCodes);

            var branch = new UDSDeclaration("Branch", "branchI", typeof(string));
            UDSDeclaration.Add(branch);

            var hasSub = new UDSDeclaration("HasSubstitute", "HasSub", typeof(string));
            UDSDeclaration.Add(hasSub);

            // Sets the field used for row numbering to "RowNumDI".
            RowNumUDS = "RowNumDI";

            ValueChanged += ManufacturingOrderItems_ValueChanged;
            ValueChanging += ManufacturingOrderItems_ValueChanging;
        }

        /// <summary>
        /// Routes the before-change event; only item code and revision have checks, and every other
        /// field passes with cancel left false.
        /// </summary>
        void ManufacturingOrderItems_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderItems_Before_ItemCodeChanged(sender, eventArgs, out canel);
                    return;
                case "U_Revision":
                    ManufacturingOrderItems_Before_RevisionChanged(sender, eventArgs, out canel);
                    return;
            }
        }

        /// <summary>
        /// Item code changes fill the line's defaults; warehouse or revision changes refresh the
        /// costs, because the cost query is keyed on item, warehouse and revision.
        /// </summary>
        void ManufacturingOrderItems_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderItems_U_ItemCodeChanged(sender, eventArgs);
                    return;
                case "U_WhsCode":
                case "U_Revision":
                    // Skips the cost queries while the header is in its MRP-only loading mode.
                    if (!((BaseUdo as ManufacturingOrder).IsLoadOnlyNeededForMRPProperites))
                    {
                        // Tuple order is fixed, variable, material, resources; the sum goes
                        // through decimal so that, for example, 0.1 + 0.2 gives 0.3 rather than
                        // 0.30000000000000004.
                        var t = GetItemCostEx();
                        U_ItemCost = t.Item3;
                        U_FixedCost = t.Item1;
                        U_VariableCost = t.Item2;
                        U_ItemResources = t.Item4;
                        U_CostTotal = (double)((decimal)U_ItemCost + (decimal)U_ItemResources + (decimal)U_FixedCost + (decimal)U_VariableCost);
                    }
                    break;
            }
        }

        /// <summary>
        /// Throws rather than setting cancel, so a blocked revision change stops with the
        /// translated message.
        /// </summary>
        private void ManufacturingOrderItems_Before_RevisionChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;

            if (!CanChangeRevision())
                throw new CantChangeRevisionRelatedTransactionDetectedException(Translation.GetTranslatedMessage("CT_PF_MOR_Revision_Related_Transaction_Detected"));
        }

        /// <summary>
        /// Runs the purchase-document check first, so a new item that no open purchase line carries
        /// fails even on an empty row; after that, a row with no current item accepts any value.
        /// </summary>
        private void ManufacturingOrderItems_Before_ItemCodeChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            if (!CheckRelatedPurchaseOrders((string)eventargs.NewValue))
            {
                cancel = true;
                U_BaseLine = 0;
                return;
            }

            if (string.IsNullOrEmpty(U_ItemCode))
                return;

            // For an existing item CanChangeitem either returns true or throws, and U_BaseLine is
            // then cleared.
            if (!CanChangeitem((string)eventargs.NewValue))
                cancel = true;
            U_BaseLine = 0;
        }

        /// <summary>
        /// Returns the first filled Item-type routing input/output row whose U_BaseLine equals this
        /// line's number, or null when there is none.
        /// </summary>
        ManufacturingOrderRoutingOperationInputOutput GetBindingItemRow()
        {
            var ioRows = (BaseUdo as ManufacturingOrder)
                .RoutingOperationInputOutput
                .Where(p => p.U_BaseLine == U_LineNum && p.U_ItemType == ManufacturingComponentType.Item && (p as ChildBeans).IsRowFilled());

            return ioRows.Count() == 0 ? null : ioRows.First() as ManufacturingOrderRoutingOperationInputOutput;
        }


        /// <summary>
        /// Loads the item master row for the new code and fills the defaults only when exactly one
        /// record matches; the header formula recalculation runs in every case that does not throw,
        /// including a cleared item.
        /// </summary>
        void ManufacturingOrderItems_U_ItemCodeChanged(object sender, EventArgs e)
        {
            try
            {

                var qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields("ItemName", "InvntryUom", "DfltWH", "IssueMthd", "Phantom");
                qm.SetSimpleWhereFields("ItemCode");

                using (var rs = qm.ExecuteSimpleParameters(this.Token,
                                                            U_ItemCode))
                {
                    if (rs.RecordCount == 1)
                    {

                        // Only a phantom item with an existing bill of materials changes the
                        // origin.
                        if (CylaLia.ProcessForce.API.Queries.Query.SystemQueries.IsPahtomMaterial(Token, U_ItemCode, U_Revision))
                        {
                            bool hasBom = HasBom(U_ItemCode);
                            if (hasBom)
                                if (hasBom)
                                    U_Origin = ItemOriginType.PhantomBom;
                        }

                        // A line without a sequence gets one step of 10 above the highest value
                        // GetMaxValue returns; for example 20 gives 30.
                        if (U_Sequence == 0)
                            U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;

                        // The unit of measure set here is overwritten further down by
                        // GetItemUnitOfMesure.
                        U_Description = rs.Fields.Item("ItemName").Value.ToString();
                        U_InventoryUoM = rs.Fields.Item("InvntryUom").Value.ToString();
                        U_WhsCode = rs.Fields.Item("DfltWH").Value.ToString();

                        // Copies the new item into the bound routing row without validation, so
                        // that row's own checks are not triggered.
                        var biIIoRow = GetBindingItemRow();
                        if (biIIoRow != null)
                            biIIoRow.FieldDictionary["U_ItemCode"].SetValueWithoutValidation(U_ItemCode);

                        var revName = string.Empty;
                        // Picks the item's default revision; RevisionName is set from the out
                        // value and then reset below from GetRevisionName.
                        U_Revision = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token,
                                                                                                                     U_ItemCode,
                                                                                                                     out revName
                            );
                        RevisionName = revName;

                        // Costs are read only after the warehouse and revision are set, because
                        // the cost query uses both.
                        var t = GetItemCostEx();
                        U_ItemCost = t.Item3;
                        U_FixedCost = t.Item1;
                        U_VariableCost = t.Item2;
                        U_ItemResources = t.Item4;
                        U_CostTotal = (double)((decimal)U_ItemCost + (decimal)U_ItemResources + (decimal)U_FixedCost + (decimal)U_VariableCost);


                        // Backflush maps to "B" and manual to "M"; any other issue method leaves
                        // U_IssueType as it was.
                        var issuetype = CylaLia.Core.DI.Tools.ItemUtils.GetItemIssueType(Token, U_ItemCode);
                        if (issuetype.Equals(BoIssueMethod.im_Backflush))
                            U_IssueType = "B";
                        else if (issuetype.Equals(BoIssueMethod.im_Manual))
                            U_IssueType = "M";

                        RevisionName = ItemUtils.GetRevisionName(U_ItemCode, U_Revision, this.Token);

                        // Fills the item's formula template with this line's sequence, for example
                        // "<sequence>" becomes "30".
                        var itemFormula = ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.ItemsFormula);
                        U_Formula = CreateDefaultFormulaHelper(itemFormula, U_Sequence.ToString());
                        U_InventoryUoM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
                        U_Type = CylaLia.Core.DI.Tools.ItemUtils.GetProcurementMethod(Token, U_ItemCode);
                        // A newly chosen item starts from factor, quantity and result of 1 with no
                        // scrap and no residual.
                        U_Factor = 1.0;
                        U_Quantity = 1.0;
                        U_Result = 1.0;
                        U_ScrapPercentage = 0;
                        U_ResidualQty = 0;
                        U_AcptLowerQty = GetAccptLowerQuantity(U_ItemCode);

                        //calculate yield from item
                        if (!CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.IgnoreYieldForItem(Token, U_ItemCode))
                            U_Yield = (BaseUdo as IManufacturingOrder).U_Yield;
                        else
                            U_Yield = 100.0;
                    }
                }
                (BaseUdo as IManufacturingOrder).RecalcFormulasNew();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Checks for a bill of materials with an empty revision argument.
        /// </summary>
        private bool HasBom(string itemCode)
        {
            return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.BillOfMaterialExists(Token, itemCode, string.Empty, false);

        }

        /// <summary>
        /// Reads the four total cost columns for the item, warehouse and revision and converts each
        /// through GetDoublePrcesision.
        /// </summary>
        private Tuple<double, double, double, double> GetItemCostEx()
        {
            using (var rs = Queries.Query.CostingQueries.GetItemCostByRevisionEx(Token, U_ItemCode, U_WhsCode, U_Revision))
            {
                return Tuple.Create(
                    ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCFixOH").Value),
                    ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCVarOH").Value),
                    ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCMaterial").Value),
                    ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCResources").Value)
                    );
            }
        }

        /// <summary>
        /// Reads the item's accept-lower-quantity flag; only the exact value "Y" gives Yes, and any
        /// other value gives No.
        /// </summary>
        YesNoType GetAccptLowerQuantity(string itemcode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OIDT";
            qm.SetSimpleResultFields("U_AcptLowerQty");
            qm.SetSimpleWhereFields("U_ItemCode");

            dynamic lq;

            using (var rs = qm.ExecuteSimpleParameters(this.Token, itemcode))
            {
                lq = rs.Fields.Item("U_AcptLowerQty").Value;
            }

            if (lq == "Y")
                return YesNoType.Yes;
            return YesNoType.No;
        }

        #endregion override methods

        #region public methods

        /// <summary>
        /// Replaces every "&lt;sequence&gt;" in the template; a null template throws
        /// NullReferenceException.
        /// </summary>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            string result = itemsDefaultFormula.Replace("<sequence>", sequence);
            return result;
        }

        /// <summary>
        /// For "Items" with sequence "30" this gives
        /// =U_Quantity()*U_Factor()*Items.U_Factor(30)*Items.U_Quantity(30)*100/(100-Items.U_ScrapPercentage(30));
        /// any other child gets *100/(100), so scrap is not counted.
        /// </summary>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            string result;

            if (childName != "Items")
            {
                result = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
            }
            else
            {
                result = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
            }
            return result;
        }

        /// <summary>
        /// One-based position as text; CurrentPos 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// An empty row can always change; a filled row cannot once anything is consumed (for
        /// example actual 0 and residual 0.5) or once it is locked.
        /// </summary>
        public bool CanChangeRevision()
        {
            if (IsRowFilled() == false)
                return true;

            if (U_ActualQty + U_ResidualQty > 0 || U_Locked == YesNoType.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// Applies only to externally produced orders: if open purchase order or request lines
        /// exist for this line and none carries the new item, it throws with the message for the
        /// first line's document type; otherwise it returns true.
        /// </summary>
        public bool CheckRelatedPurchaseOrders(string newItem)
        {
            var mor = BaseUdo as ManufacturingOrder;
            if (mor.U_ProdType == ProductionType.External)
            {
                var item = newItem;
                var items = mor.GetSubcontactingItemsInOpenPurchaseOrderOrRequestLines(Token, DocEntry, U_LineNum);
                if (items.Count > 0 && !items.Any(x => x.ItemCode == item))
                {
                    var po = items.FirstOrDefault();
                    throw new PurchaseOrderRelatedItemException(
                        Translation.GetTranslatedMessage(po.DocumentType == "PO"?"CT_PF_ManufacturingOrderCanotDeleteItemItHasRelatedPurchaseOrder":"CT_PF_ManufacturingOrderCanotDeleteItemItHasRelatedPurchaseRequest",
                                                         po.ItemCode,
                                                         po.PurchaseDocNum
                                                         )
                        );
                }
            }
            return true;
        }

        /// <summary>
        /// A locked line throws; clearing the item throws while filled Item-type routing rows still
        /// reference this line; any other change returns true.
        /// </summary>
        public bool CanChangeitem(string newItem)
        {
            if (U_Locked == YesNoType.Yes)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Issued"), "MOR");

            if (string.IsNullOrEmpty(newItem))
            {
                var ioRows = (BaseUdo as ManufacturingOrder)
                                .RoutingOperationInputOutput
                                .Where(p => p.U_BaseLine == U_LineNum && p.U_ItemType == ManufacturingComponentType.Item && (p as ChildBeans).IsRowFilled());
                if (ioRows.Count() != 0)
                    throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", ioRows.First().U_RtgCode, ioRows.First().U_OprCode), "MOR");

            }
            return true;
        }

        /// <summary>
        /// Checks run in order: routing rows, then lock, then open purchase documents. In DI mode
        /// the bound routing rows are deleted instead of raising an error, and that deletion
        /// happens before the lock and purchase checks.
        /// </summary>
        public bool CanRemoveRow(bool throwExc = true)
        {
            var mor = BaseUdo as ManufacturingOrder;
            var ioRows = mor
                            .RoutingOperationInputOutput
                            .Where(p => p.U_BaseLine == U_LineNum && p.U_ItemType == ManufacturingComponentType.Item && (p as ChildBeans).IsRowFilled());
            if (ioRows.Count() != 0)
            {
                if (mor.DIMode.Equals(true))
                {
                    RemoveOperationRelationWhenDI(mor);
                }
                else
                    throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation",ioRows.First().U_RtgCode, ioRows.First().U_OprCode), "MOR");
            }
            if (U_Locked == YesNoType.Yes)

                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_LINE_Issued"), "MOR");

            if (mor.U_ProdType == ProductionType.External)
            {
                var items = mor.GetSubcontactingItemsInOpenPurchaseOrderOrRequestLines(Token, DocEntry, U_LineNum);
                if (items.Count > 0)
                {
                    var po = items.FirstOrDefault();
                    throw new UDOException(Translation.GetTranslatedMessage(po.DocumentType == "PO" ? "CT_PF_ManufacturingOrderCanotDeleteItemItHasRelatedPurchaseOrder" : "CT_PF_ManufacturingOrderCanotDeleteItemItHasRelatedPurchaseRequest",
                                                                              po.ItemCode,
                                                                              po.PurchaseDocNum
                                                                              ), 
                                                                              "MOR");
                }

            }
            return true;
        }

        /// <summary>
        /// Collects the matching routing row positions, then deletes from the highest down so
        /// earlier positions stay valid; for example positions 1 and 3 delete 3 first, then 1. The
        /// scan leaves that collection's current line on its last row.
        /// </summary>
        private void RemoveOperationRelationWhenDI(ManufacturingOrder basemor)
        {
            var rowsToDelete = new List<int>();
            for (int i = 0; i < basemor.RoutingOperationInputOutput.Count; i++)
            {
                basemor.RoutingOperationInputOutput.SetCurrentLine(i);
                if (basemor.RoutingOperationInputOutput.U_BaseLine == U_LineNum && basemor.RoutingOperationInputOutput.U_ItemType == ManufacturingComponentType.Item)
                {
                    rowsToDelete.Add(i);
                }
            }
            rowsToDelete.Reverse();

            rowsToDelete.ForEach(i => basemor.RoutingOperationInputOutput.DelRowAtPos(i));
        }

        /// <summary>
        /// A row counts as filled only when it has an item code.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!String.IsNullOrEmpty(U_ItemCode))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Copying an order resets every line to unconsumed and unlocked, so the copy starts free
        /// of the source's issue state.
        /// </summary>
        internal override void Clone()
        {
            CloneImpl();
            return;
        }

        internal void CloneImpl()
        {
            foreach (ManufacturingOrderItems i in this.Childs)
            {
                i.U_ActualQty = 0.0;
                i.U_Locked = YesNoType.No;
            }
        }

        /// <summary>
        /// Only phantom material for the current item and revision can be exploded.
        /// </summary>
        public bool CanExplode()
        {
            return CylaLia.ProcessForce.API.Queries.Query.SystemQueries.IsPahtomMaterial(Token, U_ItemCode, U_Revision);
        }

        /// <summary>
        /// Does nothing for non-phantom items; otherwise the order replaces this line with its
        /// exploded components.
        /// </summary>
        public void ExplodePhantom()
        {
            if (!CanExplode()) return;
            (BaseUdo as ManufacturingOrder).ExplodeItem(this);
        }


        #endregion public methods

        /// <summary>
        /// Gives a row added from outside with no item a sequence 10 above the current maximum.
        /// </summary>
        public override void Added(UdoEventArguments e)
        {
            if (!e.Internal && this.IsRowFilled() == false)
                U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
        }

        /// <summary>
        /// Sets the line's dates and, when the order's release date is before the new end date,
        /// moves the related MRP entities.
        /// </summary>
        public void Move(DateTime startDate, DateTime endDate)
        {
            U_StartDate = startDate;
            U_EndDate = endDate;

            // The header line's links lead to the supply that the order produces.
            var head = (BaseUdo as ManufacturingOrder).HeaderLine;
            if (Header.ReleaseDate < endDate)
            {
                //update supply(link)
                foreach (var l in head.Links.Where(p => p.SupplyEntities != null).SelectMany(p => p.SupplyEntities).Distinct())
                {
                    l.Move(endDate, true);
                }
                //update demand
                foreach (var l in Header.Lines.Where(p => p != this && p is ManufacturingOrderItems))
                {
                    foreach (var e in l.Entities.Where(p => p.Direction == Direction.Out))
                        e.Move(Header.ReleaseDate);

                    if (l.Links != null)
                        foreach (var sentity in l.Links.SelectMany(p => p == null ? Enumerable.Empty<IMRPEntity>() : p.SupplyEntities.Where(t => t.Reference is BaseDocumentLine)))
                        {
                            sentity.Move(Header.ReleaseDate); //Until date of MO
                        }
                }
                // DueDate writes U_StartDate, so this replaces the start date set above with
                // endDate.
                DueDate = endDate;
            }
        }
    }

    /// <summary>
    /// Raised by the revision before-change handler when a line has consumption or is locked; it
    /// carries the usual message, inner-exception and serialization constructors.
    /// </summary>
    [Serializable]
    public class CantChangeRevisionRelatedTransactionDetectedException : ApplicationException
    {
        public CantChangeRevisionRelatedTransactionDetectedException() { }

        public CantChangeRevisionRelatedTransactionDetectedException(string message) : base(message) { }

        public CantChangeRevisionRelatedTransactionDetectedException(string message, Exception inner) : base(message, inner) { }

        protected CantChangeRevisionRelatedTransactionDetectedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
