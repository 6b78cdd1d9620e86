/*
 * Exposes one row of a manufacturing order wizard's order-relations child table as typed
 * properties, each reading and writing the FieldDictionary entry keyed by the same name as the
 * property. Rows are enumerated through ChildBeansEnum. A row counts as filled only through its
 * source line number.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal class ManufacturingOrderWizardOrdersRelations : ChildBeans, IManufacturingOrderWizardOrdersRelations
    {
        /// <summary>
        /// The three constructors hold no logic of their own and only forward their arguments to
        /// the ChildBeans base.
        /// </summary>
        public ManufacturingOrderWizardOrdersRelations(bool master) : base(master)
        {
        }

        public ManufacturingOrderWizardOrdersRelations(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ManufacturingOrderWizardOrdersRelations(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// Wraps this instance in ChildBeansEnum, so foreach yields typed
        /// IManufacturingOrderWizardOrdersRelations rows.
        /// </summary>
        public IEnumerator<IManufacturingOrderWizardOrdersRelations> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderWizardOrdersRelations>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Only U_FromLineNum decides this: a value of 3 gives true, while 0 or a negative value
        /// gives false, whatever the other fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_FromLineNum > 0;
        }
        #region fields

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

        /// <summary>
        /// Object and LogInst have no setter here, so callers can read them but not change them
        /// through this type.
        /// </summary>
        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        public int U_FromLineNum { get { return FieldDictionary["U_FromLineNum"].Value; } set { FieldDictionary["U_FromLineNum"].Value = value; } }

        public int U_ToLineNum { get { return FieldDictionary["U_ToLineNum"].Value; } set { FieldDictionary["U_ToLineNum"].Value = value; } }

        public int U_ToMORLineNum { get { return FieldDictionary["U_ToMORLineNum"].Value; } set { FieldDictionary["U_ToMORLineNum"].Value = value; } }

        public string U_ToLineType { get { return FieldDictionary["U_ToLineType"].Value; } set { FieldDictionary["U_ToLineType"].Value = value; } }

        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }

        public string U_Revision { get { return FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }

        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }

        /// <summary>
        /// The stored field value is returned and assigned as the MORWizardRelationType enum.
        /// </summary>
        public MORWizardRelationType U_RelationType { get { return FieldDictionary["U_RelationType"].Value; } set { FieldDictionary["U_RelationType"].Value = value; } }
        #endregion
    }
}
