/*
 * Models a record with the code and table name CT_WMS_OPKI as a UDOBean. Its typed properties read
 * and write entries of the inherited FieldDictionary by field name. It owns one child collection
 * of detail rows, which the constructor registers under the key InstructionDetails and maps from
 * the child table name CT_WMS_PKI1. The InstructionDetails property then reaches those rows
 * through the same key, so all three uses of that key must stay in step.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard
{
    public class PackagingInstruction : UDOBean, IPackagingInstruction        
    {
        public PackagingInstruction() : base()
        {
            // Childs must be assigned before the Add below, which inserts into it.
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_WMS_OPKI";
            TableName = "CT_WMS_OPKI";
            // The detail collection is built with master set to true and this record as its base
            // UDO.
            Childs.Add("InstructionDetails", new PackagingInstructionDetails(true,this));
            ChildDictionary = new Dictionary<string, string>();
            // The value must equal the Childs key used above so that a lookup by child table name
            // lands on the registered collection.
            ChildDictionary.Add("CT_WMS_PKI1", "InstructionDetails");
        }

        /// <summary>
        /// Each getter casts the stored object, so a missing key throws KeyNotFoundException and a
        /// value of another type throws InvalidCastException.
        /// </summary>
        public String Code { get { return (String)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public String Name { get { return (String)FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        /// <summary>
        /// DocEntry, Canceled and Transfered have no setter here, so this class only reads them.
        /// </summary>
        public Int32 DocEntry { get { return (Int32)FieldDictionary["DocEntry"].Value; } }
        public String Canceled { get { return (String)FieldDictionary["Canceled"].Value; } }
        public String Transfered { get { return (String)FieldDictionary["Transfered"].Value; } }
        public String Object { get { return (String)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public Int32 LogInst { get { return (Int32)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public Int32 UserSign { get { return (Int32)FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        /// <summary>
        /// A null stored date reads as DateTime.MinValue instead of failing the unboxing cast.
        /// UpdateDate and UpdateTime below have no such fallback and throw on null.
        /// </summary>
        public DateTime CreateDate { get { return (DateTime)(FieldDictionary["CreateDate"].Value ?? DateTime.MinValue); } set { FieldDictionary["CreateDate"].Value = value; } }
        
        [TimeType()]
        public DateTime CreateTime { get { return (DateTime)(FieldDictionary["CreateTime"].Value ?? DateTime.MinValue); } set { FieldDictionary["CreateTime"].Value = value; } }
        
        public DateTime UpdateDate { get { return (DateTime)FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        
        [TimeType()]
        public DateTime UpdateTime { get { return (DateTime)FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public String DataSource { get { return (String)FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }
        public String U_IsSU { get { return (String)FieldDictionary["U_IsSU"].Value; } set { FieldDictionary["U_IsSU"].Value = value; } }
        public String U_ContainerId { get { return (String)FieldDictionary["U_ContainerId"].Value; } set { FieldDictionary["U_ContainerId"].Value = value; } }
        public double U_MaxPackSize { get { return (double)FieldDictionary["U_MaxPackSize"].Value; } set { FieldDictionary["U_MaxPackSize"].Value = value; } }
        public String U_PackRule { get { return (String)FieldDictionary["U_PackRule"].Value; } set { FieldDictionary["U_PackRule"].Value = value; } }
        public String U_Description { get { return (String)FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        
        
        /// <summary>
        /// The as cast yields null when CurrentChild is not an IPackagingInstructionDetails. The
        /// setter replaces the current child of the registered collection.
        /// </summary>
        public IPackagingInstructionDetails InstructionDetails { get { return Childs["InstructionDetails"].CurrentChild as IPackagingInstructionDetails; } set { Childs["InstructionDetails"].CurrentChild = value; } }

    }
}
