/*
 * Maps one row of a user-defined table onto typed properties and guards its creation. Each
 * property reads or writes an entry of the inherited FieldDictionary, keyed by the exact column
 * name. When the row is added, BeforeAdd first queries for an existing row with direction "Out"
 * and the same item code, serial and revision, and throws if one is found. Only after that check
 * passes does it generate a new code, copy it into both Code and Name, and hand over to the base
 * add logic.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber
{
    /// <summary>
    /// Bean for one table row, built on UDOBean, which supplies FieldDictionary, Token and the
    /// BeforeAdd hook. Apart from the constructor and the add-time check, each member is a
    /// pass-through to FieldDictionary and keeps no state of its own.
    /// </summary>
    public class TransactionSerialNumber : UDOBean, ITransactionSerialNumber
    {
        /// <summary>
        /// Starts with empty Childs and ChildDictionary, so no child tables are registered. UDOCode
        /// and TableName fix which object and table this bean binds to. UDOCode is also passed into
        /// the duplicate-serial exception.
        /// </summary>
        public TransactionSerialNumber()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_Doc_SN";
            // The duplicate query names this table as "@CT_SR_OSDS", with a leading "@", while
            // this property holds it without one.
            TableName = "CT_SR_OSDS";
            ChildDictionary = new Dictionary<string, string>();
        }
        /// <summary>
        /// The order matters: the duplicate check runs first, so a rejected add throws before any
        /// code is generated and before base.BeforeAdd runs. The result returned is whatever the
        /// base hook returns.
        /// </summary>
        protected override bool BeforeAdd()
        {
            CheckIsSerialAlreadyExist();
            // The generator is given this bean, a flag and the field name "Code". Its result
            // becomes both the key and the display name.
            var code = new UDOCodeGeneratorEx(this, true, "Code").NextCode();

            Code = code;
            // Name always equals Code for rows added through this path.
            Name = code;
            return base.BeforeAdd();
        }
        /// <summary>
        /// Looks up the Code column in rows where four fields match. Direction is the literal
        /// "Out", not this row's U_Direction. The other three are this row's U_ItemCode, U_SN and
        /// U_Revision. For example, if a stored row has Out, item A, serial 1, revision R1, then
        /// adding any row with item A, serial 1, revision R1 throws. If the stored row's direction
        /// were anything other than "Out", the add would pass.
        /// </summary>
        private void CheckIsSerialAlreadyExist()
        {
            var token = Token;
            // The three compared properties must be set before Add. Whatever values they hold at
            // that point, including null, are passed into the query as they are.
            var ExistSerialDocument =(string) QueryManager.ExecuteSimpleQuery<string>(token,
                "@CT_SR_OSDS",
                "Code",
                new string[] { "U_Direction", "U_ItemCode", "U_SN", "U_Revision" },
                new object[] { "Out", U_ItemCode, U_SN, U_Revision }

                );
            // A null or empty result means no matching row. Any other returned Code aborts the
            // add.
            if (!string.IsNullOrEmpty(ExistSerialDocument))
            {
                throw new UDOException("This Serial Number already exist in DB", UDOCode);
            }
        }
        /// <summary>
        /// Every property below reads or writes FieldDictionary by key. Renaming a property does
        /// not change the column it binds to, but changing the key string does.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        /// <summary>
        /// DocEntry, Canceled and Transfered have no setter, so they can be read but not assigned
        /// through this class.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
        public string Canceled { get => FieldDictionary["Canceled"].Value; }
        public string Transfered { get => FieldDictionary["Transfered"].Value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
        /// <summary>
        /// A null stored value reads as DateTime.MinValue instead of going through the plain
        /// conversion, and the same holds for CreateTime. UpdateDate and UpdateTime have no such
        /// fallback.
        /// </summary>
        public DateTime CreateDate { get => FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; set => FieldDictionary["CreateDate"].Value = value; }
        /// <summary>
        /// CreateTime and UpdateTime carry the TimeType attribute. CreateDate, UpdateDate and the
        /// U_TAttr fields do not.
        /// </summary>
        [TimeType]
        public DateTime CreateTime { get => FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; set => FieldDictionary["CreateTime"].Value = value; }
        public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
        [TimeType]
        public DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        /// <summary>
        /// U_BaseEntry and U_BaseDocEntry are separate columns, each typed int.
        /// </summary>
        public int U_BaseEntry { get => FieldDictionary["U_BaseEntry"].Value; set => FieldDictionary["U_BaseEntry"].Value = value; }
        public int U_BaseDocEntry { get => FieldDictionary["U_BaseDocEntry"].Value; set => FieldDictionary["U_BaseDocEntry"].Value = value; }
        /// <summary>
        /// This value is stored with the row but plays no part in the duplicate check, which always
        /// compares against "Out".
        /// </summary>
        public string U_Direction { get => FieldDictionary["U_Direction"].Value; set => FieldDictionary["U_Direction"].Value = value; }
        public string U_Confirm { get => FieldDictionary["U_Confirm"].Value; set => FieldDictionary["U_Confirm"].Value = value; }
        public string U_Accepted { get => FieldDictionary["U_Accepted"].Value; set => FieldDictionary["U_Accepted"].Value = value; }
        /// <summary>
        /// U_ItemCode, U_Revision and U_SN are the three row values that CheckIsSerialAlreadyExist
        /// compares.
        /// </summary>
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }
        public string U_DistNumber { get => FieldDictionary["U_DistNumber"].Value; set => FieldDictionary["U_DistNumber"].Value = value; }
        /// <summary>
        /// U_SSCC and U_ToSSCC are separate string columns, each read and written independently.
        /// </summary>
        public string U_SSCC { get => FieldDictionary["U_SSCC"].Value; set => FieldDictionary["U_SSCC"].Value = value; }
        public string U_ToSSCC { get => FieldDictionary["U_ToSSCC"].Value; set => FieldDictionary["U_ToSSCC"].Value = value; }
        public string U_SN { get => FieldDictionary["U_SN"].Value; set => FieldDictionary["U_SN"].Value = value; }
        public string U_SNSourceCode { get => FieldDictionary["U_SNSourceCode"].Value; set => FieldDictionary["U_SNSourceCode"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_BinCode { get => FieldDictionary["U_BinCode"].Value; set => FieldDictionary["U_BinCode"].Value = value; }
        public string U_STempl { get => FieldDictionary["U_STempl"].Value; set => FieldDictionary["U_STempl"].Value = value; }
        public string U_PoolCode { get => FieldDictionary["U_PoolCode"].Value; set => FieldDictionary["U_PoolCode"].Value = value; }
        /// <summary>
        /// U_Status, U_LStatus and U_PStatus are int-typed columns, and nothing in this class
        /// restricts their values.
        /// </summary>
        public int U_Status { get => FieldDictionary["U_Status"].Value; set => FieldDictionary["U_Status"].Value = value; }
        public int U_LStatus { get => FieldDictionary["U_LStatus"].Value; set => FieldDictionary["U_LStatus"].Value = value; }
        public int U_PStatus { get => FieldDictionary["U_PStatus"].Value; set => FieldDictionary["U_PStatus"].Value = value; }
        public DateTime U_ProdDate { get => FieldDictionary["U_ProdDate"].Value; set => FieldDictionary["U_ProdDate"].Value = value; }
        /// <summary>
        /// Stored and returned as a plain string, with no processing here.
        /// </summary>
        public string U_AncestorsSignature { get => FieldDictionary["U_AncestorsSignature"].Value; set => FieldDictionary["U_AncestorsSignature"].Value = value; }
        /// <summary>
        /// Ten numbered string attributes, U_SAttr1 to U_SAttr10, begin a set of five groups of
        /// ten, one group each for string, date, time, int and double values.
        /// </summary>
        public string U_SAttr1 { get => FieldDictionary["U_SAttr1"].Value; set => FieldDictionary["U_SAttr1"].Value = value; }
        public string U_SAttr2 { get => FieldDictionary["U_SAttr2"].Value; set => FieldDictionary["U_SAttr2"].Value = value; }
        public string U_SAttr3 { get => FieldDictionary["U_SAttr3"].Value; set => FieldDictionary["U_SAttr3"].Value = value; }
        public string U_SAttr4 { get => FieldDictionary["U_SAttr4"].Value; set => FieldDictionary["U_SAttr4"].Value = value; }
        public string U_SAttr5 { get => FieldDictionary["U_SAttr5"].Value; set => FieldDictionary["U_SAttr5"].Value = value; }
        public string U_SAttr6 { get => FieldDictionary["U_SAttr6"].Value; set => FieldDictionary["U_SAttr6"].Value = value; }
        public string U_SAttr7 { get => FieldDictionary["U_SAttr7"].Value; set => FieldDictionary["U_SAttr7"].Value = value; }
        public string U_SAttr8 { get => FieldDictionary["U_SAttr8"].Value; set => FieldDictionary["U_SAttr8"].Value = value; }
        public string U_SAttr9 { get => FieldDictionary["U_SAttr9"].Value; set => FieldDictionary["U_SAttr9"].Value = value; }
        public string U_SAttr10 { get => FieldDictionary["U_SAttr10"].Value; set => FieldDictionary["U_SAttr10"].Value = value; }
        /// <summary>
        /// Ten date-typed attributes with no null fallback, unlike CreateDate.
        /// </summary>
        public DateTime U_DAttr1 { get => FieldDictionary["U_DAttr1"].Value; set => FieldDictionary["U_DAttr1"].Value = value; }
        public DateTime U_DAttr2 { get => FieldDictionary["U_DAttr2"].Value; set => FieldDictionary["U_DAttr2"].Value = value; }
        public DateTime U_DAttr3 { get => FieldDictionary["U_DAttr3"].Value; set => FieldDictionary["U_DAttr3"].Value = value; }
        public DateTime U_DAttr4 { get => FieldDictionary["U_DAttr4"].Value; set => FieldDictionary["U_DAttr4"].Value = value; }
        public DateTime U_DAttr5 { get => FieldDictionary["U_DAttr5"].Value; set => FieldDictionary["U_DAttr5"].Value = value; }
        public DateTime U_DAttr6 { get => FieldDictionary["U_DAttr6"].Value; set => FieldDictionary["U_DAttr6"].Value = value; }
        public DateTime U_DAttr7 { get => FieldDictionary["U_DAttr7"].Value; set => FieldDictionary["U_DAttr7"].Value = value; }
        public DateTime U_DAttr8 { get => FieldDictionary["U_DAttr8"].Value; set => FieldDictionary["U_DAttr8"].Value = value; }
        public DateTime U_DAttr9 { get => FieldDictionary["U_DAttr9"].Value; set => FieldDictionary["U_DAttr9"].Value = value; }
        public DateTime U_DAttr10 { get => FieldDictionary["U_DAttr10"].Value; set => FieldDictionary["U_DAttr10"].Value = value; }
        /// <summary>
        /// The time attributes are typed DateTime like the date group, but without the TimeType
        /// attribute that CreateTime has.
        /// </summary>
        public DateTime U_TAttr1 { get => FieldDictionary["U_TAttr1"].Value; set => FieldDictionary["U_TAttr1"].Value = value; }
        public DateTime U_TAttr2 { get => FieldDictionary["U_TAttr2"].Value; set => FieldDictionary["U_TAttr2"].Value = value; }
        public DateTime U_TAttr3 { get => FieldDictionary["U_TAttr3"].Value; set => FieldDictionary["U_TAttr3"].Value = value; }
        public DateTime U_TAttr4 { get => FieldDictionary["U_TAttr4"].Value; set => FieldDictionary["U_TAttr4"].Value = value; }
        public DateTime U_TAttr5 { get => FieldDictionary["U_TAttr5"].Value; set => FieldDictionary["U_TAttr5"].Value = value; }
        public DateTime U_TAttr6 { get => FieldDictionary["U_TAttr6"].Value; set => FieldDictionary["U_TAttr6"].Value = value; }
        public DateTime U_TAttr7 { get => FieldDictionary["U_TAttr7"].Value; set => FieldDictionary["U_TAttr7"].Value = value; }
        public DateTime U_TAttr8 { get => FieldDictionary["U_TAttr8"].Value; set => FieldDictionary["U_TAttr8"].Value = value; }
        public DateTime U_TAttr9 { get => FieldDictionary["U_TAttr9"].Value; set => FieldDictionary["U_TAttr9"].Value = value; }
        public DateTime U_TAttr10 { get => FieldDictionary["U_TAttr10"].Value; set => FieldDictionary["U_TAttr10"].Value = value; }
        /// <summary>
        /// Ten int-typed attributes, converted from the stored field value on read.
        /// </summary>
        public int U_IAttr1 { get => FieldDictionary["U_IAttr1"].Value; set => FieldDictionary["U_IAttr1"].Value = value; }
        public int U_IAttr2 { get => FieldDictionary["U_IAttr2"].Value; set => FieldDictionary["U_IAttr2"].Value = value; }
        public int U_IAttr3 { get => FieldDictionary["U_IAttr3"].Value; set => FieldDictionary["U_IAttr3"].Value = value; }
        public int U_IAttr4 { get => FieldDictionary["U_IAttr4"].Value; set => FieldDictionary["U_IAttr4"].Value = value; }
        public int U_IAttr5 { get => FieldDictionary["U_IAttr5"].Value; set => FieldDictionary["U_IAttr5"].Value = value; }
        public int U_IAttr6 { get => FieldDictionary["U_IAttr6"].Value; set => FieldDictionary["U_IAttr6"].Value = value; }
        public int U_IAttr7 { get => FieldDictionary["U_IAttr7"].Value; set => FieldDictionary["U_IAttr7"].Value = value; }
        public int U_IAttr8 { get => FieldDictionary["U_IAttr8"].Value; set => FieldDictionary["U_IAttr8"].Value = value; }
        public int U_IAttr9 { get => FieldDictionary["U_IAttr9"].Value; set => FieldDictionary["U_IAttr9"].Value = value; }
        public int U_IAttr10 { get => FieldDictionary["U_IAttr10"].Value; set => FieldDictionary["U_IAttr10"].Value = value; }
        /// <summary>
        /// The last group holds ten double-typed numeric attributes, ending the property list.
        /// </summary>
        public double U_NAttr1 { get => FieldDictionary["U_NAttr1"].Value; set => FieldDictionary["U_NAttr1"].Value = value; }
        public double U_NAttr2 { get => FieldDictionary["U_NAttr2"].Value; set => FieldDictionary["U_NAttr2"].Value = value; }
        public double U_NAttr3 { get => FieldDictionary["U_NAttr3"].Value; set => FieldDictionary["U_NAttr3"].Value = value; }
        public double U_NAttr4 { get => FieldDictionary["U_NAttr4"].Value; set => FieldDictionary["U_NAttr4"].Value = value; }
        public double U_NAttr5 { get => FieldDictionary["U_NAttr5"].Value; set => FieldDictionary["U_NAttr5"].Value = value; }
        public double U_NAttr6 { get => FieldDictionary["U_NAttr6"].Value; set => FieldDictionary["U_NAttr6"].Value = value; }
        public double U_NAttr7 { get => FieldDictionary["U_NAttr7"].Value; set => FieldDictionary["U_NAttr7"].Value = value; }
        public double U_NAttr8 { get => FieldDictionary["U_NAttr8"].Value; set => FieldDictionary["U_NAttr8"].Value = value; }
        public double U_NAttr9 { get => FieldDictionary["U_NAttr9"].Value; set => FieldDictionary["U_NAttr9"].Value = value; }
        public double U_NAttr10 { get => FieldDictionary["U_NAttr10"].Value; set => FieldDictionary["U_NAttr10"].Value = value; }

    }
}
