/*
 * Holds the coproduct rows of an item costing document as a child collection, keeping every value
 * in the inherited FieldDictionary under a key spelled like the property name. InitChild registers
 * two extra DS_ columns and hooks ValueChanged, so that a change of U_WhsCode fills an empty
 * U_Type with "ML". IsRowFilled treats a row as filled once it has a warehouse code. Neutralize
 * zeroes the thirteen cost and overhead figures, but only on rows whose U_Use marks them as used.
 * Enumeration returns the rows typed as IItemCostingCoproducts.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    /// <summary>
    /// The three constructors only forward to ChildBeans, so all setup that belongs to this row
    /// type happens in InitChild.
    /// </summary>
    internal class ItemCostingCoproducts : ChildBeans, IItemCostingCoproducts
    {
        #region Properties
        /// <summary>
        /// Every property reads and writes FieldDictionary with a key spelled exactly like the
        /// property name. Renaming one side without the other separates them, and OnValueChanged
        /// relies on the same spelling for U_WhsCode. The DefaultValue attributes are metadata only
        /// and do not set the stored value.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_Use
        {
            get { return FieldDictionary["U_Use"].Value; }
            set { FieldDictionary["U_Use"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int U_SequenceNo
        {
            get { return FieldDictionary["U_SequenceNo"].Value; }
            set { FieldDictionary["U_SequenceNo"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_PriceList
        {
            get { return FieldDictionary["U_PriceList"].Value; }
            set { FieldDictionary["U_PriceList"].Value = value; }
        }

        /// <summary>
        /// U_WhenZero is the first of the thirteen numeric fields that Neutralize resets, so a new
        /// cost field added here also has to be added there to be cleared.
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double U_WhenZero
        {
            get { return FieldDictionary["U_WhenZero"].Value; }
            set { FieldDictionary["U_WhenZero"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_ItemCost
        {
            get { return FieldDictionary["U_ItemCost"].Value; }
            set { FieldDictionary["U_ItemCost"].Value = value; }
        }

        /// <summary>
        /// Each cost figure has a Prct and a PrctValue companion. This class never derives one from
        /// another, so setting one leaves the other two as they were.
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double U_ItemCostPrct
        {
            get { return FieldDictionary["U_ItemCostPrct"].Value; }
            set { FieldDictionary["U_ItemCostPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_ItemCostPrctValue
        {
            get { return FieldDictionary["U_ItemCostPrctValue"].Value; }
            set { FieldDictionary["U_ItemCostPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_RscCost
        {
            get { return FieldDictionary["U_RscCost"].Value; }
            set { FieldDictionary["U_RscCost"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_RscCostPrct
        {
            get { return FieldDictionary["U_RscCostPrct"].Value; }
            set { FieldDictionary["U_RscCostPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_RscCostPrctValue
        {
            get { return FieldDictionary["U_RscCostPrctValue"].Value; }
            set { FieldDictionary["U_RscCostPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_FixOH
        {
            get { return FieldDictionary["U_FixOH"].Value; }
            set { FieldDictionary["U_FixOH"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_FixOHPrct
        {
            get { return FieldDictionary["U_FixOHPrct"].Value; }
            set { FieldDictionary["U_FixOHPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_FixOHPrctValue
        {
            get { return FieldDictionary["U_FixOHPrctValue"].Value; }
            set { FieldDictionary["U_FixOHPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_VarOH
        {
            get { return FieldDictionary["U_VarOH"].Value; }
            set { FieldDictionary["U_VarOH"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_VarOHPrct
        {
            get { return FieldDictionary["U_VarOHPrct"].Value; }
            set { FieldDictionary["U_VarOHPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0D)]
        public double U_VarOHPrctValue
        {
            get { return FieldDictionary["U_VarOHPrctValue"].Value; }
            set { FieldDictionary["U_VarOHPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// DS_Sort and DS_ItemName have no DefaultValue. They are the two columns declared in
        /// InitChild, mapped there to ITC2Sort and ITC2ItmNm.
        /// </summary>
        public int DS_Sort
        {
            get { return FieldDictionary["DS_Sort"].Value; }
            set { FieldDictionary["DS_Sort"].Value = value; }
        }

        public string DS_ItemName
        {
            get { return FieldDictionary["DS_ItemName"].Value; }
            set { FieldDictionary["DS_ItemName"].Value = value; }
        }

        /// <summary>
        /// This property is read-only. Only a null or empty U_Use, or exactly "N", gives false. Any
        /// other value, such as "Y" or lowercase "n", counts as used, because the comparison is
        /// case sensitive.
        /// </summary>
        public bool DS_IsUsed
        {
            get
            {
                if (string.IsNullOrEmpty(this.U_Use) || this.U_Use == "N")
                    return false;
                return true;
            }
        }
        #endregion Properties

        /// <summary>
        /// This method hides the base enumerator with new, so foreach over this type yields
        /// IItemCostingCoproducts without a cast.
        /// </summary>
        public new IEnumerator<IItemCostingCoproducts> GetEnumerator()
        {
            return new ChildBeansEnum<IItemCostingCoproducts>(this);
        }

        /// <summary>
        /// The non-generic interface path delegates to the typed enumerator, so both ways of
        /// iterating walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public ItemCostingCoproducts(bool master) : base(master)
        {
        }

        public ItemCostingCoproducts(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ItemCostingCoproducts(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// U_Type becomes "ML" only when it is null or empty, so a type already chosen survives a
        /// warehouse change.
        /// </summary>
        private void ItemCostingCoproducts_U_WhsCodeChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.U_Type))
                this.U_Type = "ML";
        }

        public override void InitChild()
        {
            // The first argument of each declaration repeats the DS_ property name that is also
            // used as its FieldDictionary key, followed by the column name and the value type.
            // ITC2RowNo is named as the row-number column.
            RowNumUDS = "ITC2RowNo";
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemName", "ITC2ItmNm", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_Sort", "ITC2Sort", typeof(int)));
            // The subscription happens here rather than in a constructor, so the U_WhsCode rule
            // applies only after InitChild has run.
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only U_WhsCode is handled. Every other name, including U_Type written by the handler
            // itself, falls through with no action, so the handler cannot trigger itself again.
            switch (eventArgs.PropertyName)
            {
                case "U_WhsCode":
                    ItemCostingCoproducts_U_WhsCodeChanged(sender, eventArgs);
                    break;
            }
        }

        public override bool IsRowFilled()
        {
            // Only the warehouse code decides. A row with an item code and costs but an empty
            // U_WhsCode is reported as not filled.
            return !string.IsNullOrEmpty(this.U_WhsCode);
        }
        #region methods

        public void Neutralize()
        {
            
            // Rows whose DS_IsUsed is false keep their figures. Code, LineId, U_ItemCode,
            // U_WhsCode, U_Type, U_PriceList and U_Remarks are never reset, so a used row keeps
            // its place and item while all thirteen amounts become 0. None of these names matches
            // the ValueChanged switch.
            if (DS_IsUsed)
            {
                U_WhenZero = 0;
                U_ItemCost = 0;
                U_ItemCostPrct = 0;
                U_ItemCostPrctValue = 0;
                U_RscCost = 0;
                U_RscCostPrct = 0;
                U_RscCostPrctValue = 0;
                U_FixOH = 0;
                U_FixOHPrct = 0;
                U_FixOHPrctValue = 0;
                U_VarOH = 0;
                U_VarOHPrct = 0;
                U_VarOHPrctValue = 0;
            }
        }

        #endregion
    }
}
