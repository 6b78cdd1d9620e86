/*
 * Holds one cost line for an item, its warehouse, price list and fixed and variable overhead
 * figures, and tracks whether its main cost values have changed. U_ItemCost, U_FixOHSubTotal,
 * U_VarOHSubTotal and U_Total write through backing fields and set one shared _IsChanged flag when
 * the new value differs. The other properties are plain auto-properties and never touch the flag.
 * ResetChanged clears the flag, IsChanged reads it, and Clone copies the entity together with its
 * current flag.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class CostEntity : ICostEntity, ICloneable
    {
        public ItemRev ItemRev { get; set; }

        public string CostingCategoryCode { get; set; }

        public string Code { get; set; }

        public int LineId { get; set; }

        public string Object { get; set; }

        public int LogInst { get; set; }

        public int U_LineNum { get; set; }

        public string U_Use { get; set; }

        public string U_WhsCode { get; set; }

        public string U_Type { get; set; }

        public string U_PriceList { get; set; }

        public decimal U_WhenZero { get; set; }

        /// <summary>
        /// Shared dirty flag for the four tracked setters; it starts false and only ResetChanged
        /// clears it, so it stays set even if a value is later assigned back to its old amount.
        /// </summary>
        private bool _IsChanged = false;

        private decimal _U_ItemCost;

        public decimal U_ItemCost
        {
            get
            {
                return _U_ItemCost;
            }
            set
            {
                // Only a real change sets the flag: assigning 5 to a cost that is already 5 leaves
                // it false.
                if (_U_ItemCost != value)
                    _IsChanged = true;
                _U_ItemCost = value;
            }
        }

        public decimal U_FixOH { get; set; }

        public decimal U_FixOHPrct { get; set; }
        public decimal U_FixOHPrctCost { get; set; }

        public decimal U_FixOHOther { get; set; }

        private decimal _FixOHSubTotal;

        public decimal U_FixOHSubTotal
        {
            get
            {
                return _FixOHSubTotal;
            }
            set
            {
                if (_FixOHSubTotal != value)
                    _IsChanged = true;
                _FixOHSubTotal = value;
            }
        }

        public decimal U_VarOH { get; set; }

        public decimal U_VarOHPrct { get; set; }
        public decimal U_VarOHPrctCost { get; set; }

        public decimal U_VarOHOther { get; set; }

        private decimal _U_VarOHSubTotal;

        public decimal U_VarOHSubTotal
        {
            get
            {
                return _U_VarOHSubTotal;
            }
            set
            {
                if (_U_VarOHSubTotal != value)
                    _IsChanged = true;
                _U_VarOHSubTotal = value;
            }
        }

        private decimal _U_Total;

        public decimal U_Total
        {
            get
            {
                return _U_Total;
            }
            set
            {
                // The total follows the same rule as the other tracked values, so a recalculated
                // total that matches the stored one does not mark the entity changed.
                if (_U_Total != value) _IsChanged = true;
                _U_Total = value;
            }
        }

        public string U_Remarks { get; set; }

        public ItemKey ItemKey { get; set; }

        public ItemCostingKey CostKey { get; set; }

        public decimal CalcPrice { get; set; }
        public bool HasToBeUpdated { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy that also carries the current _IsChanged value, so
        /// a clone of a changed entity reports IsChanged as well.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Clears the flag, so that after this only a later differing assignment to a tracked value
        /// makes IsChanged true again.
        /// </summary>
        public void ResetChanged()
        {
            _IsChanged = false;
        }

        public bool IsChanged()
        {
            return _IsChanged;
        }
    }
}
