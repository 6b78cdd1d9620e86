/*
 * Supplies the computed, display-only fields of an item-details record and the constructor that
 * sets up the whole object. Each DS_ property reads and writes a FieldDictionary entry under its
 * own name, and the constructor declares those same names in its UDSDeclaration list. The paired
 * Get methods compute fresh values from the item code: each runs one query and returns the first
 * column, or an empty string when no item code is set. The constructor registers the child
 * collections and maps table names to child keys. It then declares the display fields and
 * subscribes the change handlers.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        #region OrderOfSystemFields
        /// <summary>
        /// Skips the lookup when U_ItemCode is null or empty, so a record with no item yet shows an
        /// empty name instead of querying with a blank code.
        /// </summary>
        private String GetDS_ItemName()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;
            return ItemUtils.GetItemName(this.Token, U_ItemCode);
        }
        /// <summary>
        /// Only stores and returns whatever is in the field dictionary; it does not call
        /// GetDS_BatchQueue, so the shown value changes only when something assigns it.
        /// </summary>
        public String DS_BatchQueue
        {
            get { return FieldDictionary["DS_BatchQueue"].Value; }
            set { FieldDictionary["DS_BatchQueue"].Value = value; }
        }
        private String GetDS_BatchQueue()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;

            // The using block disposes the recordset as soon as the value has been read, including
            // when reading throws.
            using (CTRecordset Rs = ItemDetailsQueries.GetItemDetailsBatchQueue(this.Token, U_ItemCode))
            {
                // Reads only the first column of the row the recordset is positioned on; any
                // further columns or rows the query returns are ignored.
                return Rs.Fields.Item(0).Value;
            }
        }
        public String DS_SAPBStat
        {
            get { return FieldDictionary["DS_SAPBStat"].Value; }
            set { FieldDictionary["DS_SAPBStat"].Value = value; }
        }
        /// <summary>
        /// Uses the same empty-code guard and single-value read as the batch queue, but with the
        /// SAP batch status query.
        /// </summary>
        private String GetDS_SAPBStat()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;

            using (CTRecordset Rs = ItemDetailsQueries.GetItemDetailsSAPBatchStatus(this.Token, U_ItemCode))
            {
                return Rs.Fields.Item(0).Value;
            }
        }
        public String DS_SAPBQCStat
        {
            get { return FieldDictionary["DS_SAPBQCStat"].Value; }
            set { FieldDictionary["DS_SAPBQCStat"].Value = value; }
        }
        private String GetDS_SAPBQCStat()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;

            using (CTRecordset Rs = ItemDetailsQueries.GetItemDetailsSAPBatchQCStatus(this.Token, U_ItemCode))
            {
                return Rs.Fields.Item(0).Value;
            }
        }
        public String DS_PFBQCStat
        {
            get { return FieldDictionary["DS_PFBQCStat"].Value; }
            set { FieldDictionary["DS_PFBQCStat"].Value = value; }
        }
        private String GetDS_PFBQCStat()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;

            using (CTRecordset Rs = ItemDetailsQueries.GetItemDetailsPFBatchQCStatus(this.Token, U_ItemCode))
            {
                return Rs.Fields.Item(0).Value;
            }
        }
        public String DS_PFBStat
        {
            get { return FieldDictionary["DS_PFBStat"].Value; }
            set { FieldDictionary["DS_PFBStat"].Value = value; }
        }
        private String GetDS_PFBStat()
        {
            if (String.IsNullOrEmpty(U_ItemCode)) return String.Empty;

            using (CTRecordset Rs = ItemDetailsQueries.GetItemDetailsPFBatchStatus(this.Token, U_ItemCode))
            {
                return Rs.Fields.Item(0).Value;
            }
        }
        /// <summary>
        /// DS_CreateBatch and DS_CreateBatchPoint have no Get method here, so they hold only what
        /// is assigned to them.
        /// </summary>
        public String DS_CreateBatch
        {
            get { return FieldDictionary["DS_CreateBatch"].Value; }
            set { FieldDictionary["DS_CreateBatch"].Value = value; }
        }
        public String DS_CreateBatchPoint
        {
            get { return FieldDictionary["DS_CreateBatchPoint"].Value; }
            set { FieldDictionary["DS_CreateBatchPoint"].Value = value; }
        }

        #endregion
        #region OrderOfChilds

        public IBusinessPartnerRelationsThridLevel BusinessPartnerRelations
        {
            get
            {
                // The as cast yields null instead of throwing when the current child does not
                // implement IBusinessPartnerRelationsThridLevel; the key must match the one
                // registered in the constructor.
                return Childs["iprBPRel"].CurrentChild as IBusinessPartnerRelationsThridLevel;
            }
            set
            {
                // Assigning replaces the current child of the business partner relations
                // collection rather than adding a row.
                Childs["iprBPRel"].CurrentChild = value;
            }
        }

        #endregion
        /// <summary>
        /// Captures a day count followed by one 'd' and optional hour counts ending in 'h'; for
        /// "3d12h" Days is "3" and Hours is "12", and for "5d" Days is "5" and Hours is empty.
        /// </summary>
        private const String REGEX = @"(?<Days>(\d+))d{1}((?<Hours>(\d+))h)*";
        public ItemDetails()
        {
            // Each child receives this object as its parent; the string keys are the ones the
            // Childs indexer and ChildDictionary refer to, and Dictionary.Add throws on a repeated
            // key.
            Childs = new Dictionary<String, ChildBeans>();
            Childs.Add("idtAttMtx", new ItemDetailsAttachments(true, this));
            Childs.Add("idtRevMtx", new ItemDetailsRevisions(true, this));
            Childs.Add("idtClsMtx", new ItemDetailsClassifications(true, this));
            Childs.Add("idtPrpMtx", new ItemDetailsProperties(true, this));
            Childs.Add("idtGrpMtx", new ItemDetailsGroups(true, this));
            Childs.Add("idtPhMtx", new ItemDetailsPhrases(true, this));
            Childs.Add("idtTxtMtx", new ItemDetailsTexts(true, this));
            Childs.Add("iprBPRel", new BusinessPartnerRelationsThirdLevel(true, this));
            Childs.Add("idtOgnMtx", new ItemDetailsOrigins(true, this));
            Childs.Add("invWhsMtx", new ItemDetailsInventoryLines(true, this));
            // Maps each child table name to its key in Childs, for example CT_PF_IDT11 to
            // iprBPRel. The numbering does not follow the insertion order above: IDT1 is revisions
            // and IDT2 is attachments.
            ChildDictionary = new Dictionary<String, String>();

            ChildDictionary.Add("CT_PF_IDT1", "idtRevMtx");
            ChildDictionary.Add("CT_PF_IDT2", "idtAttMtx");
            ChildDictionary.Add("CT_PF_IDT3", "idtClsMtx");
            ChildDictionary.Add("CT_PF_IDT4", "idtPrpMtx");
            ChildDictionary.Add("CT_PF_IDT5", "idtGrpMtx");
            ChildDictionary.Add("CT_PF_IDT6", "idtPhMtx");
            ChildDictionary.Add("CT_PF_IDT7", "idtTxtMtx");
            ChildDictionary.Add("CT_PF_IDT11", "iprBPRel");
            ChildDictionary.Add("CT_PF_IDT12", "idtOgnMtx");
            ChildDictionary.Add("CT_PF_IDT13", "invWhsMtx");

            // Names the object and its header table, separately from the child tables mapped
            // above.
            UDOCode = "CT_PF_ItemDetails";
            TableName = "CT_PF_OIDT";
            List_DynamicFields = new Dictionary<string, string>();

            #region UDS
            // Each declaration pairs a DS_ name, which is also the FieldDictionary key used by the
            // properties, with a second identifier and the type of its value.
            UDSDeclaration unitOfMeasare = new UDSDeclaration("DS_UnitOfMeasure", "ItmUoMDs", typeof(String));
            UDSDeclaration.Add(unitOfMeasare);
            UDSDeclaration itemName = new UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(String));
            UDSDeclaration.Add(itemName);
            UDSDeclaration Expire = new UDSDeclaration("DS_Expire", "U_Expiry", typeof(String));
            UDSDeclaration.Add(Expire);
            UDSDeclaration shelfLifeTime = new UDSDeclaration("DS_ShelfLifeTime", "U_ShelfT", typeof(String));
            UDSDeclaration.Add(shelfLifeTime);
            UDSDeclaration consume = new UDSDeclaration("DS_Consume", "U_Consume", typeof(String));
            UDSDeclaration.Add(consume);
            // The expiry warning and consume warning are declared as Int32, and the inspection
            // interval as int, which is the same type; all other display fields are strings.
            UDSDeclaration expireWarning = new UDSDeclaration("DS_ExpireWarning", "U_ExpWarn", typeof(Int32));
            UDSDeclaration.Add(expireWarning);
            UDSDeclaration inspectioninterval = new UDSDeclaration("DS_InspectionInterval", "U_InspDays", typeof(int));
            UDSDeclaration.Add(inspectioninterval);
            UDSDeclaration batchTempl = new UDSDeclaration("DS_batchTempl", "U_BtchTmpl", typeof(String));
            UDSDeclaration.Add(batchTempl);
            UDSDeclaration serialTempl = new UDSDeclaration("DS_SerialTempl", "U_SrlTmpl", typeof(String));
            UDSDeclaration.Add(serialTempl);
            // The next four declarations back the batch queue and status properties defined above,
            // so their DS_ names must stay identical to the property keys.
            UDSDeclaration batchQueue = new UDSDeclaration("DS_BatchQueue", "BatchQueue", typeof(String));
            UDSDeclaration.Add(batchQueue);
            UDSDeclaration PFBQCStat = new UDSDeclaration("DS_PFBQCStat", "PFQCStat", typeof(String));
            UDSDeclaration.Add(PFBQCStat);
            UDSDeclaration PFBStat = new UDSDeclaration("DS_PFBStat", "PFBtchStat", typeof(String));
            UDSDeclaration.Add(PFBStat);
            UDSDeclaration SAPBStat = new UDSDeclaration("DS_SAPBStat", "GIBtchStat", typeof(String));
            UDSDeclaration.Add(SAPBStat);
            UDSDeclaration SAPBQCStat = new UDSDeclaration("DS_SAPBQCStat", "GIQCStat", typeof(String));
            UDSDeclaration.Add(SAPBQCStat);
            UDSDeclaration ExpiryType = new UDSDeclaration("DS_ExpiryType", "U_ExpTyp", typeof(String));
            UDSDeclaration.Add(ExpiryType);
            UDSDeclaration ExpiryTemplate = new UDSDeclaration("DS_ExpiryTemplate", "U_ExpTmpl", typeof(String));
            UDSDeclaration.Add(ExpiryTemplate);
            UDSDeclaration consumeWarning = new UDSDeclaration("DS_ConsumeWarning", "U_ConsWarn", typeof(Int32));
            UDSDeclaration.Add(consumeWarning);
            UDSDeclaration createBatch = new UDSDeclaration("DS_CreateBatch", "GIBtchCrte", typeof(String));
            UDSDeclaration.Add(createBatch);
            UDSDeclaration createBatchPoint = new UDSDeclaration("DS_CreateBatchPoint", "GIBtchPont", typeof(String));
            UDSDeclaration.Add(createBatchPoint);
            #endregion

            // Subscribes the object's own handlers once, at construction, so row deletions and
            // changes to expiry, consume and ignore-yield go through them for the object's
            // lifetime.
            BeforeDeleteRow += new BeforeRowDeleted_del(ItemDetails_BeforeDeleteRow);
            U_ExpiryChanged += new EventHandler(ItemDetails_U_ExpiryChanged);
            U_ConsumeChanged += new EventHandler(ItemDetails_U_ConsumeChanged);
            U_IgnoreYieldChanged += new EventHandler(ItemDetails_U_IgnoreYieldChanged);
            NewMechanism = true;
            // The generic value-change handler is subscribed last, after NewMechanism is set, so
            // it is attached only once the rest of the object's setup has run.
            ValueChanged += new PropertyChangedEventHandler(ItemDetails_ValueChanged);
        }
    }
}
