/*
 * Exposes rows of a child collection as typed properties. Each property reads and writes a
 * same-named entry in the inherited FieldDictionary, so the property name and the dictionary key
 * must match exactly. Rows point back to a base document through U_BaseEntry, U_BaseLineNum,
 * U_BaseType and U_BaseDocNum, and also carry item, quantity, warehouse, date and status values.
 * The same object can be enumerated as a sequence of rows through ChildBeansEnum. A row counts as
 * filled only when U_BaseEntry is positive.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;


namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    class ManufacturingOrderWizardSalesOrdersLines : ChildBeans, IManufacturingOrderWizardSalesOrdersLines
    {
        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and set no fields
        /// themselves, so any setup of FieldDictionary comes from the base class.
        /// </summary>
        public ManufacturingOrderWizardSalesOrdersLines(bool master) : base(master) { }
        public ManufacturingOrderWizardSalesOrdersLines(ChildBeans childBeans) : base(childBeans) { }

        public ManufacturingOrderWizardSalesOrdersLines(bool master, IUDOBean masterBean) : base(master, masterBean) { }

        /// <summary>
        /// Wraps this instance in ChildBeansEnum to give typed enumeration of the rows.
        /// </summary>
        public IEnumerator<IManufacturingOrderWizardSalesOrdersLines> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderWizardSalesOrdersLines>(this);
        }

        /// <summary>
        /// Delegates to the generic GetEnumerator, so a foreach over either the generic or the
        /// non-generic interface gets the same enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <summary>
        /// Each property below follows this pattern, with the getter and setter using the same
        /// string key, so the compiler cannot catch a misspelled key.
        /// </summary>
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public int U_BaseEntry
        {
            get => FieldDictionary["U_BaseEntry"].Value;
            set => FieldDictionary["U_BaseEntry"].Value = value;
        }

        public int U_BaseLineNum
        {
            get => FieldDictionary["U_BaseLineNum"].Value;
            set => FieldDictionary["U_BaseLineNum"].Value = value;
        }

        public string U_BaseType
        {
            get => FieldDictionary["U_BaseType"].Value;
            set => FieldDictionary["U_BaseType"].Value = value;
        }

        public int U_BaseDocNum
        {
            get => FieldDictionary["U_BaseDocNum"].Value;
            set => FieldDictionary["U_BaseDocNum"].Value = value;
        }

        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }

        public string U_Revision
        {
            get => FieldDictionary["U_Revision"].Value;
            set => FieldDictionary["U_Revision"].Value = value;
        }

        public double U_InvntQty
        {
            get => FieldDictionary["U_InvntQty"].Value;
            set => FieldDictionary["U_InvntQty"].Value = value;
        }

        /// <summary>
        /// No relation between U_InvntQty, U_OpenInvntQty and U_SelectedQty is enforced here, such
        /// as the selected quantity staying within the open quantity.
        /// </summary>
        public double U_OpenInvntQty
        {
            get => FieldDictionary["U_OpenInvntQty"].Value;
            set => FieldDictionary["U_OpenInvntQty"].Value = value;
        }

        public double U_SelectedQty
        {
            get => FieldDictionary["U_SelectedQty"].Value;
            set => FieldDictionary["U_SelectedQty"].Value = value;
        }

        public string U_WhsCode
        {
            get => FieldDictionary["U_WhsCode"].Value;
            set => FieldDictionary["U_WhsCode"].Value = value;
        }

        public string U_CardCode
        {
            get => FieldDictionary["U_CardCode"].Value;
            set => FieldDictionary["U_CardCode"].Value = value;
        }

        public DateTime U_ShipDate
        {
            get => FieldDictionary["U_ShipDate"].Value;
            set => FieldDictionary["U_ShipDate"].Value = value;
        }

        public MORWizardSourceLineStatus U_Status
        {
            get => FieldDictionary["U_Status"].Value;
            set => FieldDictionary["U_Status"].Value = value;
        }

        public string U_Project
        {
            get => FieldDictionary["U_Project"].Value;
            set => FieldDictionary["U_Project"].Value = value;
        }

        /// <summary>
        /// U_DelTime carries the TimeType attribute and U_ShipDate does not, although both are
        /// DateTime values.
        /// </summary>
        [TimeType]
        public DateTime U_DelTime
        {
            get => FieldDictionary["U_DelTime"].Value;
            set => FieldDictionary["U_DelTime"].Value = value;
        }

        /// <summary>
        /// Overrides the base check so that only U_BaseEntry decides whether a row counts. For
        /// example, U_BaseEntry 15 returns true, while 0 or -1 returns false even if U_ItemCode or
        /// the quantities are set.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_BaseEntry > 0;
        }

    }
}
