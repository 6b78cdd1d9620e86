/*
 * Describes a record stored in table CT_SR_OCAU under object code CT_SR_CA_Doc_SU, whose two base
 * fields are read and written through the inherited FieldDictionary. Adding a record fills an
 * empty Code from a code generator, and the update and delete hooks add no checks.
 */
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy
{
    public class CATransactionStorageUnitHierarchy : TransactionStorageUnitHierarchy, ICATransactionStorageUnitHierarchy
    {
        public CATransactionStorageUnitHierarchy()
        {
            Childs = new Dictionary<string, ChildBeans>();

            UDOCode = "CT_SR_CA_Doc_SU";
            TableName = "CT_SR_OCAU";

            ChildDictionary = new Dictionary<string, string>();
        }

        public int U_CABaseDocEntry
        {
            get
            {
                return FieldDictionary["U_CABaseDocEntry"].Value;
            }
            set
            {
                FieldDictionary["U_CABaseDocEntry"].Value = value;
            }
        }

        public string U_CABaseCode
        {
            get
            {
                return FieldDictionary["U_CABaseCode"].Value;
            }
            set
            {
                FieldDictionary["U_CABaseCode"].Value = value;
            }
        }

        protected override bool BeforeAdd()
        {
            // A Code that is already set, such as one copied from another record, is kept; only a
            // null, empty or whitespace Code gets a generated one.
            if (string.IsNullOrWhiteSpace(this.Code))
            {
                UDOCodeGeneratorEx g = new UDOCodeGeneratorEx(this, true, "Code");
                string code = g.NextCode();
                this.Code = code;
                // Name mirrors Code, so both hold the same generated value.
                this.Name = code;
            }

            // The document unit's own BeforeAdd is not run: it would give the record a new Code
            // and Name, so a copy could no longer be matched to its original by code.
            return true;
        }

        public override void AfterAdd(bool sucess)
        {
        }

        protected override bool BeforeUpdate()
        {
            // Updates proceed with no validation.
            return true;
        }

        public override void AfterUpdate(bool sucess)
        {
        }

        public override bool CanDelete()
        {
            // This class never blocks a delete.
            return true;
        }

        public override void AfterDelete(bool success)
        {
        }
    }
}
