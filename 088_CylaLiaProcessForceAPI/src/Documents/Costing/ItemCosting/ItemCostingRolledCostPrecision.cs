/*
 * Models one row of a child collection of cost figures in four groups (ATL, LL, CA, TC), each with
 * Material, Resources, FixOH, VarOH and Total amounts. InitChild registers the UDS declarations,
 * pairing each display name with a storage name and a type, and names the row-number field.
 * Several properties read and write through FieldDictionary keyed by property name, so each key
 * must match a registered field. Neutralize zeroes every amount when the U_Use flag marks the row
 * as not used, and IsRowFilled uses the warehouse code to decide whether a row holds data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCostingRolledCostPrecision : ChildBeans, IItemCostingRolledCostPrecision
    {
        /// <summary>
        /// Backing fields for the twenty amounts, five per group; they are decimal, while the
        /// matching numeric declarations in InitChild use double.
        /// </summary>
        private decimal _ATLMaterial;
        private decimal _ATLResources;
        private decimal _ATLFixOH;
        private decimal _ATLVarOH;
        private decimal _ATLTotal;
        private decimal _LLMaterial;
        private decimal _LLResources;
        private decimal _LLFixOH;
        private decimal _LLVarOH;
        private decimal _LLTotal;
        private decimal _CAMaterial;
        private decimal _CAResources;
        private decimal _CAFixOH;
        private decimal _CAVarOH;
        private decimal _CATotal;
        private decimal _TCMaterial;
        private decimal _TCResources;
        private decimal _TCFixOH;
        private decimal _TCVarOH;
        private decimal _TCTotal;
        /// <summary>
        /// nameof makes the dictionary key equal to the property name, so renaming the property
        /// also changes the key it looks up.
        /// </summary>
        public int DS_Sort { get => FieldDictionary[nameof(DS_Sort)].Value; set => FieldDictionary[nameof(DS_Sort)].Value = value; }

        public string DS_RoutingTableCode
        {
            get
            {
                // A null or empty U_RtgCode returns an empty string without calling the routing
                // lookup.
                if (string.IsNullOrEmpty(U_RtgCode)) return "";
                // Otherwise the routing code is resolved with this object's Token.
                return Tools.ItemUtils.Technology.GetRoutingCode(Token, U_RtgCode);
            }
        }

        /// <summary>
        /// A missing flag counts as unused: null, "" and "N" give false, and any other value such
        /// as "Y" gives true; the check is case-sensitive, so "n" gives true.
        /// </summary>
        public bool DS_IsUsed => !(string.IsNullOrEmpty(U_Use) || U_Use == "N");

        public IEnumerator<IItemCostingRolledCostPrecision> GetEnumerator()
        {
            // Enumeration goes through ChildBeansEnum built over this instance, yielding rows
            // typed as the interface.
            return new ChildBeansEnum<IItemCostingRolledCostPrecision>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator delegates to the typed one, so both walk the same
            // sequence.
            return GetEnumerator();
        }

        /// <summary>
        /// The three constructors only forward their arguments to ChildBeans and set no state of
        /// their own.
        /// </summary>
        public ItemCostingRolledCostPrecision(bool master) : base(master)
        {
        }

        public ItemCostingRolledCostPrecision(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ItemCostingRolledCostPrecision(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Names the field that holds each row's number.
            RowNumUDS = "ITC5RowNo";
            // Twenty numeric fields, one per group and component, each named DS_ followed by the
            // group and the component.
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLMaterial", "ITC5_ATLM", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLResources", "ITC5_ATLR", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLFixOH", "ITC5_ATLF", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLVarOH", "ITC5_ATLV", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLTotal", "ITC5_ATLT", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLMaterial", "ITC5_LLM", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLResources", "ITC5_LLR", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLFixOH", "ITC5_LLF", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLVarOH", "ITC5_LLV", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLTotal", "ITC5_LLT", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAMaterial", "ITC5_CAM", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAResources", "ITC5_CAR", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAFixOH", "ITC5_CAF", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAVarOH", "ITC5_CAV", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CATotal", "ITC5_CAT", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCMaterial", "ITC5_TCM", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCResources", "ITC5_TCR", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCFixOH", "ITC5_TCF", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCVarOH", "ITC5_TCV", typeof(double)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCTotal", "ITC5_TCT", typeof(double)));

            // A parallel set of twenty string fields: the display name gains a trailing s and the
            // storage name gains S after the ITC5_ prefix, so DS_ATLMaterial/ITC5_ATLM pairs with
            // DS_ATLMaterials/ITC5_SATLM.
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLMaterials", "ITC5_SATLM", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLResourcess", "ITC5_SATLR", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLFixOHs", "ITC5_SATLF", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLVarOHs", "ITC5_SATLV", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ATLTotals", "ITC5_SATLT", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLMaterials", "ITC5_SLLM", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLResourcess", "ITC5_SLLR", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLFixOHs", "ITC5_SLLF", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLVarOHs", "ITC5_SLLV", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_LLTotals", "ITC5_SLLT", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAMaterials", "ITC5_SCAM", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAResourcess", "ITC5_SCAR", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAFixOHs", "ITC5_SCAF", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CAVarOHs", "ITC5_SCAV", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CATotals", "ITC5_SCAT", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCMaterials", "ITC5_STCM", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCResourcess", "ITC5_STCR", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCFixOHs", "ITC5_STCF", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCVarOHs", "ITC5_STCV", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TCTotals", "ITC5_STCT", typeof(string)));
            // Declared as int to match the int DS_Sort property.
            UDSDeclaration.Add(new UDSDeclaration("DS_Sort", "ITC5Sort", typeof(int)));
        }


        public override bool IsRowFilled()
        {
            // A row counts as filled only when U_WhsCode is non-empty; a row that has amounts but
            // no warehouse code is treated as empty.
            return !string.IsNullOrEmpty(U_WhsCode);
        }

        private static System.Globalization.NumberFormatInfo PriceNumberFormat = null;


        public void Neutralize()
        {
            // Acts only when the row is not used; a used row keeps all its amounts.
            if (!DS_IsUsed)
            {
                // All twenty amounts are zeroed, totals included, so afterwards an unused row adds
                // nothing to any group; the totals are set directly, not recomputed from the
                // components.
                ATLMaterial = 0;
                ATLResources = 0;
                ATLFixOH = 0;
                ATLVarOH = 0;
                ATLTotal = 0;
                LLMaterial = 0;
                LLResources = 0;
                LLFixOH = 0;
                LLVarOH = 0;
                LLTotal = 0;
                CAMaterial = 0;
                CAResources = 0;
                CAFixOH = 0;
                CAVarOH = 0;
                CATotal = 0;
                TCMaterial = 0;
                TCResources = 0;
                TCFixOH = 0;
                TCVarOH = 0;
                TCTotal = 0;
            }
        }

        /// <summary>
        /// DefaultValue is metadata only and does not set the field; the stored value lives in
        /// FieldDictionary under the property name, as it does for LineId and Object below.
        /// </summary>
        [DefaultValue("")]
        public string Code
        {
            get => FieldDictionary[nameof(Code)].Value;
            set => FieldDictionary[nameof(Code)].Value = value;
        }

        [DefaultValue(0)]
        public int LineId
        {
            get => FieldDictionary[nameof(LineId)].Value;
            set => FieldDictionary[nameof(LineId)].Value = value;
        }
        [DefaultValue("")]
        public string Object
        {
            get => FieldDictionary[nameof(Object)].Value;
            set => FieldDictionary[nameof(Object)].Value = value;
        }
    }
}
