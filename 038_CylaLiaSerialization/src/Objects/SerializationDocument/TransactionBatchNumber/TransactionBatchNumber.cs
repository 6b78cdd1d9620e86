/*
 * Maps one record of a UDOBean-based table onto typed properties, each of which reads and writes
 * the inherited FieldDictionary entry under its column name. The constructor sets the object code
 * and table name and starts with empty child collections. Before a record is added, BeforeAdd
 * generates a fresh Code, copies it into Name and then hands over to the base class.
 * DSNumOfRelatedSN is not stored in a field: it is computed on each read by a static helper, from
 * the batch's base entry, distribution number and item code. Nothing else in the class holds state
 * beyond what the base class and FieldDictionary keep.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using static CylaLia.Serialization.Tools.Tools;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber
{
    public class TransactionBatchNumber : UDOBean, ITransactionBatchNumber
    {
        /// <summary>
        /// Both child collections start empty, so this bean registers no child tables of its own.
        /// UDOCode and TableName are fixed string constants that the base class works with for
        /// every instance.
        /// </summary>
        public TransactionBatchNumber()
        {
            this.Childs = new Dictionary<string, ChildBeans>();
            this.UDOCode = "CT_SR_Doc_BN";
            this.TableName = "CT_SR_OSDB";
            this.ChildDictionary = new Dictionary<string, string>();
        }
        /// <summary>
        /// The code generator runs before base.BeforeAdd, so any base-class step that follows
        /// already sees the filled Code and Name. Name is set to the same generated string as Code,
        /// so the two match on every newly added record. The method returns whatever base.BeforeAdd
        /// returns.
        /// </summary>
        protected override bool BeforeAdd()
        {
            string nextCode = new UDOCodeGeneratorEx(this, true, "Code").NextCode();
            this.Code = nextCode;
            this.Name = nextCode;
            return base.BeforeAdd();
        }
        #region Properties

        /// <summary>
        /// Every property below uses the same pattern: it indexes FieldDictionary by a literal
        /// column name and returns or assigns its Value. That Value converts to int, string, double
        /// or DateTime without an explicit cast. A key spelled differently from the column it
        /// stands for breaks only that one property.
        /// </summary>
        public string Code
        { get { return this.FieldDictionary["Code"].Value; } set { this.FieldDictionary["Code"].Value = value; } }
        public string Name
        { get { return this.FieldDictionary["Name"].Value; } set { this.FieldDictionary["Name"].Value = value; } }
        /// <summary>
        /// DocEntry, Canceled and Transfered have getters only. Code can read these three columns
        /// through this bean but cannot change them.
        /// </summary>
        public int DocEntry
        { get { return this.FieldDictionary["DocEntry"].Value; } }
        public string Canceled
        { get { return this.FieldDictionary["Canceled"].Value; } }
        public string Transfered
        { get { return this.FieldDictionary["Transfered"].Value; } }
        public string Object
        { get { return this.FieldDictionary["Object"].Value; } set { this.FieldDictionary["Object"].Value = value; } }
        public int LogInst
        { get { return this.FieldDictionary["LogInst"].Value; } set { this.FieldDictionary["LogInst"].Value = value; } }
        public int UserSign
        { get { return this.FieldDictionary["UserSign"].Value; } set { this.FieldDictionary["UserSign"].Value = value; } }
        /// <summary>
        /// The null-coalescing fallback means an unset creation date reads as DateTime.MinValue
        /// instead of null. Callers can therefore compare it against MinValue to detect "not set".
        /// </summary>
        public DateTime CreateDate
        { get { return this.FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; } set { this.FieldDictionary["CreateDate"].Value = value; } }
        /// <summary>
        /// CreateTime is a DateTime marked with the TimeType attribute and stored in its own
        /// column, separate from CreateDate. It falls back to DateTime.MinValue in the same way
        /// when the stored value is null.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        { get { return this.FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; } set { this.FieldDictionary["CreateTime"].Value = value; } }
        /// <summary>
        /// UpdateDate and UpdateTime return the stored Value directly, with no DateTime.MinValue
        /// fallback like the one CreateDate and CreateTime use.
        /// </summary>
        public DateTime UpdateDate
        { get { return this.FieldDictionary["UpdateDate"].Value; } set { this.FieldDictionary["UpdateDate"].Value = value; } }
        [TimeType]
        public DateTime UpdateTime
        { get { return this.FieldDictionary["UpdateTime"].Value; } set { this.FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource
        { get { return this.FieldDictionary["DataSource"].Value; } set { this.FieldDictionary["DataSource"].Value = value; } }
        public string U_ItemCode
        { get { return this.FieldDictionary["U_ItemCode"].Value; } set { this.FieldDictionary["U_ItemCode"].Value = value; } }
        public int U_SysNumber
        { get { return this.FieldDictionary["U_SysNumber"].Value; } set { this.FieldDictionary["U_SysNumber"].Value = value; } }
        public DateTime U_VndDate
        { get { return this.FieldDictionary["U_VndDate"].Value; } set { this.FieldDictionary["U_VndDate"].Value = value; } }
        public DateTime U_ExpiryDate
        { get { return this.FieldDictionary["U_ExpiryDate"].Value; } set { this.FieldDictionary["U_ExpiryDate"].Value = value; } }
        public DateTime U_ExpiryTime
        { get { return this.FieldDictionary["U_ExpiryTime"].Value; } set { this.FieldDictionary["U_ExpiryTime"].Value = value; } }
        public DateTime U_ConsDate
        { get { return this.FieldDictionary["U_ConsDate"].Value; } set { this.FieldDictionary["U_ConsDate"].Value = value; } }
        public DateTime U_LstInDate
        { get { return this.FieldDictionary["U_LstInDate"].Value; } set { this.FieldDictionary["U_LstInDate"].Value = value; } }
        public DateTime U_InDate
        { get { return this.FieldDictionary["U_InDate"].Value; } set { this.FieldDictionary["U_InDate"].Value = value; } }
        public DateTime U_NxtInDate
        { get { return this.FieldDictionary["U_NxtInDate"].Value; } set { this.FieldDictionary["U_NxtInDate"].Value = value; } }
        public DateTime U_WExDate
        { get { return this.FieldDictionary["U_WExDate"].Value; } set { this.FieldDictionary["U_WExDate"].Value = value; } }
        public DateTime U_WCoDate
        { get { return this.FieldDictionary["U_WCoDate"].Value; } set { this.FieldDictionary["U_WCoDate"].Value = value; } }
        public int U_BaseEntry
        { get { return this.FieldDictionary["U_BaseEntry"].Value; } set { this.FieldDictionary["U_BaseEntry"].Value = value; } }
        public string U_BaseType
        { get { return this.FieldDictionary["U_BaseType"].Value; } set { this.FieldDictionary["U_BaseType"].Value = value; } }
        public int U_MnfDocEntry
        { get { return this.FieldDictionary["U_MnfDocEntry"].Value; } set { this.FieldDictionary["U_MnfDocEntry"].Value = value; } }
        /// <summary>
        /// U_DistNumber also acts as the gate for DSNumOfRelatedSN below. If this value is null or
        /// empty, that count is 0 and no lookup happens.
        /// </summary>
        public string U_DistNumber
        { get { return this.FieldDictionary["U_DistNumber"].Value; } set { this.FieldDictionary["U_DistNumber"].Value = value; } }
        public string U_SupNumber
        { get { return this.FieldDictionary["U_SupNumber"].Value; } set { this.FieldDictionary["U_SupNumber"].Value = value; } }
        public string U_LotNumber
        { get { return this.FieldDictionary["U_LotNumber"].Value; } set { this.FieldDictionary["U_LotNumber"].Value = value; } }
        public string U_Revision
        { get { return this.FieldDictionary["U_Revision"].Value; } set { this.FieldDictionary["U_Revision"].Value = value; } }
        public string U_RevisionDesc
        { get { return this.FieldDictionary["U_RevisionDesc"].Value; } set { this.FieldDictionary["U_RevisionDesc"].Value = value; } }
        public DateTime U_AdmDate
        { get { return this.FieldDictionary["U_AdmDate"].Value; } set { this.FieldDictionary["U_AdmDate"].Value = value; } }
        public string U_Notes
        { get { return this.FieldDictionary["U_Notes"].Value; } set { this.FieldDictionary["U_Notes"].Value = value; } }
        public string U_MnfSerial
        { get { return this.FieldDictionary["U_MnfSerial"].Value; } set { this.FieldDictionary["U_MnfSerial"].Value = value; } }
        public string U_Status
        { get { return this.FieldDictionary["U_Status"].Value; } set { this.FieldDictionary["U_Status"].Value = value; } }
        public string U_QCStatus
        { get { return this.FieldDictionary["U_QCStatus"].Value; } set { this.FieldDictionary["U_QCStatus"].Value = value; } }
        public string U_QCAction
        { get { return this.FieldDictionary["U_QCAction"].Value; } set { this.FieldDictionary["U_QCAction"].Value = value; } }
        public DateTime U_QCSDate
        { get { return this.FieldDictionary["U_QCSDate"].Value; } set { this.FieldDictionary["U_QCSDate"].Value = value; } }
        public DateTime U_QCADate
        { get { return this.FieldDictionary["U_QCADate"].Value; } set { this.FieldDictionary["U_QCADate"].Value = value; } }
        /// <summary>
        /// Cost is the only double-typed column on this bean. The value read from FieldDictionary
        /// must convert to double.
        /// </summary>
        public double Cost
        { get { return this.FieldDictionary["Cost"].Value; } set { this.FieldDictionary["Cost"].Value = value; } }
        public string U_Remarks
        { get { return this.FieldDictionary["U_Remarks"].Value; } set { this.FieldDictionary["U_Remarks"].Value = value; } }
        public DateTime U_BestBefDate
        { get { return this.FieldDictionary["U_BestBefDate"].Value; } set { this.FieldDictionary["U_BestBefDate"].Value = value; } }
        public string U_Origin
        { get { return this.FieldDictionary["U_Origin"].Value; } set { this.FieldDictionary["U_Origin"].Value = value; } }
        public string U_AncestorsSignature
        { get { return this.FieldDictionary["U_AncestorsSignature"].Value; } set { this.FieldDictionary["U_AncestorsSignature"].Value = value; } }


        /// <summary>
        /// The result is recomputed on every read, and nothing is cached. Each read calls
        /// SerializationTools.CountSerializationDocumentSerialNumbersForBatch with Token,
        /// U_BaseEntry, U_DistNumber and U_ItemCode, and each of those values is itself read fresh
        /// from FieldDictionary. Because the property is virtual, a derived bean can replace how
        /// the count is obtained.
        /// </summary>
        public virtual int DSNumOfRelatedSN
        { get {
                // The helper is called only when a distribution number is present. For example,
                // with U_DistNumber = "" or null the getter returns 0 straight away. With
                // U_DistNumber = "B001" it passes "B001", together with the current base entry and
                // item code, to the helper and returns its count.
                if (!(string.IsNullOrEmpty(this.U_DistNumber)))
                    return SerializationTools.CountSerializationDocumentSerialNumbersForBatch(this.Token,U_BaseEntry,U_DistNumber,U_ItemCode);
                else
                    return 0;
            } }


        #endregion
    }
}
