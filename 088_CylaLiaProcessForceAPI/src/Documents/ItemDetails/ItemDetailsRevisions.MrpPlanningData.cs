/*
 * Holds MRP planning values for an item revision. Each one is a typed property that reads and
 * writes an entry in the shared FieldDictionary, under a key spelled the same as the property. No
 * property keeps a backing field of its own, so every get and set goes straight to the entry's
 * Value. Anything else holding the same dictionary sees a change at once. GetEnumerator lets the
 * revisions be walked as IItemDetailsRevisions items.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        public event EventHandler U_ILeadTimeScopeChanged;

        /// <summary>
        /// The key literal is kept apart from the property name. Renaming a property leaves the
        /// stored field name as it was, so a rename must also edit the key strings in both the
        /// getter and the setter.
        /// </summary>
        public string U_ILeadTimeScope
        {
            get { return this.FieldDictionary["U_ILeadTimeScope"].Value; }
            set { this.FieldDictionary["U_ILeadTimeScope"].Value = value; }
        }

        /// <summary>
        /// Unlike the numeric and text fields, this one has no DefaultValue attribute, so tools
        /// that read that metadata see no default for it.
        /// </summary>
        public YesNoType U_ManagInvByWhs
        {
            get { return this.FieldDictionary["U_ManagInvByWhs"].Value; }
            set { this.FieldDictionary["U_ManagInvByWhs"].Value = value; }
        }

        /// <summary>
        /// DefaultValue is only metadata for designers and serializers. It does not put 0 into the
        /// dictionary entry, so the getter returns whatever Value already holds.
        /// </summary>
        [DefaultValue(0d)]
        public double U_MinStock
        {
            get { return this.FieldDictionary["U_MinStock"].Value; }
            set { this.FieldDictionary["U_MinStock"].Value = value; }
        }

        [DefaultValue(0d)]
        public double U_MaxStock
        {
            get { return this.FieldDictionary["U_MaxStock"].Value; }
            set { this.FieldDictionary["U_MaxStock"].Value = value; }
        }

        [DefaultValue(0d)]
        public double U_ReqStock
        {
            get { return this.FieldDictionary["U_ReqStock"].Value; }
            set { this.FieldDictionary["U_ReqStock"].Value = value; }
        }

        /// <summary>
        /// The empty-string default records "" as the unset value for these text fields in that
        /// same metadata. The entry itself still holds whatever was last written to it.
        /// </summary>
        [DefaultValue("")]
        public string U_PlanningMethod
        {
            get { return this.FieldDictionary["U_PlanningMethod"].Value; }
            set { this.FieldDictionary["U_PlanningMethod"].Value = value; }
        }

        [DefaultValue("")]
        public string U_ProcurementMethod
        {
            get { return this.FieldDictionary["U_ProcurementMethod"].Value; }
            set { this.FieldDictionary["U_ProcurementMethod"].Value = value; }
        }

        [DefaultValue("")]
        public string U_ComponentWH
        {
            get { return this.FieldDictionary["U_ComponentWH"].Value; }
            set { this.FieldDictionary["U_ComponentWH"].Value = value; }
        }

        [DefaultValue(0)]
        public int U_OrderInterval
        {
            get { return this.FieldDictionary["U_OrderInterval"].Value; }
            set { this.FieldDictionary["U_OrderInterval"].Value = value; }
        }

        [DefaultValue(0d)]
        public double U_OrderMultiple
        {
            get { return this.FieldDictionary["U_OrderMultiple"].Value; }
            set { this.FieldDictionary["U_OrderMultiple"].Value = value; }
        }

        [DefaultValue(0)]
        public int U_LeadTime
        {
            get { return this.FieldDictionary["U_LeadTime"].Value; }
            set { this.FieldDictionary["U_LeadTime"].Value = value; }
        }

        [DefaultValue(0d)]
        public int U_ToleranceDays
        {
            get { return this.FieldDictionary["U_ToleranceDays"].Value; }
            set { this.FieldDictionary["U_ToleranceDays"].Value = value; }
        }

        [DefaultValue(0d)]
        public double U_MinOrderQty
        {
            get { return this.FieldDictionary["U_MinOrderQty"].Value; }
            set { this.FieldDictionary["U_MinOrderQty"].Value = value; }
        }

        [DefaultValue(0d)]
        public double U_MaxOrderQty
        {
            get { return this.FieldDictionary["U_MaxOrderQty"].Value; }
            set { this.FieldDictionary["U_MaxOrderQty"].Value = value; }
        }

        /// <summary>
        /// These YesNoType flags read and write the dictionary like the other fields. The stored
        /// Value has to be usable as a YesNoType, because the getter returns it as one.
        /// </summary>
        public YesNoType U_ForcePrimaryDemand
        {
            get { return this.FieldDictionary["U_ForcePrimaryDemand"].Value; }
            set { this.FieldDictionary["U_ForcePrimaryDemand"].Value = value; }
        }

        public YesNoType U_UseItmPerPurchUnit
        {
            get { return this.FieldDictionary["U_UseItmPerPurchUnit"].Value; }
            set { this.FieldDictionary["U_UseItmPerPurchUnit"].Value = value; }
        }

        [DefaultValue(0)]
        public int U_InternalLeadTimeTransfer
        {
            get { return this.FieldDictionary["U_InternalLeadTimeTransfer"].Value; }
            set { this.FieldDictionary["U_InternalLeadTimeTransfer"].Value = value; }
        }

        [DefaultValue(0)]
        public int U_PlanerI
        {
            get { return this.FieldDictionary["U_PlanerI"].Value; }
            set { this.FieldDictionary["U_PlanerI"].Value = value; }
        }

        [DefaultValue(0)]
        public int U_PlanerII
        {
            get { return this.FieldDictionary["U_PlanerII"].Value; }
            set { this.FieldDictionary["U_PlanerII"].Value = value; }
        }

        /// <summary>
        /// Each call builds a new ChildBeansEnum over this collection. Separate foreach loops
        /// therefore get their own enumerators rather than sharing one position.
        /// </summary>
        public IEnumerator<IItemDetailsRevisions> GetEnumerator()
        {
            return new ChildBeansEnum<IItemDetailsRevisions>(this);
        }
    }
}
