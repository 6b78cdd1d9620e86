/*
 * Holds the rows of an orderless production document, each row exposed as typed properties backed
 * by FieldDictionary entries. InitChild registers the layout fields and subscribes the row to its
 * own change events, so edits drive behaviour. Setting U_BomCode expands the bill of material into
 * a header row plus scrap and co-product rows, and changing item, warehouse, routing or revision
 * reprices the row. Warehouse codes come from simple queries on the bill of material tables,
 * chosen by row type, and prices come from the costing helpers. The ChangingFromUdo flag on the
 * parent document is shared state that stops the expansion from re-entering itself while it writes
 * rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument
{
    /// <summary>
    /// Row collection of an orderless production document; the PostSharp Log aspect on the class
    /// adds logging around its members.
    /// </summary>
    [Log]
    internal class OrderlessProductionDocumentLines : ChildBeans, IOrderlessProductionDocumentLines
    {
        /// <summary>
        /// All three constructors only forward to the ChildBeans base; the row-specific field
        /// declarations and event wiring happen later in InitChild.
        /// </summary>
        public OrderlessProductionDocumentLines(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }
        public OrderlessProductionDocumentLines(bool master)
            : base(master)
        {
        }
        public OrderlessProductionDocumentLines(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// Enumerates the rows through ChildBeansEnum over this collection, typed as the row
        /// interface.
        /// </summary>
        public IEnumerator<IOrderlessProductionDocumentLines> GetEnumerator()
        {
            return new ChildBeansEnum<IOrderlessProductionDocumentLines>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the typed one, so both walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region additional Fields for Layout
        /// <summary>
        /// The layout fields below get their FieldDictionary entries from the declarations in
        /// InitChild, each paired there with a second name, e.g. RevisionName with RevName and
        /// ParentItem with PCode.
        /// </summary>
        public string ItemUOM
        {
            get
            {
                return FieldDictionary["ItemUOM"].Value;
            }
            set
            {
                FieldDictionary["ItemUOM"].Value = value;
            }
        }

        public string  ItemName
        {
            get
            {
                return FieldDictionary["ItemName"].Value;
            }
            set
            {
                FieldDictionary["ItemName"].Value = value;
            }
        }

        public string  RevisionName
        {
            get
            {
                return FieldDictionary["RevisionName"].Value;
            }
            set
            {
                FieldDictionary["RevisionName"].Value = value;
            }
        }

        public string  WhsName
        {
            get
            {
                return FieldDictionary["WhsName"].Value;
            }
            set
            {
                FieldDictionary["WhsName"].Value = value;
            }
        }

        /// <summary>
        /// Branch only has a declaration when InitChild added it, which happens on HANA with
        /// branches enabled.
        /// </summary>
        public string Branch
        {
            get
            {
                return FieldDictionary["Branch"].Value;
            }
            set
            {
                FieldDictionary["Branch"].Value = value;
            }
        }
        /// <summary>
        /// OnBomCodeChanged sets this to the header's item code, both on the header row and on
        /// every scrap and co-product row it adds.
        /// </summary>
        public string  ParentItem
        {
            get
            {
                return FieldDictionary["ParentItem"].Value;
            }
            set
            {
                FieldDictionary["ParentItem"].Value = value;
            }
        }
        #endregion
        [Log]
        public override void InitChild()
        {
            // Declares the layout fields so FieldDictionary has entries for them; each pairs the
            // property key with a second name (ItemUOM with ItemUom, RevisionName with RevName).
            UDSDeclaration.Add(new UDSDeclaration("RevisionName", "RevName", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("ItemUOM", "ItemUom", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("ItemName", "ItemName", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("WhsName", "WhsName", typeof(string)));
            RowNumUDS = "RowNum";
            UDSDeclaration.Add(new UDSDeclaration("ParentItem", "PCode", typeof(string)));

            // Branch is declared only when the connection is HANA and branches are enabled for
            // this token; on other setups this method adds no Branch declaration.
            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana && CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
                UDSDeclaration.Add(new UDSDeclaration("Branch", "Branch", typeof(string)));

            // Subscribing here ties row behaviour to field edits: ValueChanged triggers expansion
            // or repricing, and ValueChanging intercepts BOM code edits.
            ValueChanged += new PropertyChangedEventHandler(OrderlessProductionDocumentLines_ValueChanged);
            ValueChanging += new PropertyChangingEventHandler(OrderlessProductionDocumentLines_ValueChanging);
        }

        /// <summary>
        /// canel is set to false before anything else, so this handler never cancels a change,
        /// including a change to U_BomCode.
        /// </summary>
        void OrderlessProductionDocumentLines_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            if (eventArgs.PropertyName == "U_BomCode")
            {
                CanChangeBOMCODE(eventArgs);
            }
        }

        public void RemoveChilds()
        {

        }
        public void CanChangeBOMCODE(PropertyChangingEventArgs eventargs)
        {

        }

        /// <summary>
        /// Routes field changes: a new U_BomCode expands the bill of material, any of the four
        /// fields the price depends on reprices the row, and other fields are ignored.
        /// </summary>
        void OrderlessProductionDocumentLines_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string changedFieldName = eventArgs.PropertyName;
            switch (changedFieldName)
            {
                case "U_BomCode":
                    OnBomCodeChanged();
                    break;

                case "U_ItemCode":
                case "U_WhsCode":
                case "U_RtgCode":
                case "U_RevCode":
                    GetPrice();
                    break;
            }
        }

        private string GetWhsCode(string itemCode, string itemType, int baseLine, string code)
        {
            switch (itemType)
            {
                case "H":
                    return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OBOM", "U_WhsCode", "Code", code);

                case "S":
                    return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_BOM4", "U_WhsCode", new string[] { "Code", "U_LineNum" }, new object[] { code, baseLine });

                case "C":
                    return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_BOM3", "U_WhsCode", new string[] { "Code", "U_LineNum" }, new object[] { code, baseLine });
            }
            return string.Empty;
        }

        /// <summary>
        /// Sets U_Price from the row type. For H rows the receipt evaluation setting decides:
        /// Costing and ItemCosting take the header price, which also uses the routing; Dynamic sets
        /// 0; any other setting leaves the price as it was. S and C rows take the receipt price
        /// without routing. Rows of another type, and any call that throws, keep their old price
        /// because the catch discards the exception.
        /// </summary>
        void GetPrice()
        {
            try
            {
                switch (U_ItemType)
                {
                    case "H":
                        var itemSourceWhsSettings = CylaLia.ProcessForce.API.Tools.ItemUtils.GetReceiptReevaluationType(Token);
                        switch (itemSourceWhsSettings)
                        {
                            case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                            case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceExForHeader(Token, U_ItemCode, U_WhsCode, U_RevCode, U_RtgCode);
                                break;

                            case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                U_Price = 0;
                                break;
                        }
                        break;

                    case "S":
                    case "C":
                        U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, U_ItemCode, U_WhsCode, U_RevCode);
                        break;
                }
            }
            catch
            {
            }
        }

        [Log]
        public void OnBomCodeChanged()
        {
            // ChangingFromUdo guards re-entry: the writes below set U_BomCode and other fields on
            // rows, which raises ValueChanged again, and while the flag is set those nested calls
            // return here at once.
            if ((BaseUdo as OrderlessProductionDocument).ChangingFromUdo) return;

            // The flag is set inside try so the finally block clears it on every exit, including
            // the early return for an empty code and any exception.
            try
            {
                int ChildCount = CurrentPos; //<-- starting row to add from bill of material codename
                (BaseUdo as OrderlessProductionDocument).ChangingFromUdo = true;

                // An emptied BOM code calls Clear and stops without loading a bill of material.
                if (string.IsNullOrEmpty(U_BomCode))
                {
                    Clear();
                    return;
                }

                // Loads the bill of material by the new code; its header supplies this row's item,
                // revision and default routing.
                IBillOfMaterial item = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);

                item.GetByKey(U_BomCode);

                var Document = (BaseUdo as OrderlessProductionDocument);

                U_ItemCode = item.U_ItemCode;
                U_ItemType = "H";
                U_RevCode = item.U_Revision;

                // Routing is the first routing flagged U_IsDefault = Y, or an empty string when
                // none is flagged.
                var defaultRouting = item.Routings.FirstOrDefault(p => p.U_IsDefault == "Y");
                U_RtgCode = defaultRouting == null ? "" : defaultRouting.U_RtgCode;

                U_BaseLine = 0;

                // Because U_ItemType was just set to H, this reads the warehouse from the BOM
                // header.
                U_WhsCode = GetWhsCode(U_ItemCode, U_ItemType, U_BaseLine, U_BomCode);

                RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(U_ItemCode, U_RevCode, Token);
                ItemUOM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
                ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
                ParentItem = U_ItemCode;

                // Decides how new rows are placed: isLastLine is true only when Lines.Count equals
                // the starting position minus one, and then each row is appended with Add.
                // Otherwise rows are inserted at ChildCount + i, with i counting up so they keep
                // BOM order; for example, a start of 2 with three rows inserts them at 2, 3 and 4.
                var isLastLine = Document.Lines.Count == ChildCount - 1;
                var i = 0;
                // Collects filled scrap rows (type S) and co-product rows (type C) whose issue
                // type is M. Union drops entries whose item code, type, revision and line number
                // all match and keeps scraps before co-products. ToArray materializes the list
                // before any row is added.
                foreach (var child in (from p in item.Scraps
                                       where (p as ChildBeans).IsRowFilled() && p.U_IssueType == "M"
                                       select new { ItemCode = p.U_ItemCode, ItemType = "S", RevCode = p.U_Revision, LineNum = p.U_LineNum }).Union
                                                                                                                             (from p in item.CoProducts
                                                                                                                              where (p as ChildBeans).IsRowFilled() && p.U_IssueType == "M"
                                                                                                                              select new { ItemCode = p.U_ItemCode, ItemType = "C", RevCode = p.U_Revision, LineNum = p.U_LineNum }).ToArray()
                    )
                {
                    if (isLastLine)
                    {
                        Document.Lines.Add();
                    }
                    else
                    {
                        Document.Lines.AddRowAtPos(ChildCount + i);
                        i++;
                    }

                    // Each field is written on the row just added or inserted. The BOM code is
                    // copied so the row links to the same bill of material, the routing is left
                    // empty, and U_BaseLine keeps the source line used for the warehouse lookup.
                    Document.Lines.U_BomCode = U_BomCode;
                    Document.Lines.U_ItemCode = child.ItemCode;
                    Document.Lines.U_RevCode = child.RevCode;
                    Document.Lines.U_ItemType = child.ItemType;
                    Document.Lines.U_BaseLine = child.LineNum;
                    Document.Lines.U_RtgCode = string.Empty;
                    Document.Lines.U_WhsCode = GetWhsCode(child.ItemCode, child.ItemType, child.LineNum, U_BomCode);

                    (Document.Lines as OrderlessProductionDocumentLines).ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, child.ItemCode);
                    (Document.Lines as OrderlessProductionDocumentLines).ItemUOM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, child.ItemCode);
                    (Document.Lines as OrderlessProductionDocumentLines).ParentItem = U_ItemCode;
                    (Document.Lines as OrderlessProductionDocumentLines).RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(child.ItemCode, child.RevCode, Token);
                }
            }
            finally
            {
                (BaseUdo as OrderlessProductionDocument).ChangingFromUdo = false;
            }
        }

        /// <summary>
        /// Returns true if a bill of material code is set on the row
        /// </summary>
        /// <returns> true / false</returns>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_BomCode);
        }

        /// <summary>
        /// DocEntry, LineId, VisOrder and Object are read from FieldDictionary but have no setter
        /// on this class.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
        }

        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        /// <summary>
        /// U_ItemCode, U_WhsCode, U_RtgCode and U_RevCode each trigger GetPrice when changed,
        /// through the ValueChanged handler.
        /// </summary>
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        public string U_RevCode
        {
            get
            {
                return FieldDictionary["U_RevCode"].Value;
            }
            set
            {
                FieldDictionary["U_RevCode"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        public double U_Qty
        {
            get
            {
                return FieldDictionary["U_Qty"].Value;
            }
            set
            {
                FieldDictionary["U_Qty"].Value = value;
            }
        }

        public string U_Classification
        {
            get
            {
                return FieldDictionary["U_Classification"].Value;
            }
            set
            {
                FieldDictionary["U_Classification"].Value = value;
            }
        }

        /// <summary>
        /// GetPrice writes this whenever item, warehouse, routing or revision change, so a manually
        /// entered price lasts only until one of those fields changes.
        /// </summary>
        public double U_Price
        {
            get
            {
                return FieldDictionary["U_Price"].Value;
            }
            set
            {
                FieldDictionary["U_Price"].Value = value;
            }
        }

        public string U_RtgCode
        {
            get
            {
                return FieldDictionary["U_RtgCode"].Value;
            }
            set
            {
                FieldDictionary["U_RtgCode"].Value = value;
            }
        }

        /// <summary>
        /// H marks the header row, S a scrap row and C a co-product row, as OnBomCodeChanged
        /// assigns them; GetWhsCode and GetPrice branch on these letters.
        /// </summary>
        public string U_ItemType
        {
            get
            {
                return FieldDictionary["U_ItemType"].Value;
            }
            set
            {
                FieldDictionary["U_ItemType"].Value = value;
            }
        }

        /// <summary>
        /// Setting this fires OnBomCodeChanged through ValueChanged, and IsRowFilled counts a row
        /// as filled only when it is non-empty.
        /// </summary>
        public string U_BomCode
        {
            get
            {
                return FieldDictionary["U_BomCode"].Value;
            }
            set
            {
                FieldDictionary["U_BomCode"].Value = value;
            }
        }

        /// <summary>
        /// Holds 0 on the header row and the U_LineNum of the source BOM line on scrap and
        /// co-product rows.
        /// </summary>
        public int U_BaseLine
        {
            get
            {
                return FieldDictionary["U_BaseLine"].Value;
            }
            set
            {
                FieldDictionary["U_BaseLine"].Value = value;
            }
        }

        public int U_DocNum
        {
            get
            {
                return FieldDictionary["U_DocNum"].Value;
            }
            set
            {
                FieldDictionary["U_DocNum"].Value = value;
            }
        }

        public int U_DocEntry
        {
            get
            {
                return FieldDictionary["U_DocEntry"].Value;
            }
            set
            {
                FieldDictionary["U_DocEntry"].Value = value;
            }
        }

        public int U_MorLine
        {
            get
            {
                return FieldDictionary["U_MorLine"].Value;
            }
            set
            {
                FieldDictionary["U_MorLine"].Value = value;
            }
        }
    }
}
