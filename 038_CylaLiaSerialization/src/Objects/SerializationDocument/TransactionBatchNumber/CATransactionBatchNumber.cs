/*
 * Holds a batch-number record of a serialization document, stored under its own UDO code and table
 * and tied to a base document entry through U_CABaseDocEntry. The count of related serial numbers
 * drives the delete guard, so a batch still in use cannot be removed.
 */
using System;
using System.Collections.Generic;

using CylaLia.Core2.Beans;
using static CylaLia.Serialization.Tools.Tools;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber
{
    public class CATransactionBatchNumber : TransactionBatchNumber, ICATransactionBatchNumber
    {
        public CATransactionBatchNumber() : base()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_CA_Doc_BN";
            TableName = "CT_SR_OCAB";
            ChildDictionary = new Dictionary<string, string>();
        }

        public int U_CABaseDocEntry
        {
            get
            {
                return (int)FieldDictionary["U_CABaseDocEntry"].Value;
            }
            set
            {
                FieldDictionary["U_CABaseDocEntry"].Value = value;
            }
        }

        public override int DSNumOfRelatedSN
        {
            get
            {
                // With no distribution number there is nothing to count, so zero is returned and
                // CanDelete lets the delete proceed.
                if (!String.IsNullOrEmpty(this.U_DistNumber))
                    return SerializationTools.CountCASerializationDocumentSerialNumbersForBatch(Token, this.U_CABaseDocEntry, this.U_DistNumber, this.U_ItemCode);
                else
                    return 0;
            }
        }

        protected override bool BeforeAdd()
        {
            // A record that already has a Code passes at once; only records without one depend on
            // the base class check.
            return !String.IsNullOrEmpty(Code) || base.BeforeAdd();
        }

        public override void AfterAdd(bool sucess)
        {
        }

        protected override bool BeforeUpdate()
        {
            // Updates are accepted without any check.
            return true;
        }

        public override void AfterUpdate(bool sucess)
        {
        }

        public override bool CanDelete()
        {
            // For example, a count of 3 makes CanDelete throw a UDOException naming 3 serial
            // numbers instead of returning true.
            int count = this.DSNumOfRelatedSN;
            if (count > 0)
                throw new UDOException(String.Format("This Batch can't be removed becouse it is assiggned to {0} serial numbers.", count),
                    "CT_SR_CA_Doc_BN");
            return true;
        }

        public override void AfterDelete(bool success)
        {
        }
    }
}
