/*
 * Holds one required-item row of a pick receipt: its values live in FieldDictionary, and BaseUdo
 * is the owning receipt whose PickedItems and BinAllocations collections it edits. InitChild
 * registers the display-only fields and subscribes to ValueChanging and ValueChanged. Those
 * handlers block item or warehouse changes once linked picked rows are locked, and otherwise
 * reprice the row, reset its picked rows and bin allocations, and (only in "UI" mode) refresh
 * looked-up names. A change in picked quantity keeps the receipt's picked rows in step for items
 * of manage type "N". Before add or update, CheckBins requires the row's bin allocations to add up
 * to the picked quantity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Tools.Converters;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [Log(AttributeExclude = true)]
    [Log(AttributeTargetElements = MulticastTargets.Method, AttributeTargetTypeAttributes = MulticastAttributes.AnyVisibility)]
    internal class PickReceiptRequiredItems : ChildBeans, IPickReceiptRequiredItems, IRequiredItems
    {
        /// <summary>
        /// Lazily built serial-number wrapper for this row; reset in Clean and when the item code
        /// changes, so the next access builds a fresh one.
        /// </summary>
        private ISerialNumbers _prvSetialNum = null;
        /// <summary>
        /// Lazily built batch-number wrapper for this row; reset in Clean.
        /// </summary>
        private IBatchNumbers _prvBatchNum = null;

        /// <summary>
        /// Hard cast, so it throws InvalidCastException if the parent bean is not an IPickReceipt.
        /// </summary>
        public IPickReceipt GetPickReceipt()
        {
            return (IPickReceipt)BaseUdo;
        }

        #region UDS
        /// <summary>
        /// Display-only value registered in InitChild; in "UI" mode it is filled from the operation
        /// name whenever U_OprCode changes.
        /// </summary>
        public string DS_OprName  { get => FieldDictionary["DS_OprName"].Value; set => FieldDictionary["DS_OprName"].Value = value; }
        #endregion

        /// <summary>
        /// The item's manage type is looked up on every read; any item whose type is not "S" yields
        /// null, so callers must check for null before use.
        /// </summary>
        public ISerialNumbers SerialNumbers
        {
            get
            {
                if (CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, U_ItemCode) != "S")
                    return null;
                if (_prvSetialNum == null)
                    _prvSetialNum = new PickReceiptSerialNumbers(this);
                return _prvSetialNum;
            }
        }

        /// <summary>
        /// Dropping both caches makes the next SerialNumbers or BatchNumbers read rebuild the
        /// wrapper for the current row.
        /// </summary>
        public override void Clean()
        {
            base.Clean();
            this._prvSetialNum = null;
            this._prvBatchNum = null;
        }

        /// <summary>
        /// Works like SerialNumbers but only for manage type "B"; every other type yields null.
        /// </summary>
        public IBatchNumbers BatchNumbers
        {
            get
            {
                if (CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, U_ItemCode) != "B")
                    return null;
                if (_prvBatchNum == null)
                    _prvBatchNum = new PickReceiptBatchNumbers(this);
                return _prvBatchNum;
            }
        }
        #region UDS

        /// <summary>
        /// Display-only values: their keys are registered as UDS entries in InitChild, and they are
        /// filled only by the Set methods and change handlers below.
        /// </summary>
        public string Branch { get => FieldDictionary["Branch"].Value; set => FieldDictionary["Branch"].Value = value; }
        public string ItemName { get => FieldDictionary["ItemName"].Value; set => FieldDictionary["ItemName"].Value = value; }
        public string ItemUoM { get => FieldDictionary["ItemUoM"].Value; set => FieldDictionary["ItemUoM"].Value = value; }
        public string RevisionName { get => FieldDictionary["RevisionName"].Value; set => FieldDictionary["RevisionName"].Value = value; }

        public string BPName { get => FieldDictionary["BPName"].Value; set => FieldDictionary["BPName"].Value = value; }
        /// <summary>
        /// Reads and writes the "OcrCodes" entry rather than an "OcrName" one; GetOcrCodes stores
        /// the joined code list here.
        /// </summary>
        public string OcrName { get => FieldDictionary["OcrCodes"].Value; set => FieldDictionary["OcrCodes"].Value = value; }
        public string AccName { get => FieldDictionary["AccName"].Value; set => FieldDictionary["AccName"].Value = value; }
        public string AccCodeDS { get => FieldDictionary["AccCodeDS"].Value; set => FieldDictionary["AccCodeDS"].Value = value; }
        /// <summary>
        /// Holds a formatted total of allocated bin quantities, not the allocation rows themselves;
        /// SetBinAllocations and CheckBins write it.
        /// </summary>
        public string BinAllocations { get => FieldDictionary["BinAllocations"].Value; set => FieldDictionary["BinAllocations"].Value = value; }

        /// <summary>
        /// Picks an evaluation type from U_BaseRef; any other reference keeps Costing, which leaves
        /// U_Price untouched. Example: "CP" with a Dynamic coproduct setting reprices, "HR" with
        /// Dynamic does not, and ItemCosting reprices for any reference.
        /// </summary>
        public void UpdateReciptPrice()
        {
            ReceiptEvaluationType reciptType = ReceiptEvaluationType.Costing;

            switch (U_BaseRef)
            {
                case "HR":
                    reciptType = Tools.ItemUtils.GetReceiptReevaluationType(Token); break;
                case "CP":
                    reciptType = Tools.ItemUtils.GetCoproductReevaluationType(Token); break;
                case "SC":
                    reciptType = Tools.ItemUtils.GetScrapReevaluationType(Token); break;
            }
            switch (reciptType)
            {
                case ReceiptEvaluationType.ItemCosting:
                    UpdatePriceForCurrentRow(); break;
                case ReceiptEvaluationType.Dynamic:
                    if (U_BaseRef != "HR")
                        UpdatePriceForCurrentRow();
                    break;
            }
        }

        /// <summary>
        /// For "HR" the price is the first column of the first record of a query keyed by item,
        /// revision, destination warehouse and U_BaseEntry, and an empty result gives 0. Every
        /// other reference uses the item's cost for cost category 000 in the destination warehouse.
        /// </summary>
        private void UpdatePriceForCurrentRow()
        {
            if (U_BaseRef == "HR")
            {
                using (var items = Queries.Query.PickAndPackQueries.GetPriceForItemForDocument(Token, U_ItemCode, U_RevisionCode, U_DstWhsCode, this.U_BaseEntry))
                {
                    if (items.RecordCount == 0)
                        U_Price = 0;
                    else
                        U_Price = Tools.ItemUtils.GetDoublePrcesision(items.Fields.Item(0).Value);
                }
            }
            else
            {
                U_Price = Tools.ItemUtils.GetItemCostForCostCategory000(Token, U_ItemCode, U_RevisionCode, U_DstWhsCode);
            }
        }

        /// <summary>
        /// Empty item code leaves BinAllocations as it was. A warehouse without bins clears it to
        /// "". A bin-enabled warehouse sums the allocations linked to this line's unreceipted
        /// picked rows, but only on a UIDI connection.
        /// </summary>
        public void SetBinAllocations()
        {
            if (String.IsNullOrEmpty(U_ItemCode))
            {
            }
            else
            {
                if (!CylaLia.Core.DI.Tools.ItemUtils.CkeckBinEbabledWarehouse(Token, U_DstWhsCode))
                {
                    BinAllocations = "";
                }
                else
                {
                    // Picked rows point back to this line through U_ReqItmLn; rows already
                    // receipted ("Y") are left out, so their allocations are never counted or
                    // touched here.
                    var lineIds = (BaseUdo as IPickReceipt).PickedItems.Where(pi => pi.U_Receipted != "Y" && pi.U_ReqItmLn == U_LineNum).Select(pii => pii.U_LineNum).ToList();
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        IEnumerable<IPickReceiptBinAllocations> pickReceiptBinAllocations = GetPickReceipt().BinAllocations.Where(b => lineIds.Contains(b.U_SnAndBnLine));
                        if (pickReceiptBinAllocations != null)
                        {
                            var sum = pickReceiptBinAllocations.Sum(b => b.U_Quantity);
                            BinAllocations = DoubleConverter.Converter.Convert(sum);
                        }
                        else
                            BinAllocations = "0";
                    }

                }
            }
        }

        /// <summary>
        /// Looks up CardName in OCRD for U_BPCode; an empty code clears the name without querying.
        /// </summary>
        public void SetBPName()
        {
            if (string.IsNullOrEmpty(U_BPCode))
            {
                this.BPName = string.Empty;
            }
            else
            {
                this.BPName = QueryManager.ExecuteSimpleQuery<string>(Token, "OCRD", "CardName", "CardCode", U_BPCode);
            }
        }

        /// <summary>
        /// The return value is not needed because GetOcrCodes also writes OcrName.
        /// </summary>
        public void SetOCCName()
        {
            GetOcrCodes();
        }
        /// <summary>
        /// Shows the account's FormatCode from OACT; an empty U_AccCode clears the value and skips
        /// the query.
        /// </summary>
        public void SetAccCodeDS()
        {
            if (string.IsNullOrEmpty(U_AccCode))
            {
                this.AccCodeDS = string.Empty;
                return;
            }

            this.AccCodeDS = QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "FormatCode", "AcctCode", U_AccCode);
        }
        /// <summary>
        /// Same lookup as SetAccCodeDS but for AcctName.
        /// </summary>
        public void SetAcctName()
        {
            if (string.IsNullOrEmpty(U_AccCode))
            {
                this.AccName = string.Empty;
                return;
            }

            this.AccName = QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "AcctName", "AcctCode", U_AccCode);
        }

        /// <summary>
        /// Looks up details for the current item and keeps only the entry whose item and revision
        /// both match. If none matches, the three names keep their previous values; an empty item
        /// code clears them all.
        /// </summary>
        private void SetItemsUDS()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
            {
                this.ItemName = String.Empty;
                this.ItemUoM = String.Empty;
                this.RevisionName = String.Empty;
            }
            else
            {
                var itemFromList = DocumentRowStandardFields.GetDocumentDetails(Token, new[] { U_ItemCode }).FirstOrDefault(p => p.ItemCode == U_ItemCode && p.RevisionCode == U_RevisionCode);
                if (itemFromList != null)
                {
                    ItemName = itemFromList.ItemName;
                    ItemUoM = itemFromList.ItemUOM;
                    RevisionName = itemFromList.RevisionName;
                }
            }
        }

        #endregion

        /// <summary>
        /// Enumerates this collection as IPickReceiptRequiredItems; the non-generic GetEnumerator
        /// below delegates here.
        /// </summary>
        public IEnumerator<IPickReceiptRequiredItems> GetEnumerator()
        {
            return new ChildBeansEnum<IPickReceiptRequiredItems>(this);
        }

        /// <summary>
        /// Explicit implementation so the same rows can be walked through the IRequiredItems
        /// interface.
        /// </summary>
        IEnumerator<IRequiredItems> IEnumerable<IRequiredItems>.GetEnumerator()
        {
            return new ChildBeansEnum<IRequiredItems>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The three constructors pass their arguments straight to ChildBeans.
        /// </summary>
        public PickReceiptRequiredItems(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public PickReceiptRequiredItems(bool master)
            : base(master)
        {
        }

        public PickReceiptRequiredItems(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        /// <summary>
        /// Vetoes a destination-warehouse change for a line with an item once any linked picked row
        /// has an LPL code or is receipted. cancel is set before the throw, but the caller sees the
        /// UDOException, whose message is translated and carries the document's UDO name.
        /// </summary>
        private void PickReceiptRequiredItems_BeforeU_DstWhsCodeChanged(Object sender, PropertyChangingEventArgs evetargs, out bool cancel)
        {
            cancel = false;

            if (string.IsNullOrEmpty(U_ItemCode))
                return;

            if (((IPickReceipt)this.BaseUdo).PickedItems.Where(p => p.U_ReqItmLn == U_LineNum && (!string.IsNullOrEmpty(p.U_LplCode) || p.U_Receipted == "Y")).Count() > 0)
            {
                cancel = true;
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickReceipt_Destination_WarehouseCode_CannotBeChanged"), ((IPickReceipt)this.BaseUdo).UdoName);

            }
        }

        /// <summary>
        /// Same veto as for the warehouse, applied to item-code changes: locked picked rows must
        /// keep the item they were picked for.
        /// </summary>
        private void PickReceiptRequiredItems_BeforeU_ItemCodeChanged(Object sender, PropertyChangingEventArgs evetargs, out bool cancel)
        {
            cancel = false;
            if (string.IsNullOrEmpty(U_ItemCode))
                return;

            if (((IPickReceipt)this.BaseUdo).PickedItems.Where(p => p.U_ReqItmLn == U_LineNum && (!string.IsNullOrEmpty(p.U_LplCode) || p.U_Receipted == ("Y"))).Count() > 0)
            {
                cancel = true;
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickReceipt_ItemCode_CannotBeChanged"), ((IPickReceipt)this.BaseUdo).UdoName);
            }
        }

        /// <summary>
        /// After a warehouse change, the receipt price is recalculated for the new warehouse.
        /// CreateDefaultBinAllocation then replaces the bin rows of unreceipted picked rows with
        /// the new warehouse's default bin, if it has one.
        /// </summary>
        private void PickReceiptRequiredItems_U_DstWhsCodeChanged(Object sender, EventArgs e)
        {
            U_Price = Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, U_ItemCode, U_DstWhsCode, U_RevisionCode);
            CreateDefaultBinAllocation();
        }

        /// <summary>
        /// Sets the default revision and its name for the new item, then deletes every picked row
        /// linked to this line, receipted ones included. It also drops the serial-number cache,
        /// because its manage type may differ.
        /// </summary>
        private void PickReceiptRequiredItems_U_ItemCodeChanged(Object sender, EventArgs e)
        {
            string revName = String.Empty;
            U_RevisionCode = Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, U_ItemCode, out revName);
            RevisionName = revName;
            RemoveRelationsAndPickedItems();
            _prvSetialNum = null;
        }

        /// <summary>
        /// The line numbers are captured first because deleting rows moves positions. The loop
        /// walks backwards, so a deletion at position i never shifts a row still to be visited.
        /// SetCurrentLine is needed so U_LineNum reads row i: with four rows, deleting positions 3
        /// and 1 leaves positions 0 and 2 where they were when reached.
        /// </summary>
        private void RemoveRelationsAndPickedItemsThatAreNotReceipted()
        {
            var doc = ((IPickReceipt)this.BaseUdo);
            List<int> lineIds = (doc).PickedItems.Where(p => p.U_Receipted != "Y" && p.U_ReqItmLn == U_LineNum).Select(k => k.U_LineNum).ToList();
            for (Int32 i = doc.PickedItems.Count - 1; i >= 0; i--)
            {
                doc.PickedItems.SetCurrentLine(i);
                if (lineIds.Contains(doc.PickedItems.U_LineNum))
                    doc.PickedItems.DelRowAtPos(i);
            }
        }

        /// <summary>
        /// Same backward delete as above but without the receipted filter, so every picked row
        /// linked to this line goes.
        /// </summary>
        private void RemoveRelationsAndPickedItems()
        {
            var doc = ((IPickReceipt)this.BaseUdo);
            List<int> lineIds = (doc).PickedItems.Where(p => p.U_ReqItmLn == U_LineNum).Select(p => p.U_LineNum).ToList();
            for (Int32 i = doc.PickedItems.Count - 1; i >= 0; i--)
            {
                doc.PickedItems.SetCurrentLine(i);
                if (lineIds.Contains(doc.PickedItems.U_LineNum))
                    doc.PickedItems.DelRowAtPos(i);
            }
        }

        /// <summary>
        /// Deletes bin rows whose U_SnAndBnLine points at this line's unreceipted picked rows,
        /// using the same backward walk, then recomputes the displayed total.
        /// </summary>
        private void RemoveBinAllocations()
        {
            var doc = ((IPickReceipt)this.BaseUdo);
            List<int> lineIds = (doc).PickedItems.Where(p => p.U_Receipted != "Y" && p.U_ReqItmLn == U_LineNum).Select(r => r.U_LineNum).ToList();
            for (Int32 i = doc.BinAllocations.Count - 1; i >= 0; i--)
            {
                doc.BinAllocations.SetCurrentLine(i);
                if (lineIds.Contains(doc.BinAllocations.U_SnAndBnLine))
                    doc.BinAllocations.DelRowAtPos(i);
            }
            SetBinAllocations();
        }


        /// <summary>
        /// Adds no behaviour beyond the base class.
        /// </summary>
        public override void Added(UdoEventArguments e)
        {

            base.Added(e);
        }

        /// <summary>
        /// The first name of each UDSDeclaration is the FieldDictionary key used by the display
        /// properties above, paired with a second name. The handlers are subscribed after the
        /// declarations exist.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            UDSDeclaration uds;

            uds = new UDSDeclaration("ItemName", "ItmNameDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("RevisionName", "RevNameDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("ItemUoM", "ItmUomDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("BPName", "BPNameDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("OcrCodes", "OcrNameDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("AccName", "AccNameDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("BinAllocations", "BinAllocDs", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("Branch", "branch", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_OprName", "OprName", typeof(string));
            this.UDSDeclaration.Add(uds);

            uds = new UDSDeclaration("AccCodeDS", "AccCodeDS", typeof(string));
            this.UDSDeclaration.Add(uds);


            this.RowNumUDS = "RowNoDs";

            // ValueChanging runs before a value is stored and can veto it; ValueChanged runs after
            // and does the follow-up work.
            this.ValueChanged += new PropertyChangedEventHandler(PickReceiptRequiredItems_ValueChanged);
            this.ValueChanging += PickReceiptRequiredItems_ValueChanging;
        }


        /// <summary>
        /// Only U_DstWhsCode and U_ItemCode are guarded; every other property passes with cancel
        /// left false.
        /// </summary>
        private void PickReceiptRequiredItems_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;

            switch (eventArgs.PropertyName)
            {
                case "U_DstWhsCode":
                    this.PickReceiptRequiredItems_BeforeU_DstWhsCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_ItemCode":
                    this.PickReceiptRequiredItems_BeforeU_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        /// <summary>
        /// Item, warehouse and picked-quantity changes always run their business logic, while name
        /// lookups run only in "UI" mode. For U_ItemCode the handler runs before SetItemsUDS, so
        /// the lookup matches on the new default revision.
        /// </summary>
        private void PickReceiptRequiredItems_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    PickReceiptRequiredItems_U_ItemCodeChanged(sender, eventArgs);
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                        SetItemsUDS();
                    break;
                case "U_AccCode":
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                    {
                        SetAcctName();
                        SetAccCodeDS();
                    }
                    break;

                case "U_RevisionCode":
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                        SetItemsUDS();
                    break;
                case "U_BPCode":
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                        SetBPName();
                    break;
                case "U_OcrCode":
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                        SetOCCName();
                    break;

                case "U_OprCode":
                    if (FieldDictionary.DataManager.GetMode() == "UI")
                        this.DS_OprName = Tools.ItemUtils.Technology.GetOperationName(Token, U_OprCode);
                    break;
                case "U_DstWhsCode":
                    PickReceiptRequiredItems_U_DstWhsCodeChanged(sender, eventArgs);
                    break;
                case "U_PickedQty":
                    PickReceiptRequiredItems_U_PickedQtyChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// With an item set, a picked quantity of 0 removes this line's unreceipted picked rows and
        /// their bin allocations. Otherwise, only for manage type "N", the line is kept with
        /// exactly one unreceipted picked row carrying the full quantity.
        /// </summary>
        private void PickReceiptRequiredItems_U_PickedQtyChanged(Object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.U_ItemCode))
            {
                if (this.U_PickedQty == 0)
                {
                    this.RemoveRelationsAndPickedItemsThatAreNotReceipted();
                    this.RemoveBinAllocations();
                }
                else
                {
                    var itemType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, U_ItemCode);
                    if (itemType == "N")
                    {
                        var doc = ((PickReceipt)this.BaseUdo);
                        // Casts to the concrete PickReceipt class, unlike the interface casts
                        // elsewhere, and gathers the unreceipted picked rows for this line.
                        List<int> PickedLineNums = (doc).PickedItems.Where(p => p.U_Receipted != "Y" && p.U_ReqItmLn == U_LineNum).Select(k => k.U_LineNum).ToList();
                        if (PickedLineNums.Count == 0)
                        {
                            // Moves to the last picked row and adds a new one only if that row is
                            // filled, so an empty trailing row is reused. It then writes the new
                            // row and calls Add.
                            doc.PickedItems.SetCurrentLine(doc.PickedItems.Count - 1);
                            if (((PickReceiptPickedItems)doc.PickedItems).IsRowFilled())
                                doc.PickedItems.Add();
                            doc.PickedItems.U_ItemCode = this.U_ItemCode;
                            doc.PickedItems.U_Revision = this.U_RevisionCode;
                            doc.PickedItems.U_Quantity = U_PickedQty;
                            doc.PickedItems.U_Receipted = "N";
                            doc.PickedItems.U_ReqItmLn = this.U_LineNum;
                            doc.PickedItems.Add();
                        }
                        else if (PickedLineNums.Count == 1)
                        {
                            // With exactly one linked row, only its quantity changes, and it keeps
                            // its other values.
                            var pickedItemRow = doc.PickedItems.FirstOrDefault(p => p.U_LineNum == PickedLineNums.First());
                            if (pickedItemRow != null)
                                pickedItemRow.U_Quantity = U_PickedQty;
                        }
                        else
                        {
                            // Several linked rows are collapsed: e.g. rows of 2 and 3 with a new
                            // picked quantity of 7 are deleted and replaced by one row of 7.
                            RemoveRelationsAndPickedItemsThatAreNotReceipted();
                            doc.PickedItems.SetCurrentLine(doc.PickedItems.Count - 1);
                            if (((PickReceiptPickedItems)doc.PickedItems).IsRowFilled())
                                doc.PickedItems.Add();
                            doc.PickedItems.U_ItemCode = this.U_ItemCode;
                            doc.PickedItems.U_Revision = this.U_RevisionCode;
                            doc.PickedItems.U_Quantity = U_PickedQty;
                            doc.PickedItems.U_Receipted = "N";
                            doc.PickedItems.U_ReqItmLn = this.U_LineNum;
                            doc.PickedItems.Add();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Joins the non-empty codes among U_OcrCode to U_OcrCode5 with "; ", adding a separator
        /// only once something precedes it. Example: empty, "A", empty, "B", empty gives "A; B".
        /// The result is also stored in OcrName.
        /// </summary>
        internal string GetOcrCodes()
        {
            string occs = string.Empty;

            if (!string.IsNullOrEmpty(this.U_OcrCode))
                occs += this.U_OcrCode;
            if (!string.IsNullOrEmpty(this.U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(occs))
                    occs += "; " + this.U_OcrCode2;
                else
                    occs += this.U_OcrCode2;
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(occs))
                    occs += "; " + this.U_OcrCode3;
                else
                    occs += this.U_OcrCode3;
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(occs))
                    occs += "; " + this.U_OcrCode4;
                else
                    occs += this.U_OcrCode4;
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(occs))
                    occs += "; " + this.U_OcrCode5;
                else
                    occs += this.U_OcrCode5;
            }
            this.OcrName = occs;
            return occs;
        }


        /// <summary>
        /// A row counts as filled only when both the item code and the destination warehouse are
        /// set; either one alone is not enough.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_ItemCode) && !string.IsNullOrEmpty(this.U_DstWhsCode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convenience overload that supplies the header's DocEntry.
        /// </summary>
        private List<int> GetPickedItemsLineNumbers(int requiredItemLineNumber)
        {
            var HeaderDocEntry = (this.BaseUdo as IPickReceipt).DocEntry;
            return GetPickedItemsLineNumbers(requiredItemLineNumber, HeaderDocEntry);
        }

        /// <summary>
        /// Returns true on every normal path, so a failed check shows up only as a thrown
        /// exception. An empty item code or a warehouse with bin locations off passes at once. The
        /// warehouse is read through the SAPbobsCOM Warehouses object.
        /// </summary>
        private bool CheckBins()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode))
                return true;

            SAPbobsCOM.Warehouses whs = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oWarehouses) as SAPbobsCOM.Warehouses;
            whs.GetByKey(U_DstWhsCode);
            if (whs.EnableBinLocations == BoYesNoEnum.tNO)
                return true;

            Memory.ReleaseComObject(whs);

            // Zero picked quantity needs no allocations, so any that remain for unreceipted rows
            // are deleted instead of checked.
            if (this.U_PickedQty == 0)
                this.RemoveBinAllocations();
            else
            {

                var lineIds = ((this.BaseUdo as IPickReceipt).PickedItems.Where(pi => pi.U_Receipted != "Y" && pi.U_ReqItmLn == U_LineNum).Select(pii => pii.U_LineNum)).ToList();
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    var pickReceiptBinAllocations = GetPickReceipt().BinAllocations.Where(b => lineIds.Contains(b.U_SnAndBnLine));
                    if (pickReceiptBinAllocations != null)
                    {
                        // Summing as decimal avoids binary rounding in the exact comparison: 0.1 +
                        // 0.2 as doubles is 0.30000000000000004, not 0.3, while the decimal sum
                        // converts back to 0.3.
                        var sum = (double)pickReceiptBinAllocations.Sum(b => (decimal)b.U_Quantity);
                        // Allocated bin quantity must equal the picked quantity exactly, otherwise
                        // a translated message naming the item and line is thrown.
                        if (sum != this.U_PickedQty)
                            throw new Exception(String.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BinAllocNotFinished", this.U_ItemCode, this.U_LineNum)));
                        BinAllocations = DoubleConverter.Converter.Convert(sum);
                    }
                    else
                        throw new Exception(String.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BinAllocNotFinished", this.U_ItemCode, this.U_LineNum)));
                }
            }
            return true;
        }

        /// <summary>
        /// CheckBins runs first, so an exception stops the add before the base class proceeds; its
        /// return value is not used.
        /// </summary>
        public override bool BeforeAdd()
        {
            CheckBins();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Same bin check as BeforeAdd, applied before an update.
        /// </summary>
        public override bool BeforeUpdate()
        {
            CheckBins();
            return base.BeforeUpdate();
        }

        public List<int> GetPickedItemsLineNumbers(int requiredItemLineNumber, int docEntry)
        {
            List<int> result = new List<int>();
            if (requiredItemLineNumber > 0)
            {
                var query = new CylaLia.Core.DI.Database.QueryManager();
                query.SimpleTableName = "@CT_PF_PRE3";
                query.SetSimpleResultFields("U_PickItemLineNo");
                query.SetSimpleWhereFields("U_ReqItemLineNo", "DocEntry");
                using (var recordset = query.ExecuteSimpleParameters(Token, requiredItemLineNumber, docEntry))
                {
                    recordset.MoveFirst();
                    while (!recordset.EoF)
                    {
                        result.Add(Convert.ToInt32(recordset.Fields.Item(0).Value));
                        recordset.MoveNext();
                    }
                }
                return result;
            }
            else
                return null;
        }

        /// <summary>
        /// A default bin of 0 means the item has none in the destination warehouse, and existing
        /// allocations are then left alone. The final refresh in "UI" mode runs either way.
        /// </summary>
        public void CreateDefaultBinAllocation()
        {
            var defaultBinAbs = CylaLia.Core.DI.Tools.ItemUtils.GetDefaultItemBinLocationForWarehouse(Token, this.U_DstWhsCode, this.U_ItemCode);
            if (defaultBinAbs != 0)
            {
                var doc = (this.BaseUdo as IPickReceipt);
                // The filter is deferred and only runs in the foreach, after RemoveBinAllocations,
                // which deletes bin rows but not picked rows.
                var lineIds = ((this.BaseUdo as IPickReceipt).PickedItems.Where(pi => pi.U_Receipted != "Y" && pi.U_ReqItmLn == U_LineNum));

                RemoveBinAllocations();
                // Moves to the last bin row and adds a new one only if it already has a bin, so an
                // empty trailing row is filled first.
                doc.BinAllocations.SetCurrentLine(doc.BinAllocations.Count - 1);
                if (doc.BinAllocations.U_BinAbsEntry != 0)
                    doc.BinAllocations.Add();
                // Writes one allocation per unreceipted picked row, putting its whole quantity in
                // the default bin.
                foreach (var lineid in lineIds)
                {
                    doc.BinAllocations.U_BinAbsEntry = defaultBinAbs;
                    doc.BinAllocations.U_Quantity = lineid.U_Quantity;
                    doc.BinAllocations.U_SnAndBnLine = lineid.U_LineNum;
                    doc.BinAllocations.Add();
                }
            }
            if (FieldDictionary.DataManager.GetMode() == "UI")
                this.SetBinAllocations();
        }
        #region UDF
        /// <summary>
        /// DocEntry, LineId, VisOrder and Object have getters only; the U_ fields below are read
        /// and written through FieldDictionary under their own names.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
        public int LineId { get => FieldDictionary["LineId"].Value; }
        public int VisOrder { get => FieldDictionary["VisOrder"].Value; }
        public string Object { get => FieldDictionary["Object"].Value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public string U_DocType { get => FieldDictionary["U_DocType"].Value; set => FieldDictionary["U_DocType"].Value = value; }
        public string U_BPCode { get => FieldDictionary["U_BPCode"].Value; set => FieldDictionary["U_BPCode"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_RevisionCode { get => FieldDictionary["U_RevisionCode"].Value; set => FieldDictionary["U_RevisionCode"].Value = value; }
        public double U_PlannedQty { get => FieldDictionary["U_PlannedQty"].Value; set => FieldDictionary["U_PlannedQty"].Value = value; }
        public double U_ReceiptedQty { get => FieldDictionary["U_ReceiptedQty"].Value; set => FieldDictionary["U_ReceiptedQty"].Value = value; }
        /// <summary>
        /// Changes to this value drive the picked-row sync in
        /// PickReceiptRequiredItems_U_PickedQtyChanged and are compared with the bin total in
        /// CheckBins.
        /// </summary>
        public double U_PickedQty { get => FieldDictionary["U_PickedQty"].Value; set => FieldDictionary["U_PickedQty"].Value = value; }
        public string U_SrcWhsCode { get => FieldDictionary["U_SrcWhsCode"].Value; set => FieldDictionary["U_SrcWhsCode"].Value = value; }
        public string U_DstWhsCode { get => FieldDictionary["U_DstWhsCode"].Value; set => FieldDictionary["U_DstWhsCode"].Value = value; }
        public string U_OcrCode { get => FieldDictionary["U_OcrCode"].Value; set => FieldDictionary["U_OcrCode"].Value = value; }
        public string U_OcrCode2 { get => FieldDictionary["U_OcrCode2"].Value; set => FieldDictionary["U_OcrCode2"].Value = value; }
        public string U_OcrCode3 { get => FieldDictionary["U_OcrCode3"].Value; set => FieldDictionary["U_OcrCode3"].Value = value; }
        public string U_OcrCode4 { get => FieldDictionary["U_OcrCode4"].Value; set => FieldDictionary["U_OcrCode4"].Value = value; }
        public string U_OcrCode5 { get => FieldDictionary["U_OcrCode5"].Value; set => FieldDictionary["U_OcrCode5"].Value = value; }
        public string U_Project { get => FieldDictionary["U_Project"].Value; set => FieldDictionary["U_Project"].Value = value; }
        public string U_AccCode { get => FieldDictionary["U_AccCode"].Value; set => FieldDictionary["U_AccCode"].Value = value; }
        public string U_BaseType { get => FieldDictionary["U_BaseType"].Value; set => FieldDictionary["U_BaseType"].Value = value; }
        public int U_BaseEntry { get => FieldDictionary["U_BaseEntry"].Value; set => FieldDictionary["U_BaseEntry"].Value = value; }
        public int U_BaseLineNo { get => FieldDictionary["U_BaseLineNo"].Value; set => FieldDictionary["U_BaseLineNo"].Value = value; }
        public string U_BaseRef { get => FieldDictionary["U_BaseRef"].Value; set => FieldDictionary["U_BaseRef"].Value = value; }
        public int U_RefLine { get => FieldDictionary["U_RefLine"].Value; set => FieldDictionary["U_RefLine"].Value = value; }
        /// <summary>
        /// Written by UpdateReciptPrice and by the destination-warehouse change handler.
        /// </summary>
        public double U_Price { get => FieldDictionary["U_Price"].Value; set => FieldDictionary["U_Price"].Value = value; }
        public string U_Classification { get => FieldDictionary["U_Classification"].Value; set => FieldDictionary["U_Classification"].Value = value; }
        /// <summary>
        /// Pairs the values 1 and 2 with the stored strings "Y" and "N", with YesNoType.No as the
        /// default.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No), CylaLia.Core.DI.Attributes.EnumType(new Int32[] { 1, 2 }, new string[] { "Y", "N" },2)]
        public YesNoType U_HandAssigned { get => FieldDictionary["U_HandAssigned"].Value; set => FieldDictionary["U_HandAssigned"].Value = value; }
        public string U_OprCode { get => FieldDictionary["U_OprCode"].Value; set => FieldDictionary["U_OprCode"].Value = value; }

        public string U_SuppRef { get => FieldDictionary["U_SuppRef"].Value; set => FieldDictionary["U_SuppRef"].Value = value; }
        #endregion

    }
}
