/*
 * Holds one row of rolled-cost data for an item-costing document, and every property reads and
 * writes its value through the FieldDictionary inherited from ChildBeans, keyed by the field's
 * name. The cost values form four parallel groups (ATL, LL, CA, TC), each with Material,
 * Resources, FixOH, VarOH and Total. U_Use decides both whether the row counts as filled and
 * whether Neutralize touches it. Enumeration hands out rows as IItemCostingRolledCost through
 * ChildBeansEnum.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    class ItemCostingRolledCost : ChildBeans, IItemCostingRolledCost
    {
        /// <summary>
        /// DefaultValue is metadata for designers and serializers only; it does not put an initial
        /// value into FieldDictionary, so a fresh row holds whatever the dictionary entry holds.
        /// </summary>
        [DefaultValue("")]
        public string Code { get { return this.FieldDictionary["Code"].Value; } set { this.FieldDictionary["Code"].Value = value; } }

        [DefaultValue(0)]
        public int LineId { get { return this.FieldDictionary["LineId"].Value; } set { this.FieldDictionary["LineId"].Value = value; } }

        [DefaultValue("")]
        public string Object { get { return this.FieldDictionary["Object"].Value; } set { this.FieldDictionary["Object"].Value = value; } }

        [DefaultValue(0)]
        public int LogInst { get { return this.FieldDictionary["LogInst"].Value; } set { this.FieldDictionary["LogInst"].Value = value; } }

        [DefaultValue("")]
        public string U_Use { get { return this.FieldDictionary["U_Use"].Value; } set { this.FieldDictionary["U_Use"].Value = value; } }

        [DefaultValue("")]
        public string U_RtgCode { get { return this.FieldDictionary["U_RtgCode"].Value; } set { this.FieldDictionary["U_RtgCode"].Value = value; } }

        [DefaultValue("")]
        public string U_WhsCode { get { return this.FieldDictionary["U_WhsCode"].Value; } set { this.FieldDictionary["U_WhsCode"].Value = value; } }

        /// <summary>
        /// First of twenty cost doubles, five per prefix, in the same order in every group;
        /// Neutralize zeroes all twenty together, so a new cost field must also be added there.
        /// </summary>
        [DefaultValue(0.0)]
        public double U_ATLMaterial { get { return this.FieldDictionary["U_ATLMaterial"].Value; } set { this.FieldDictionary["U_ATLMaterial"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_ATLResources { get { return this.FieldDictionary["U_ATLResources"].Value; } set { this.FieldDictionary["U_ATLResources"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_ATLFixOH { get { return this.FieldDictionary["U_ATLFixOH"].Value; } set { this.FieldDictionary["U_ATLFixOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_ATLVarOH { get { return this.FieldDictionary["U_ATLVarOH"].Value; } set { this.FieldDictionary["U_ATLVarOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_ATLTotal { get { return this.FieldDictionary["U_ATLTotal"].Value; } set { this.FieldDictionary["U_ATLTotal"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_LLMaterial { get { return this.FieldDictionary["U_LLMaterial"].Value; } set { this.FieldDictionary["U_LLMaterial"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_LLResources { get { return this.FieldDictionary["U_LLResources"].Value; } set { this.FieldDictionary["U_LLResources"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_LLFixOH { get { return this.FieldDictionary["U_LLFixOH"].Value; } set { this.FieldDictionary["U_LLFixOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_LLVarOH { get { return this.FieldDictionary["U_LLVarOH"].Value; } set { this.FieldDictionary["U_LLVarOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_LLTotal { get { return this.FieldDictionary["U_LLTotal"].Value; } set { this.FieldDictionary["U_LLTotal"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_CAMaterial { get { return this.FieldDictionary["U_CAMaterial"].Value; } set { this.FieldDictionary["U_CAMaterial"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_CAResources { get { return this.FieldDictionary["U_CAResources"].Value; } set { this.FieldDictionary["U_CAResources"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_CAFixOH { get { return this.FieldDictionary["U_CAFixOH"].Value; } set { this.FieldDictionary["U_CAFixOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_CAVarOH { get { return this.FieldDictionary["U_CAVarOH"].Value; } set { this.FieldDictionary["U_CAVarOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_CATotal { get { return this.FieldDictionary["U_CATotal"].Value; } set { this.FieldDictionary["U_CATotal"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_TCMaterial { get { return this.FieldDictionary["U_TCMaterial"].Value; } set { this.FieldDictionary["U_TCMaterial"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_TCResources { get { return this.FieldDictionary["U_TCResources"].Value; } set { this.FieldDictionary["U_TCResources"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_TCFixOH { get { return this.FieldDictionary["U_TCFixOH"].Value; } set { this.FieldDictionary["U_TCFixOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_TCVarOH { get { return this.FieldDictionary["U_TCVarOH"].Value; } set { this.FieldDictionary["U_TCVarOH"].Value = value; } }

        [DefaultValue(0.0)]
        public double U_TCTotal { get { return this.FieldDictionary["U_TCTotal"].Value; } set { this.FieldDictionary["U_TCTotal"].Value = value; } }

        /// <summary>
        /// Computed on every read, with no caching: a null or empty U_RtgCode returns "" without
        /// calling GetRoutingCode, and any other value triggers a lookup with this row's Token each
        /// time.
        /// </summary>
        public string DS_RoutingTableCode
        {
            get
            {
                return string.IsNullOrEmpty(U_RtgCode) ? "" : CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetRoutingCode(this.Token, U_RtgCode);
            }
        }

        /// <summary>
        /// Any non-empty value except exactly "N" counts as used, so "Y" gives true and so does
        /// lowercase "n", because the comparison is case-sensitive; null or "" gives false.
        /// </summary>
        public bool DS_IsUsed
        {
            get { return (!string.IsNullOrEmpty(U_Use) && U_Use != "N"); }
        }

        /// <summary>
        /// Hides the base enumerator so a foreach over this type yields IItemCostingRolledCost
        /// items, walked by ChildBeansEnum over this instance.
        /// </summary>
        public new IEnumerator<IItemCostingRolledCost> GetEnumerator()
        {
            return new ChildBeansEnum<IItemCostingRolledCost>(this);
        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both enumeration paths go
        /// through the same ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each constructor passes its arguments to ChildBeans unchanged and adds no setup of its
        /// own.
        /// </summary>
        public ItemCostingRolledCost(bool master) : base(master)
        {
        }

        public ItemCostingRolledCost(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ItemCostingRolledCost(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Sets the inherited RowNumUDS to the fixed name "ITC4RowNo"; this is the only setup this
        /// class adds to the child.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "ITC4RowNo";
        }

        /// <summary>
        /// Filled depends on U_Use alone, not on the costs: a row with U_Use "Y" and all costs at
        /// zero is filled, while a row with costs but U_Use "N" is not.
        /// </summary>
        public override bool IsRowFilled()
        {
            return DS_IsUsed;
        }

        /// <summary>
        /// Zeroes only rows that DS_IsUsed accepts; rows with null, empty or "N" in U_Use keep
        /// their costs. Code, LineId, Object, LogInst, U_Use, U_RtgCode and U_WhsCode are never
        /// changed, and each zero goes through the property setter into FieldDictionary.
        /// </summary>
        public void Neutralize()
        {
            if (DS_IsUsed)
            {
                U_ATLMaterial = 0.0;
                U_ATLResources = 0.0;
                U_ATLFixOH = 0.0;
                U_ATLVarOH = 0.0;
                U_ATLTotal = 0.0;

                U_LLMaterial = 0.0;
                U_LLResources = 0.0;
                U_LLFixOH = 0.0;
                U_LLVarOH = 0.0;
                U_LLTotal = 0.0;

                U_CAMaterial = 0.0;
                U_CAResources = 0.0;
                U_CAFixOH = 0.0;
                U_CAVarOH = 0.0;
                U_CATotal = 0.0;

                // The TC group is cleared like the others, with no recalculation, so after this
                // call every Total is 0.0 and matches its zeroed parts.
                U_TCMaterial = 0.0;
                U_TCResources = 0.0;
                U_TCFixOH = 0.0;
                U_TCVarOH = 0.0;
                U_TCTotal = 0.0;
            }
        }
    }
}
