/*
 * Holds the detail rows of a packaging instruction as a ChildBeans collection. Each row's fields
 * are exposed through typed properties over the inherited FieldDictionary, and callers can iterate
 * the rows as IPackagingInstructionDetails. The constructor taking a bool and a UDOBean is the one
 * the parent record uses to attach this collection to itself. The other two constructors pass
 * straight through to the base.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard
{
    internal class PackagingInstructionDetails : ChildBeans, IPackagingInstructionDetails    {

        public PackagingInstructionDetails() : base() { }
        public PackagingInstructionDetails(ChildBeans childBeans) : base(childBeans) { }

        public PackagingInstructionDetails(bool master, UDOBean baseUdo) : base(master, baseUdo) { }

        public String Code { get { return (String)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        /// <summary>
        /// LineId is unboxed as Int32, so a null or differently typed stored value throws instead
        /// of reading as zero.
        /// </summary>
        public Int32 LineId { get { return (Int32)FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public String Object { get { return (String)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public Int32 LogInst { get { return (Int32)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public Int32 U_Layer { get { return (Int32)FieldDictionary["U_Layer"].Value; } set { FieldDictionary["U_Layer"].Value = value; } }
        /// <summary>
        /// U_Count is a Double while U_Layer is an Int32, so each must be stored boxed as that
        /// exact type for its cast to succeed.
        /// </summary>
        public Double U_Count { get { return (Double)FieldDictionary["U_Count"].Value; } set { FieldDictionary["U_Count"].Value = value; } }
        public String U_IsSU { get { return (String)FieldDictionary["U_IsSU"].Value; } set { FieldDictionary["U_IsSU"].Value = value; } }
        public String U_ContainerId { get { return (String)FieldDictionary["U_ContainerId"].Value; } set { FieldDictionary["U_ContainerId"].Value = value; } }
        public String U_OnDocument { get { return (String)FieldDictionary["U_OnDocument"].Value; } set { FieldDictionary["U_OnDocument"].Value = value; } }
        public String U_PackRule { get { return (String)FieldDictionary["U_PackRule"].Value; } set { FieldDictionary["U_PackRule"].Value = value; } }
        public String U_Description { get { return (String)FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// The typed enumerator wraps this collection in a ChildBeansEnum. The non-generic
        /// GetEnumerator above forwards to it, so foreach works through either interface.
        /// </summary>
        public IEnumerator<IPackagingInstructionDetails> GetEnumerator()
        {
            return new ChildBeansEnum<IPackagingInstructionDetails>(this);
        }
        #endregion
        /// <summary>
        /// Returns true for every row, whatever its field values hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return true;
        }
    }
}
