/*
 * Wraps one bulk change operation row, reading and writing its user-defined fields through the
 * inherited FieldDictionary keyed by field name. Enumeration yields the child beans typed as
 * IBulkChangeOperations. IsRowFilled decides from the operation and routing codes whether a row
 * counts. The DS_ properties turn stored codes into display names through Technology lookups that
 * use the bean's Token.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [Log]
    internal class BulkChangeOperations : BillOfMaterialRoutingOperations, IBulkChangeOperations
    {
        /// <summary>
        /// Each constructor only forwards its arguments to the matching base constructor.
        /// </summary>
        public BulkChangeOperations(bool master) : base(master) { }
        public BulkChangeOperations(ChildBeans childBeans) : base(childBeans) { }
        public BulkChangeOperations(bool master, IUDOBean masterBean) : base(master, masterBean) { }
        /// <summary>
        /// Read-only; the string cast means a stored value of another type throws
        /// InvalidCastException.
        /// </summary>
        public string U_BomCode { [Log] get { return (string)FieldDictionary["U_BomCode"].Value; } }
        public string U_RevCode { [Log] get { return (string)FieldDictionary["U_RevCode"].Value; } }

        [Log]
        public new IEnumerator<IBulkChangeOperations> GetEnumerator()
        {
            // Hides the base enumerator so callers get rows typed as IBulkChangeOperations, built
            // over this bean.
            return new ChildBeansEnum<IBulkChangeOperations>(this);
        }

        [Log]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration delegates to the generic one so both walk the same rows.
            return GetEnumerator();
        }

        /// <summary>
        ///     Check if the new row is filled. Row is filled when Operation and Routing are set. Not set if code is blank. It makes this record skipped while updating in the system
        /// </summary>
        /// <returns> either true of false depending on the criteria</returns>

        [Log]
        public override bool IsRowFilled()
        {
            // Both codes are required: a row with an operation code but a blank routing code
            // returns false.
            if (String.IsNullOrEmpty(U_OprCode) || String.IsNullOrEmpty(U_RtgCode)) return false;
            else return true;
        }

        [Log]
        public override void InitChild()
        {
            // Adds nothing of its own; all initialisation happens in the base class.
            base.InitChild();
        }



        /// <summary>
        /// Unboxing to int requires the stored value to be a boxed int; null or another type
        /// throws.
        /// </summary>
        [Log]
        public int U_BCBaseLineNum { get { return (int)FieldDictionary["U_BCBaseLineNum"].Value; } set { FieldDictionary["U_BCBaseLineNum"].Value = value; } }

        [Log]
        public string U_BCBOMCode { get { return (string)FieldDictionary["U_BCBOMCode"].Value; } set { FieldDictionary["U_BCBOMCode"].Value = value; } }
        [Log]



        public string U_BCBOMItemCode { get { return (string)FieldDictionary["U_BCBOMItemCode"].Value; } set { FieldDictionary["U_BCBOMItemCode"].Value = value; } }

        [Log]
        public string U_BCBOMRevision { get { return (string)FieldDictionary["U_BCBOMRevision"].Value; } set { FieldDictionary["U_BCBOMRevision"].Value = value; } }

        [Log]
        public string U_BCNewOprCode { get { return (string)FieldDictionary["U_BCNewOprCode"].Value; } set { FieldDictionary["U_BCNewOprCode"].Value = value; } }
        [Log]

        public string DS_NewOperationName
        {
            get
            {
                // A blank new operation code returns an empty name without calling the lookup.
                if (String.IsNullOrEmpty(U_BCNewOprCode))
                    return string.Empty;

                return Technology.GetOperationName(Token, U_BCNewOprCode);
            }
        }

        [Log]
        public string DS_RtgName
        {
            get
            {
                // Same guard as above, applied to the inherited routing code.
                if (String.IsNullOrEmpty(U_RtgCode))
                    return string.Empty;
                return Technology.GetRoutingName(Token, U_RtgCode);
            }
        }

        /// <summary>
        /// This flag and the two below unbox the stored value directly to YesNoType.
        /// </summary>
        [Log]
        public YesNoType U_BCSelected { get { return (YesNoType)FieldDictionary["U_BCSelected"].Value; } set { FieldDictionary["U_BCSelected"].Value = value; } }

        [Log]
        public YesNoType U_BCIsNew { get { return (YesNoType)FieldDictionary["U_BCIsNew"].Value; } set { FieldDictionary["U_BCIsNew"].Value = value; } }

        [Log]
        public YesNoType U_BCToDelete { get { return (YesNoType)FieldDictionary["U_BCToDelete"].Value; } set { FieldDictionary["U_BCToDelete"].Value = value; } }
        /// <summary>
        /// Holds a single string; the property does no parsing or checking of its content.
        /// </summary>
        [Log]

        public string U_BCChangedFields { get { return (string)FieldDictionary["U_BCChangedFields"].Value; } set { FieldDictionary["U_BCChangedFields"].Value = value; } }
    }
}
