/*
 * Holds the lines of an orderless production template as a child collection. Field properties read
 * and write whichever row the collection's current position points to. Setting a line's BOM code
 * loads that bill of materials and turns the row into a header line. It then inserts one extra
 * line for each manually issued scrap and co-product. A ChangingFromUdo flag on the owning
 * template stops these follow-on writes from starting the same expansion again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Tools;

// ReSharper disable once CheckNamespace
namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate
{
    internal class OrderlessProductionTemplateLines : ChildBeans, IOrderlessProductionTemplateLines
    {
        public OrderlessProductionTemplateLines(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public OrderlessProductionTemplateLines(bool master) : base(master)
        {
        }

        public OrderlessProductionTemplateLines(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// Hides the base enumerator so that foreach over the lines yields
        /// IOrderlessProductionTemplateLines instead of untyped rows.
        /// </summary>
        public new IEnumerator<IOrderlessProductionTemplateLines> GetEnumerator()
        {
            return new ChildBeansEnum<IOrderlessProductionTemplateLines>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both paths walk the rows the
        /// same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region implements

        /// <summary>
        /// One-based display number computed from the cursor and never stored; CurrentPos 0 gives
        /// "1".
        /// </summary>
        public string DsRowNum => (CurrentPos + 1).ToString();
        public string ItemUOM { get => FieldDictionary["ItemUOM"].Value; set => FieldDictionary["ItemUOM"].Value = value; }
        public string ItemName { get => FieldDictionary["ItemName"].Value; set => FieldDictionary["ItemName"].Value = value; }
        public string RevisionName { get => FieldDictionary["RevisionName"].Value; set => FieldDictionary["RevisionName"].Value = value; }
        public string ParentItem { get => FieldDictionary["ParentItem"].Value; set => FieldDictionary["ParentItem"].Value = value; }

        #endregion

        #region other

        public override void InitChild()
        {
            // Each declaration maps a property name to a data-source column, for example
            // ParentItem is held in column "PCode"; ItemName, ItemUOM, RevisionName and ParentItem
            // are filled from lookups rather than from the BOM fields.
            RowNumUDS = "RowNum";
            var UdsRevName = new UDSDeclaration("RevisionName", "RevName", typeof(string));
            UDSDeclaration.Add(UdsRevName);
            var UdsItemUOM = new UDSDeclaration("ItemUOM", "ItemUom", typeof(string));
            UDSDeclaration.Add(UdsItemUOM);
            var UdsItemName = new UDSDeclaration("ItemName", "ItemName", typeof(string));
            UDSDeclaration.Add(UdsItemName);
            var UdsParentItem = new UDSDeclaration("ParentItem", "PCode", typeof(string));
            UDSDeclaration.Add(UdsParentItem);
            // The handlers are attached only here, so a collection reacts to field changes only
            // after InitChild has run.
            ValueChanged += OrderlessProductionTemplateLines_ValueChanged;
            ValueChanging += OrderlessProductionTemplateLines_ValueChanging;
        }

        private void OrderlessProductionTemplateLines_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // The change is never cancelled; a U_BomCode change is only passed on to
            // CanChangeBOMCODE.
            canel = false;
            if (eventArgs.PropertyName == nameof(U_BomCode)) CanChangeBOMCODE(eventArgs);
        }

        public void RemoveChilds()
        {
        }

        public void CanChangeBOMCODE(PropertyChangingEventArgs eventargs)
        {
        }

        private void OrderlessProductionTemplateLines_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only a U_BomCode change triggers further work; changes to other fields are ignored
            // here.
            switch (eventArgs.PropertyName)
            {
                case nameof(this.U_BomCode):
                    OnBomCodeChanged();
                    break;
            }
        }

        public void OnBomCodeChanged()
        {
            // Returns at once while the template flag is set, so setting U_BomCode on the lines
            // inserted below does not expand them again.
            if ((BaseUdo as OrderlessProductionTemplate).ChangingFromUdo)
                return;
            // The finally block resets the flag on every exit, including the early return for an
            // empty code and an exception from the BOM load.
            try
            {
                // The position is captured before Add or AddRowAtPos move the cursor to a new row.
                var CurrentPosition = CurrentPos;
                (BaseUdo as OrderlessProductionTemplate).ChangingFromUdo = true;
                if (string.IsNullOrEmpty(U_BomCode))
                {
                    // An empty BOM code calls Clear and stops without looking up any bill of
                    // materials.
                    Clear();
                    return;
                }

                IBillOfMaterial BOMUDO = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
                BOMUDO.GetByKey(U_BomCode);
                var OrderlessProductionTemplate = (BaseUdo as OrderlessProductionTemplate);

                U_ItemCode = BOMUDO.U_ItemCode;
                U_ItemType = "H";
                U_RevCode = BOMUDO.U_Revision;
                var defaultRouting = BOMUDO.Routings.FirstOrDefault(p => p.U_IsDefault == "Y");
                U_RtgCode = defaultRouting == null ? "" : defaultRouting.U_RtgCode;
                ParentItem = U_ItemCode;
                U_BaseLine = 0;

                RevisionName = ItemUtils.GetRevisionName(U_ItemCode, U_RevCode, Token);
                ItemUOM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
                ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);

                // isLast chooses whether child lines are appended with Add or inserted at
                // consecutive positions starting from the captured position.
                var isLast = OrderlessProductionTemplate.Lines.Count == CurrentPosition - 1;

                var CurrentChildOffetPos = 0;
                // Collects filled scrap rows (type "S") and co-product rows (type "C") whose issue
                // type is "M". Union drops entries whose item, type, revision and line number are
                // all equal, and ToArray fixes the list before any rows are added; two scraps and
                // one co-product give three new lines.
                var items = BOMUDO.Scraps.Where(p => ((ChildBeans)p).IsRowFilled() && p.U_IssueType == "M").Select(p => new { ItemCode = p.U_ItemCode, ItemType = "S", RevCode = p.U_Revision, LineNum = p.U_LineNum }).Union(BOMUDO.CoProducts.Where(p => ((ChildBeans)p).IsRowFilled() && p.U_IssueType == "M").Select(p => new { ItemCode = p.U_ItemCode, ItemType = "C", RevCode = p.U_Revision, LineNum = p.U_LineNum })).ToArray();
                foreach (var grouppedItems in items)
                {
                    if (isLast)
                        OrderlessProductionTemplate.Lines.Add();
                    else
                    {
                        OrderlessProductionTemplate.Lines.AddRowAtPos(CurrentPosition + CurrentChildOffetPos);
                        // The offset grows after each insert, so with CurrentPosition 2 the rows
                        // go to positions 2, 3 and 4.
                        CurrentChildOffetPos++;
                    }
                    // After Add or AddRowAtPos the setters on Lines write to the new current row;
                    // the BOM code is set while the flag is on, so this row is not expanded.
                    OrderlessProductionTemplate.Lines.U_BomCode = U_BomCode;
                    OrderlessProductionTemplate.Lines.U_ItemCode = grouppedItems.ItemCode;
                    ((OrderlessProductionTemplateLines)OrderlessProductionTemplate.Lines).ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, grouppedItems.ItemCode);
                    ((OrderlessProductionTemplateLines)OrderlessProductionTemplate.Lines).ItemUOM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, grouppedItems.ItemCode);
                    ((OrderlessProductionTemplateLines)OrderlessProductionTemplate.Lines).ParentItem = U_ItemCode;
                    ((OrderlessProductionTemplateLines)OrderlessProductionTemplate.Lines).RevisionName = ItemUtils.GetRevisionName(grouppedItems.ItemCode, grouppedItems.RevCode, Token);
                    OrderlessProductionTemplate.Lines.U_RevCode = grouppedItems.RevCode;
                    OrderlessProductionTemplate.Lines.U_ItemType = grouppedItems.ItemType;
                    // U_BaseLine keeps the BOM's own line number for the scrap or co-product, and
                    // the routing is left empty.
                    OrderlessProductionTemplate.Lines.U_BaseLine = grouppedItems.LineNum;
                    OrderlessProductionTemplate.Lines.U_RtgCode = "";
                }
            }
            finally
            {
                (BaseUdo as OrderlessProductionTemplate).ChangingFromUdo = false;
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a BOM code; all other fields are ignored.
            return !string.IsNullOrEmpty(U_BomCode);
        }
        #endregion

        #region flds
        /// <summary>
        /// Code, LineId, Object and LogInst are read-only; the U_ fields below are stored values
        /// that can be set.
        /// </summary>
        public string Code => FieldDictionary["Code"].Value;
        public int LineId => FieldDictionary["LineId"].Value;
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_RevCode { get => FieldDictionary["U_RevCode"].Value; set => FieldDictionary["U_RevCode"].Value = value; }
        public string U_RtgCode { get => FieldDictionary["U_RtgCode"].Value; set => FieldDictionary["U_RtgCode"].Value = value; }
        public string U_ItemType { get => FieldDictionary["U_ItemType"].Value; set => FieldDictionary["U_ItemType"].Value = value; }
        public string U_BomCode { get => FieldDictionary["U_BomCode"].Value; set => FieldDictionary["U_BomCode"].Value = value; }
        public int U_BaseLine { get => FieldDictionary["U_BaseLine"].Value; set => FieldDictionary["U_BaseLine"].Value = value; }

        #endregion
    }
}
