/*
 * Wraps one row of an MRP scenario's item lines as a typed object. Every property reads or writes
 * the FieldDictionary entry whose key matches its name, and that dictionary is inherited from
 * ChildBeans. The class also enumerates as a sequence of IScanarioItems through ChildBeansEnum, so
 * callers can iterate the rows with foreach. The row counts as filled only when an item code is
 * present.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// Implements IScanarioItems for the current row and IEnumerable&lt;IScanarioItems&gt; for the
    /// whole collection, so one instance serves both roles.
    /// </summary>
    internal class ScanarioItems : ChildBeans, IScanarioItems, IEnumerable<IScanarioItems>
    {
        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and add no setup of
        /// their own.
        /// </summary>
        public ScanarioItems(bool master) : base(master)
        {
        }

        public ScanarioItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ScanarioItems(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// The new modifier hides the base GetEnumerator, so foreach over this type yields
        /// IScanarioItems built by ChildBeansEnum over this instance.
        /// </summary>
        public new IEnumerator<IScanarioItems> GetEnumerator() => new ChildBeansEnum<IScanarioItems>(this);

        /// <summary>
        /// Routes non-generic enumeration to the typed enumerator, so both paths walk the rows the
        /// same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Only the item code decides this. A row whose U_Revision or U_Selected is set but whose
        /// U_ItemCode is null or "" still reports as not filled.
        /// </summary>
        public override bool IsRowFilled() => !string.IsNullOrEmpty(U_ItemCode);

        #region UDF
        /// <summary>
        /// Each key string must match a FieldDictionary entry exactly, because the indexer is used
        /// directly with no fallback.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        /// <summary>
        /// Object and LogInst have getters only, so callers can read these values but never assign
        /// them through this type.
        /// </summary>
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }
        /// <summary>
        /// U_Cust* flags sit beside value fields of a matching name, such as U_CustOrderMultiple
        /// and U_OrderMultiple. Each setter writes only its own key, so setting a value field does
        /// not change its flag.
        /// </summary>
        public YesNoType U_Selected { get => FieldDictionary["U_Selected"].Value; set => FieldDictionary["U_Selected"].Value = value; }
        public YesNoType U_CustPrcrMethod { get => FieldDictionary["U_CustPrcrMethod"].Value; set => FieldDictionary["U_CustPrcrMethod"].Value = value; }
        public string U_ProcurementMethod { get => FieldDictionary["U_ProcurementMethod"].Value; set => FieldDictionary["U_ProcurementMethod"].Value = value; }
        public YesNoType U_CustComponentWH { get => FieldDictionary["U_CustComponentWH"].Value; set => FieldDictionary["U_CustComponentWH"].Value = value; }
        public string U_ComponentWH { get => FieldDictionary["U_ComponentWH"].Value; set => FieldDictionary["U_ComponentWH"].Value = value; }
        public YesNoType U_CustOrderMultiple { get => FieldDictionary["U_CustOrderMultiple"].Value; set => FieldDictionary["U_CustOrderMultiple"].Value = value; }
        public double U_OrderMultiple { get => FieldDictionary["U_OrderMultiple"].Value; set => FieldDictionary["U_OrderMultiple"].Value = value; }
        public YesNoType U_CustMinOrderQty { get => FieldDictionary["U_CustMinOrderQty"].Value; set => FieldDictionary["U_CustMinOrderQty"].Value = value; }
        public double U_MinOrderQty { get => FieldDictionary["U_MinOrderQty"].Value; set => FieldDictionary["U_MinOrderQty"].Value = value; }
        public YesNoType U_CustMaxOrderQty { get => FieldDictionary["U_CustMaxOrderQty"].Value; set => FieldDictionary["U_CustMaxOrderQty"].Value = value; }
        public double U_MaxOrderQty { get => FieldDictionary["U_MaxOrderQty"].Value; set => FieldDictionary["U_MaxOrderQty"].Value = value; }
        public YesNoType U_CustLeadTime { get => FieldDictionary["U_CustLeadTime"].Value; set => FieldDictionary["U_CustLeadTime"].Value = value; }
        /// <summary>
        /// U_LeadTime is typed int while U_ILeadTime and U_ILeadTimeScope are strings, so callers
        /// must match these types when assigning.
        /// </summary>
        public int U_LeadTime{ get => FieldDictionary["U_LeadTime"].Value; set => FieldDictionary["U_LeadTime"].Value = value; }
        public YesNoType U_CustILeadTime { get => FieldDictionary["U_CustILeadTime"].Value; set => FieldDictionary["U_CustILeadTime"].Value = value; }
        public string U_ILeadTime { get => FieldDictionary["U_ILeadTime"].Value; set => FieldDictionary["U_ILeadTime"].Value = value; }
        public YesNoType U_CustILeadTimeScope { get => FieldDictionary["U_CustILeadTimeScope"].Value; set => FieldDictionary["U_CustILeadTimeScope"].Value = value; }
        public string U_ILeadTimeScope { get => FieldDictionary["U_ILeadTimeScope"].Value; set => FieldDictionary["U_ILeadTimeScope"].Value = value; }
        /// <summary>
        /// Typed as the MRPVendorSelectionStrategy enum rather than YesNoType or string, unlike the
        /// fields around it.
        /// </summary>
        public MRPVendorSelectionStrategy U_VendorSelectionStrategy { get => FieldDictionary["U_VendorSelectionStrategy"].Value; set => FieldDictionary["U_VendorSelectionStrategy"].Value = value; }
        public YesNoType U_CustCardCode { get => FieldDictionary["U_CustCardCode"].Value; set => FieldDictionary["U_CustCardCode"].Value = value; }
        public string U_CardCode { get => FieldDictionary["U_CardCode"].Value; set => FieldDictionary["U_CardCode"].Value = value; }
        public YesNoType U_CustOrderInterval { get => FieldDictionary["U_CustOrderInterval"].Value; set => FieldDictionary["U_CustOrderInterval"].Value = value; }
        public int U_OrderInterval { get => FieldDictionary["U_OrderInterval"].Value; set => FieldDictionary["U_OrderInterval"].Value = value; }
        #endregion

    }
}
