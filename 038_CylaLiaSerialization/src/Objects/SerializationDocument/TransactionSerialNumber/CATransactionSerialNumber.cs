/*
 * Holds a serial-number record for a base document, with its values kept in the inherited
 * FieldDictionary. The update hooks work as a pair: BeforeUpdate records whether U_DistNumber
 * changed, and AfterUpdate reads that flag. When it is set, AfterUpdate finds the document code
 * from U_CABaseDocEntry and refreshes ancestor signatures as a Draft document.
 */
using CylaLia.Core2.Beans;
using static CylaLia.Serialization.Tools.Tools;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber
{
    public class CATransactionSerialNumber : TransactionSerialNumber, ICATransactionSerialNumber
    {
        /// <summary>
        /// Carries the change check from BeforeUpdate to AfterUpdate, so BeforeUpdate must run
        /// first.
        /// </summary>
        private bool updateAncestors { get; set; }

        public CATransactionSerialNumber()
        {
            this.Childs = new Dictionary<string, ChildBeans>();
            this.UDOCode = "CT_SR_CA_Doc_SN";
            this.TableName = "CT_SR_OCAS";
            this.ChildDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Reads and writes the U_CABaseDocEntry entry of FieldDictionary, so that key must already
        /// exist.
        /// </summary>
        public int U_CABaseDocEntry
        {
            get
            {
                return this.FieldDictionary["U_CABaseDocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["U_CABaseDocEntry"].Value = value;
            }
        }

        protected override bool BeforeAdd()
        {
            return true;
        }

        public override void AfterAdd(bool sucess)
        {
        }

        protected override bool BeforeUpdate()
        {
            if (this.FieldDictionary["U_DistNumber"].ValueIsChanged)
                this.updateAncestors = true;

            return true;
        }

        public override void AfterUpdate(bool sucess)
        {
            if (this.updateAncestors)
            {
                // Maps the base document entry to the master-data code that the ancestor update
                // needs.
                string documentCode = SerializationTools.GetCADocumentMasterDataCodeByCABaseEntry(this.Token, this.U_CABaseDocEntry);
                SerializationTools.UpdateAncestorsSignatures(this.Token, documentCode, global::CylaLia.Serialization.Tools.SerializationTools.SerializationDocumentType.Draft);
            }
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override void AfterDelete(bool success)
        {
        }
    }
}
