/*
 * Wraps one required-item line of a pick order as typed properties, each reading and mostly also
 * writing the entry of the same name in the FieldDictionary inherited from ChildBeans. The item's
 * management type is looked up once and cached, and it decides whether the line hands out a
 * serial-number collection, a batch-number collection or neither. The DS_ members are computed
 * display values: each read runs a lookup through Token and returns an empty string or 0 when the
 * needed code is blank.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems
    {
        /// <summary>
        /// Cache for GetItemManageType. Null or empty means not looked up yet, so an item whose
        /// type comes back empty is looked up again on every call.
        /// </summary>
        private string ItemManageType;

        /// <summary>
        /// DocEntry, LineId, VisOrder and Object have no setters here, so callers can only read
        /// these keys.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
        public int LineId { get => FieldDictionary["LineId"].Value; }
        public int VisOrder { get => FieldDictionary["VisOrder"].Value; }
        public string Object { get => FieldDictionary["Object"].Value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => this.FieldDictionary["LogInst"].Value = value; }
        public string U_DocType { get => FieldDictionary["U_DocType"].Value; set => this.FieldDictionary["U_DocType"].Value = value; }
        public string U_BPCode { get => FieldDictionary["U_BPCode"].Value; set => this.FieldDictionary["U_BPCode"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => this.FieldDictionary["U_ItemCode"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => this.FieldDictionary["U_Revision"].Value = value; }
        public double U_PlannedQty { get => FieldDictionary["U_PlannedQty"].Value; set => this.FieldDictionary["U_PlannedQty"].Value = value; }
        public double U_IssuedQty { get => FieldDictionary["U_IssuedQty"].Value; set => this.FieldDictionary["U_IssuedQty"].Value = value; }
        public double U_PickedQty { get => FieldDictionary["U_PickedQty"].Value; set => this.FieldDictionary["U_PickedQty"].Value = value; }
        public double U_WhsQty { get => FieldDictionary["U_WhsQty"].Value; set => this.FieldDictionary["U_WhsQty"].Value = value; }
        public string U_SrcWhsCode { get => FieldDictionary["U_SrcWhsCode"].Value; set => this.FieldDictionary["U_SrcWhsCode"].Value = value; }
        public string U_DstWhsCode { get => FieldDictionary["U_DstWhsCode"].Value; set => this.FieldDictionary["U_DstWhsCode"].Value = value; }
        /// <summary>
        /// The attribute is metadata only; the getter still returns whatever the dictionary holds,
        /// so no value is filled in by the attribute itself.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(1d)]
        public double U_SubRatio { get => FieldDictionary["U_SubRatio"].Value; set => this.FieldDictionary["U_SubRatio"].Value = value; }
        public string U_OcrCode { get => FieldDictionary["U_OcrCode"].Value; set => this.FieldDictionary["U_OcrCode"].Value = value; }
        public string U_OcrCode2 { get => FieldDictionary["U_OcrCode2"].Value; set => this.FieldDictionary["U_OcrCode2"].Value = value; }
        public string U_OcrCode3 { get => FieldDictionary["U_OcrCode3"].Value; set => this.FieldDictionary["U_OcrCode3"].Value = value; }
        public string U_OcrCode4 { get => FieldDictionary["U_OcrCode4"].Value; set => this.FieldDictionary["U_OcrCode4"].Value = value; }
        public string U_OcrCode5 { get => FieldDictionary["U_OcrCode5"].Value; set => this.FieldDictionary["U_OcrCode5"].Value = value; }
        public string U_Project { get => FieldDictionary["U_Project"].Value; set => this.FieldDictionary["U_Project"].Value = value; }
        public string U_AccCode { get => FieldDictionary["U_AccCode"].Value; set => this.FieldDictionary["U_AccCode"].Value = value; }
        public string U_BaseType { get => FieldDictionary["U_BaseType"].Value; set => this.FieldDictionary["U_BaseType"].Value = value; }
        public int U_BaseEntry { get => FieldDictionary["U_BaseEntry"].Value; set => this.FieldDictionary["U_BaseEntry"].Value = value; }
        public int U_BaseLineNo { get => FieldDictionary["U_BaseLineNo"].Value; set => this.FieldDictionary["U_BaseLineNo"].Value = value; }
        public string U_BaseRef { get => FieldDictionary["U_BaseRef"].Value; set => this.FieldDictionary["U_BaseRef"].Value = value; }
        public int U_RefLine { get => FieldDictionary["U_RefLine"].Value; set => this.FieldDictionary["U_RefLine"].Value = value; }
        public string U_OprCode { get => FieldDictionary["U_OprCode"].Value; set => this.FieldDictionary["U_OprCode"].Value = value; }

        /// <summary>
        /// Gets the parent through GetPickOrder, casts it to PickOrder and asks whether the line's
        /// source warehouse, U_SrcWhsCode, is managed by bins.
        /// </summary>
        private bool IsWarhouseManagedByBins()
        {
            var whs = GetPickOrder() as PickOrder;
            return whs.IsWhsManageByBins(this.U_SrcWhsCode);
        }

        internal string GetItemManageType()
        {
            // The type is fetched for the current U_ItemCode only on the first call. Later calls
            // reuse the cached value even if U_ItemCode has changed since.
            if (string.IsNullOrEmpty(this.ItemManageType))
            {
                ItemManageType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(this.Token, this.U_ItemCode);
            }
            return ItemManageType;
        }
        private ISerialNumbers _prvSetialNum;
        private IBatchNumbers _prvBatchNum;
        public ISerialNumbers SerialNumbers
        {
            get
            {
                // Only items of type "S" get a serial collection; any other type yields null, so
                // callers must check for null.
                if (this.GetItemManageType() != "S") return null;
                // Built once per line and given this line, so repeated reads return the same
                // object.
                if (this._prvSetialNum == null) this._prvSetialNum = new PickOrderSerialNumbers(this);
                return this._prvSetialNum;
            }
        }

        public IBatchNumbers BatchNumbers
        {
            get
            {
                // Same pattern as SerialNumbers, but for type "B": null for other types, otherwise
                // one cached PickOrderBatchNumbers per line.
                if (this.GetItemManageType() != "B") return null;
                if (this._prvBatchNum == null) this._prvBatchNum = new PickOrderBatchNumbers(this);
                return this._prvBatchNum;
            }
        }

        /// <summary>
        /// Shows the position counting from one: CurrentPos 0 gives "1", CurrentPos 4 gives "5".
        /// </summary>
        public string DS_RowNumber => (this.CurrentPos + 1).ToString();
        /// <summary>
        /// Live on-hand stock of the item in the source warehouse, queried anew on each read.
        /// </summary>
        public double DS_WhsQty => this.GetCurrentWhsQuantity(this.U_ItemCode, this.U_SrcWhsCode);
        public string DS_ItemName => string.IsNullOrEmpty(this.U_ItemCode) ? string.Empty : CylaLia.Core.DI.Tools.ItemUtils.GetItemName(this.Token, this.U_ItemCode);

        /// <summary>
        /// ExecuteSimpleQuery is called with table, column to return, key column and key value.
        /// Here it selects CardName from OCRD where CardCode equals U_BPCode.
        /// </summary>
        public string DS_BPName => string.IsNullOrEmpty(this.U_BPCode) ? string.Empty : QueryManager.ExecuteSimpleQuery<string>(this.Token, "OCRD", "CardName", "CardCode", this.U_BPCode);
        /// <summary>
        /// Only U_OcrCode is resolved to a name; the other distribution codes (U_OcrCode2 to
        /// U_OcrCode5) have no name property.
        /// </summary>
        public string DS_OcrName => string.IsNullOrEmpty(this.U_OcrCode) ? string.Empty : QueryManager.ExecuteSimpleQuery<string>(this.Token, "OOCR", "OcrName", "OcrCode", this.U_OcrCode);
        public string DS_AccName => string.IsNullOrEmpty(this.U_AccCode) ? string.Empty : QueryManager.ExecuteSimpleQuery<string>(this.Token, "OACT", "AcctName", "AcctCode", this.U_AccCode);
        /// <summary>
        /// Unlike the DS_ members, AccCodeDS is a stored dictionary field with a setter, not a
        /// computed lookup.
        /// </summary>
        public string AccCodeDS { get => FieldDictionary["AccCodeDS"].Value; set => this.FieldDictionary["AccCodeDS"].Value = value; }

        private double GetCurrentWhsQuantity(string itemCode, string srcWhsCode)
        {
            // A blank item or warehouse code short-circuits to 0 without querying.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(srcWhsCode)) return 0;
            // Filters OITW on both ItemCode and WhsCode, so the result is OnHand for that one
            // item-warehouse pair.
            return QueryManager.ExecuteSimpleQuery<double>(this.Token, "OITW", "OnHand", new string[] { "ItemCode", "WhsCode" }, new object[] { itemCode, srcWhsCode });
        }

        /// <summary>
        /// Empty string when no item code is set; otherwise the unit of measure is fetched through
        /// Token on every read.
        /// </summary>
        public string DS_ItemUoM => string.IsNullOrEmpty(this.U_ItemCode) ? string.Empty : CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(this.Token, this.U_ItemCode);
    }
}
