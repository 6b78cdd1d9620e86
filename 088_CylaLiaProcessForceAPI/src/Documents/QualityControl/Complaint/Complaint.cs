/*
 * Wraps the complaint document (UDO CT_PF_Complaint, table CT_PF_OCPL) and its four child row
 * collections for reasons, batches, serial numbers and attachments, each reached through a
 * matrix-ID key in Childs. Typed header properties read and write FieldDictionary entries, while
 * the DS_ properties hold display values that FillAllUserDataSource loads from queries. When the
 * complaint number changes, the ValueChanged handler fills defaults; when the business partner,
 * item, transaction type or document number changes, it clears dependent values and removes filled
 * child rows. Before add or update, the complaint number is assigned or checked, the status dates
 * are validated, the number is stamped on child rows, the base checks run and confirmation is
 * asked when the status is CL.
 */
using System;
using System.Collections.Generic;

using SAPbouiCOM;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.Forms;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.API.UI.Tools;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    /// <summary>
    /// Complaint document bean; the child collections and the header field map come from the
    /// UDOBean base, and this class adds the complaint-specific defaults, clearing rules,
    /// validation and display lookups.
    /// </summary>
    internal class Complaint : UDOBean, IComplaint
    {

        /// <summary>
        /// Current row view of the reasons collection; the key must match the one registered in the
        /// constructor, or the dictionary lookup throws.
        /// </summary>
        public IComplaintReasons Reasons
        {
            // The cast holds as long as the child stored under this key implements
            // IComplaintReasons, as ComplaintReasons is registered here.
            get { return (IComplaintReasons)Childs["cplRsnMtx"].CurrentChild; }
            set { Childs["cplRsnMtx"].CurrentChild = value; }
        }
        /// <summary>
        /// Current row view of the batches collection, keyed by the batch matrix ID.
        /// </summary>
        public IComplaintBatches Batches
        {
            get { return (IComplaintBatches)Childs["cplBnMtx"].CurrentChild; }
            set { Childs["cplBnMtx"].CurrentChild = value; }
        }
        /// <summary>
        /// Current row view of the serial number collection; FillAllUserDataSource,
        /// RemoveSerialNumbers and SetCollections move its current line while walking rows.
        /// </summary>
        public IComplaintSerialNumbers SerialNumbers
        {
            get { return (IComplaintSerialNumbers)Childs["cplSnMtx"].CurrentChild; }
            set { Childs["cplSnMtx"].CurrentChild = value; }
        }
        /// <summary>
        /// Current row view of the attachments collection; unlike the other three, no clearing or
        /// stamping logic in this class touches it.
        /// </summary>
        public IComplaintAttachments Attachments
        {
            get { return (IComplaintAttachments)Childs["cplAttMtx"].CurrentChild; }
            set { Childs["cplAttMtx"].CurrentChild = value; }
        }

        /// <summary>
        /// Registers the display-only data sources, the child collections and the UDO identity,
        /// then subscribes to value changes so later edits trigger the clearing rules.
        /// </summary>
        public Complaint()
            : base()
        {
            NewMechanism = true;
            
            // Marks the bean as a document-type UDO, which goes with the DocNum and Series header
            // fields used by SetDefaultSeries.
            this.DocumentType = UDOTypes.Document;
            // Each declaration pairs a DS_ property name with a short user-data-source ID, all
            // typed as string; FillAllUserDataSource writes their values.
            UDSDeclaration item = new UDSDeclaration("DS_BpName", "BpNamDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_BpContactName", "BpCNamDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OriginatorId", "OrgIdDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OriginatorFirstName", "OrgFrNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OriginatorLastName", "OrgLsNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OriginatorFullName", "OrgFlNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OwnerId", "OwnIdDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OwnerFirstName", "OwnFrNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OwnerLastName", "OwnLsNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            item = new UDSDeclaration("DS_OwnerFullName", "OwnFlNDs", typeof(string));
            this.UDSDeclaration.Add(item);
            // DS_DocNum holds the number of the linked source document, resolved through
            // GetDocTable rather than taken from the header query.
            item = new UDSDeclaration("DS_DocNum", "DocNumDs", typeof(string));
            this.UDSDeclaration.Add(item);

            
            // The capacity of 1 is only an initial size; the dictionary grows as the four children
            // are added.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            // Each child is built with true and a back reference to this bean, so child rows can
            // be tied to this header.
            this.Childs.Add("cplRsnMtx", new ComplaintReasons(true, this));
            this.Childs.Add("cplBnMtx", new ComplaintBatches(true, this));
            this.Childs.Add("cplSnMtx", new ComplaintSerialNumbers(true, this));
            this.Childs.Add("cplAttMtx", new ComplaintAttachments(true, this));
            
            // Maps each child table name (CT_PF_CPL1 to CT_PF_CPL4) to the same matrix key used in
            // Childs, so both dictionaries must be changed together.
            this.ChildDictionary = new Dictionary<string, string>(1);
            this.ChildDictionary.Add("CT_PF_CPL1", "cplRsnMtx");
            this.ChildDictionary.Add("CT_PF_CPL2", "cplBnMtx");
            this.ChildDictionary.Add("CT_PF_CPL3", "cplSnMtx");
            this.ChildDictionary.Add("CT_PF_CPL4", "cplAttMtx");

            // UDOCode is also passed to the series lookup and to every UDOException raised here.
            this.UDOCode = "CT_PF_Complaint";
            this.TableName = "CT_PF_OCPL";
            // Without this subscription none of the defaulting or clearing handlers below would
            // run.
            this.ValueChanged += new PropertyChangedEventHandler(this.OnValueChanged);
        }

        /// <summary>
        /// Dispatches by the changed field name; fields not listed are ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ComplaintNo":
                    this.OnComplaintNoChanged(sender, eventArgs);
                    break;

                case "U_BpCode":
                    this.OnBusinessPartnerCodeChanged(sender, eventArgs);
                    break;
                
                case "U_ItemCode":
                    this.OnItemCodeChanged(sender, eventArgs);
                    break;

                case "U_TransType":
                    this.OnTransactionTypeChanged(sender, eventArgs);
                    break;

                case "U_DocNo":
                    this.OnDocumentNoChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Loads display values after the document is read: first the header names from one query
        /// keyed by DocEntry, then the linked document number, then the serial number and reason
        /// row details.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            
            
            int num;
            int num2;
            // The recordset is disposed in the finally block below, so it is released even if a
            // field read throws.
            CTRecordset rs = new CylaLia.ProcessForce.API.Queries.QualityControl.QualityControlBaseQueries().GetComplaintHeaderUserDataSources(Token, DocEntry);

            try
            {
                // With no header row, every name is blanked, but the item name is still looked up
                // directly in OITM by U_ItemCode when an item code is set.
                if (rs.RecordCount == 0)
                {
                    DS_BpName = "";
                    DS_OriginatorId = "";
                    DS_OriginatorFirstName = "";
                    DS_OriginatorLastName = "";
                    DS_OriginatorFullName = "";
                    DS_OwnerId = "";
                    DS_OwnerFirstName = "";
                    DS_OwnerLastName = "";
                    DS_OwnerFullName = "";
                    DS_BpContactName = "";
                    DS_ItemName = (String.IsNullOrEmpty(U_ItemCode))? "" : QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "ItemName", "ItemCode", U_ItemCode);
                }
                else
                {
                    DS_BpName = rs.Fields.Item("BusinessPartnerName").Value;
                    // The ID fields are converted with ToString because the DS_ properties are
                    // strings while the query columns may not be.
                    DS_OriginatorId = rs.Fields.Item("OriginatorId").Value.ToString();
                    DS_OriginatorFirstName = rs.Fields.Item("OriginatorFirstName").Value;
                    DS_OriginatorLastName = rs.Fields.Item("OriginatorLastName").Value;
                    DS_OriginatorFullName = rs.Fields.Item("OriginatorFullName").Value;
                    DS_OwnerId = rs.Fields.Item("OwnerId").Value.ToString();
                    DS_OwnerFirstName = rs.Fields.Item("OwnerFirstName").Value;
                    DS_OwnerLastName = rs.Fields.Item("OwnerLastName").Value;
                    DS_OwnerFullName = rs.Fields.Item("OwnerFullName").Value;
                    DS_BpContactName = rs.Fields.Item("BusinessPartnerContactName").Value;
                    DS_ItemName = rs.Fields.Item("ItemName").Value;
                }

                // A document number resolves only when both U_DocNo is set and the transaction
                // type maps to a table; for example, TransType SI with DocNo 15 selects OINV and
                // looks up DocNum with DocEntry 15, while an unknown type yields an empty table
                // and DS_DocNum stays empty.
                string dtable = (String.IsNullOrEmpty(U_DocNo)) ? "" : GetDocTable(U_TransType);
                DS_DocNum = (String.IsNullOrEmpty(dtable)) ? "" : QueryManager.ExecuteSimpleQuery<int>(Token, dtable, "DocNum", "DocEntry", U_DocNo).ToString();
            }
            finally
            {
                rs.Dispose();
            }

            // Serial rows are matched to the query results by system number; rows whose number is
            // not in the results keep their current display values.
            num = this.SerialNumbers.Count;
            if (num > 0)
            {
                Dictionary<int, Dictionary<string, string>> snDict = GetSerialNoUserDataSources();

                if (snDict.Count > 0)
                {
                    int sysNumber;

                    // Each SetCurrentLine moves the shared current row, so after the loop the
                    // serial collection is left on its last line.
                    for (int i = 0; i < num; i++)
                    {
                        this.SerialNumbers.SetCurrentLine(i);
                        sysNumber = this.SerialNumbers.U_SysNumber;
                        if (snDict.ContainsKey(sysNumber))
                        {
                            this.SerialNumbers.DS_ManufacturerSerialNumber = snDict[sysNumber]["M"];
                            this.SerialNumbers.DS_BatchNumber = snDict[sysNumber]["B"];
                            this.SerialNumbers.DS_InternalSerialNumber = snDict[sysNumber]["I"];
                        }
                    }
                }
            }

            // Reasons are matched by reason code in the same way, filling the reason table code
            // and name for rows found in the query.
            num2 = this.Reasons.Count;
            if (num2 > 0)
            {
                Dictionary<string, Dictionary<string, string>> reasonsDict = GetReasonsUserDataSources();

                if (reasonsDict.Count > 0)
                {
                    string reasonCode;

                    for (int i = 0; i < num2; i++)
                    {
                        this.Reasons.SetCurrentLine(i);
                        reasonCode = this.Reasons.U_RsnCode;
                        if (reasonsDict.ContainsKey(reasonCode))
                        {
                            this.Reasons.DS_ReasonTableCode = reasonsDict[reasonCode]["TableCode"];
                            this.Reasons.DS_RsnName = reasonsDict[reasonCode]["Name"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a transaction type code to the table holding the source document; MN and MO share
        /// the manufacturing order table, and any other code, including null or empty, returns an
        /// empty string.
        /// </summary>
        private string GetDocTable(string transType)
        {
            switch (transType)
            {
                //Purchase
                case "PG":
                    return "OPDN";
                case "PP":
                    return "OPOR";
                case "PI":
                    return "OPCH";
                case "PR":
                    return "ORPD";

                //Sales
                case "SS":
                    return "ORDR";
                case "SD":
                    return "ODLN";
                case "SI":
                    return "OINV";
                case "SR":
                    return "ORDN";

                //Manufacturing
                case "MN":
                case "MO":
                    return "@CT_PF_OMOR";

                //Warehouse
                case "GR":
                    return "OIGN";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Builds a lookup from serial system number to its manufacturer serial, batch and internal
        /// serial, read from one query keyed by DocEntry; an empty result gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> GetSerialNoUserDataSources()
        {
            Dictionary<int, Dictionary<string, string>> snDict = new Dictionary<int, Dictionary<string, string>>(1) { };

            using (CTRecordset rs = new CylaLia.ProcessForce.API.Queries.QualityControl.QualityControlBaseQueries().GetComplaintSerialNoUserDataSources(Token, DocEntry))
            {

                int count = rs.RecordCount;

                if (count == 0)
                    return snDict;

                for (int i = 0; i < count; i++)
                {
                    // The value is used as the dictionary key; rows with a null SerialNoId are
                    // skipped, and a repeated SerialNoId would make Dictionary.Add throw.
                    var sysNumber = rs.Fields.Item("SerialNoId").Value;
                    if (sysNumber != null)
                    {
                        snDict.Add(sysNumber, new Dictionary<string, string>(1) { });
                        snDict[sysNumber].Add("M", rs.Fields.Item("ManufacturerSerialNo").Value);
                        snDict[sysNumber].Add("B", rs.Fields.Item("BatchId").Value);
                        snDict[sysNumber].Add("I", rs.Fields.Item("InternalSerialNo").Value);
                    }
                    // MoveNext runs for every record, including skipped ones, so the loop stays
                    // aligned with RecordCount.
                    rs.MoveNext();
                }

                return snDict;
            }
        }
        /// <summary>
        /// Builds a lookup from reason code to its code, name and table code; only Name and
        /// TableCode are read by FillAllUserDataSource.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetReasonsUserDataSources()
        {

            Dictionary<string, Dictionary<string, string>> reasonDict = new Dictionary<string, Dictionary<string, string>>(1) { };

            using (CTRecordset rs = new CylaLia.ProcessForce.API.Queries.QualityControl.QualityControlBaseQueries().GetComplaintReasonsUserDataSources(Token, DocEntry))
            {
                int count = rs.RecordCount;
                if (count == 0)
                    return reasonDict;

                for (int i = 0; i < count; i++)
                {
                    string reasonCode = rs.Fields.Item("ReasonCode").Value;
                    // Rows with a null code are skipped; each reason code is expected at most
                    // once, since Dictionary.Add throws on a repeated key.
                    if (reasonCode != null)
                    {
                        reasonDict.Add(reasonCode, new Dictionary<string, string>(1) { });
                        reasonDict[reasonCode].Add("Code", rs.Fields.Item("ReasonCode").Value);
                        reasonDict[reasonCode].Add("Name", rs.Fields.Item("ReasonName").Value);
                        reasonDict[reasonCode].Add("TableCode", rs.Fields.Item("TableCode").Value);
                    }
                    rs.MoveNext();
                }

                return reasonDict;
            }
        }

        #region Methods for Handling Events

        /// <summary>
        /// Fills defaults once a complaint number is set: type C, status CR and transaction type
        /// PG, each only when empty, so values already chosen are kept.
        /// </summary>
        private void OnComplaintNoChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.U_ComplaintType))
                this.U_ComplaintType = "C";

            if (String.IsNullOrEmpty(this.U_Status))
                this.U_Status = "CR";

            if (String.IsNullOrEmpty(this.U_TransType))
                this.U_TransType = "PG";
        }

        /// <summary>
        /// A new business partner invalidates the previous names and contact, so the contact code
        /// is reset to 0.
        /// </summary>
        private void OnBusinessPartnerCodeChanged(object sender, EventArgs e)
        {
            this.DS_BpName = "";
            this.DS_BpContactName = "";
            this.U_BpContactCode = 0;
        }

        /// <summary>
        /// A new item invalidates the revision, the linked document and every filled child row
        /// except attachments, because these rows depend on the item.
        /// </summary>
        private void OnItemCodeChanged(object sender, EventArgs e)
        {
            this.DS_ItemName = "";
            this.U_RevCode = "";
            this.U_DocNo = "";
            RemoveReasons();
            RemoveBatches();
            RemoveSerialNumbers();
        }

        /// <summary>
        /// A new transaction type changes which table U_DocNo refers to, so the document number and
        /// the dependent rows are cleared.
        /// </summary>
        private void OnTransactionTypeChanged(object sender, EventArgs e)
        {
            this.U_DocNo = "";
            RemoveReasons();
            RemoveBatches();
            RemoveSerialNumbers();
        }

        /// <summary>
        /// A new source document clears reasons, batches and serial numbers but keeps the item and
        /// transaction type.
        /// </summary>
        private void OnDocumentNoChanged(object sender, EventArgs e)
        {
            RemoveReasons();
            RemoveBatches();
            RemoveSerialNumbers();
        }

        #endregion Methods for Handling Events

        #region Methods for Business Logic

        /// <summary>
        /// Assigns the default series and its next document number only when Series is still 0, so
        /// a series already chosen is never replaced.
        /// </summary>
        public void SetDefaultSeries()
        {
            int series = 0, docNum = 0;

            if (this.Series == 0)
            {
                series = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(this.Token),
                 this.UDOCode, out docNum);
                this.Series = series;
                this.DocNum = docNum;
            }
        }

        /// <summary>
        /// Deletion is decided by QualityControlTools using the complaint number, not the DocEntry.
        /// </summary>
        public override bool CanDelete()
        {
            return QualityControlTools.GetDeletability(this.Token, ObjectTypes.Complaint, this.U_ComplaintNo);
        }

        /// <summary>
        /// Order matters: the number must be assigned before SetCollections copies it to child
        /// rows, and the confirmation prompt runs only after the base checks pass.
        /// </summary>
        protected override bool BeforeAdd()
        {
            // A new number is fetched on every add, replacing any number already in the field.
            this.U_ComplaintNo = this.GetNextComplaintNo();

            // A number of 0 or below means none could be obtained, and the add stops with a
            // UDOException.
            if (this.U_ComplaintNo <= 0)
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ComplaintUDO_InvalidComplaintNo"), this.UDOCode);
            
            if(!this.ValidateStatusDates())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintUDO_InvalidStatusDates"), this.UDOCode);

            this.SetCollections();

            // If the base check fails, false is returned without asking the user.
            if (base.BeforeAdd())
                return  this.AskBeforeClosing();
            else
                return false;
        }

        /// <summary>
        /// Same sequence as BeforeAdd, except that the existing complaint number is only checked,
        /// never replaced.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (this.U_ComplaintNo <= 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintUDO_InvalidComplaintNo"), this.UDOCode);

            if (!this.ValidateStatusDates())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintUDO_InvalidStatusDates"), this.UDOCode);

            this.SetCollections();

            if (base.BeforeUpdate())
                return this.AskBeforeClosing();
            else
                return false;
        }

        /// <summary>
        /// Walks the rows from last to first so that deleting row i does not shift rows not yet
        /// visited; only rows with a reason code are deleted, blank rows stay.
        /// </summary>
        private void RemoveReasons()
        {
            try
            {
                for (int i = this.Reasons.Count - 1; i >= 0; i--)
                {
                    this.Reasons.SetCurrentLine(i);
                    if (!String.IsNullOrEmpty(this.Reasons.U_RsnCode))
                        this.Reasons.DelRowAtPos(i);
                }
            }
            finally
            {
                // The current line is reset to 0 even if a deletion throws, so later property
                // reads start from the first row.
                this.Reasons.SetCurrentLine(0);
            }
        }
        /// <summary>
        /// Same backward walk for batches, deleting only rows whose batch is set.
        /// </summary>
        private void RemoveBatches()
        {
            try
            {
                for (int i = this.Batches.Count - 1; i >= 0; i--)
                {
                    this.Batches.SetCurrentLine(i);
                    if (!String.IsNullOrEmpty(this.Batches.U_Batch))
                        this.Batches.DelRowAtPos(i);
                }
            }
            finally
            {
                this.Batches.SetCurrentLine(0);
            }
        }
        /// <summary>
        /// Same backward walk for serial numbers; a row counts as filled when its system number is
        /// not 0.
        /// </summary>
        private void RemoveSerialNumbers()
        {
            try
            {
                for (int i = this.SerialNumbers.Count - 1; i >= 0; i--)
                {
                    this.SerialNumbers.SetCurrentLine(i);
                    if (this.SerialNumbers.U_SysNumber != 0)
                        this.SerialNumbers.DelRowAtPos(i);
                }
            }
            finally
            {
                this.SerialNumbers.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Copies the header complaint number onto every filled reason, batch and serial row, using
        /// the same filled-row tests as the Remove methods; blank rows are left untouched.
        /// </summary>
        private void SetCollections()
        {
            for (int i = 0; i < this.Reasons.Count; i++)
            {
                this.Reasons.SetCurrentLine(i);
                if (!String.IsNullOrEmpty(this.Reasons.U_RsnCode))
                    this.Reasons.U_ComplaintNo = this.U_ComplaintNo;
            }

            for (int i = 0; i < this.Batches.Count; i++)
            {
                this.Batches.SetCurrentLine(i);
                if (!String.IsNullOrEmpty(this.Batches.U_Batch))
                    this.Batches.U_ComplaintNo = this.U_ComplaintNo;
            }

            for (int i = 0; i < this.SerialNumbers.Count; i++)
            {
                this.SerialNumbers.SetCurrentLine(i);
                if (this.SerialNumbers.U_SysNumber != 0)
                    this.SerialNumbers.U_ComplaintNo = this.U_ComplaintNo;
            }
        }

        /// <summary>
        /// Returns false when the date for the current status is unset (DateTime.MinValue) or when
        /// the set dates run backwards; an unknown status skips the first check.
        /// </summary>
        private bool ValidateStatusDates()
        {
            if (this.U_Status == "CR")
            {
                if (this.U_Created == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "ST")
            {
                if (this.U_Started == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "OH")
            {
                if (this.U_OnHold == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "CL")
            {
                if (this.U_Closed == DateTime.MinValue)
                    return false;
            }
            // Each comparison pairs only neighbouring dates and is skipped when the later one is
            // unset; for example, Created on day 5 with Started on day 3 fails, while Created on
            // day 5 with Started unset passes.
            if (this.U_Created > this.U_Started && this.U_Started != DateTime.MinValue
                || (this.U_Started > this.U_OnHold && this.U_OnHold != DateTime.MinValue
                || (this.U_OnHold > this.U_Closed && this.U_Closed != DateTime.MinValue)))
                return false;
            return true;
        }

        /// <summary>
        /// Asks the query layer for the next free complaint number; BeforeAdd treats a result of 0
        /// or below as failure.
        /// </summary>
        public int GetNextComplaintNo()
        {
            return new CylaLia.ProcessForce.API.Queries.QualityControl.QualityControlBaseQueries().GetNextComplaintNo(Token);
        }

        /// <summary>
        /// Sets which form items the UI manages automatically, based on the status currently shown
        /// in StatusCmb; beforeUpdate matters only for the closed status.
        /// </summary>
        public static void UpdateAutoManagedAttribute(Form form, bool beforeUpdate = false)
        {
            Items items = form.Items;
            Item item = items.Item("StatusCmb");
            ComboBox comboBox = item.Specific as ComboBox;

            string[] itemUIDs = null;

            // The form is frozen while many item attributes change and unfrozen in the finally
            // block, so an exception never leaves it frozen.
            form.Freeze(true);
            try
            {
                switch (comboBox.Value)
                {
                    // For each open status, every item is turned on first and then the date boxes
                    // of the other statuses are turned off, leaving only the current status date
                    // editable among them.
                    case "CR":
                        FormTools.SetAutoManagedAttributeToAll(true, true, true, null, items);
                        itemUIDs = new string[] { "StrDatTbx", "OnHDatTbx", "CldDatTbx" };
                        FormTools.SetAutoManagedAttributeToItems(false, false, false, null, itemUIDs, form);
                        break;
                    case "ST":
                        FormTools.SetAutoManagedAttributeToAll(true, true, true, null, items);
                        itemUIDs = new string[] { "CrdDatTbx", "OnHDatTbx", "CldDatTbx" };
                        FormTools.SetAutoManagedAttributeToItems(false, false, false, null, itemUIDs, form);
                        break;
                    case "OH":
                        FormTools.SetAutoManagedAttributeToAll(true, true, true, null, items);
                        itemUIDs = new string[] { "CrdDatTbx", "StrDatTbx", "CldDatTbx" };
                        FormTools.SetAutoManagedAttributeToItems(false, false, false, null, itemUIDs, form);
                        break;
                    case "CL":
                        // A closed complaint turns every item off; with beforeUpdate, the closed
                        // date, transition remarks and status combo are turned back on.
                        FormTools.SetAutoManagedAttributeToAll(false, false, false, null, items);
                        if (beforeUpdate)
                        {
                            itemUIDs = new string[] { "CldDatTbx", "TrsRmkTbx", "StatusCmb" };
                            FormTools.SetAutoManagedAttributeToItems(true, true, true, null, itemUIDs, form);
                        }
                        break;
                    default:
                        FormTools.SetAutoManagedAttributeToAll(true, true, true, null, items);
                        break;
                }
                // These name boxes show looked-up values, so they are always turned off whatever
                // the status.
                itemUIDs = new string[] { "BpNamTbx", "ItmNamTbx" };
                FormTools.SetAutoManagedAttributeToItems(false, false, false, null, itemUIDs, form);
                // SeriesTbx gets only the third flag set, unlike the other items.
                itemUIDs = new string[] { "SeriesTbx" };
                FormTools.SetAutoManagedAttributeToItems(false, false, true, null, itemUIDs, form);

                // Link buttons are always turned back on, including after the closed case turned
                // everything off.
                itemUIDs = new string[] { "BpCodLnk", "WhsCodLnk", "PrjCodLnk", "OrgLnk", "OwnLnk", "ItmCodLnk", "RevLnk", "DocNoLnk", "ActWhsLnk", "QcTestLnk" };
                FormTools.SetAutoManagedAttributeToItems(true, true, true, null, itemUIDs, form);

                // Reapplies the choose-from-list setup on the business partner code box after the
                // attribute changes.
                FormTools.ActivateCflFix("BpCodTbx", "CFL_HdrBpCode", "CardCode", form);
            }
            finally
            {
                // The COM wrappers for the combo box, item and item collection are released in the
                // finally block, in the reverse order of creation.
                Memory.ReleaseComObject(comboBox);
                Memory.ReleaseComObject(item);
                Memory.ReleaseComObject(items);

                form.Freeze(false);
            }
        }

        /// <summary>
        /// Only for status CL: the user must choose the first button (Yes), otherwise a
        /// UDOException aborts the add or update; any other status returns true without asking.
        /// </summary>
        private bool AskBeforeClosing()
        {
            if (this.U_Status == "CL")
            {
                if (ConnectionHolder.Application.MessageBox(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QQCmtClosingDocQ"), 1, CylaLia.Core.Translations.Translation.GetTranslatedMessage("Yes"), CylaLia.Core.Translations.Translation.GetTranslatedMessage("No"), "") != 1)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OpnAborted"), this.UDOCode);
            }
            return true;
        }

        #endregion Methods for Business Logic

        #region HeaderColumn
        /// <summary>
        /// Header fields below are thin wrappers that read and write the FieldDictionary entry of
        /// the same name, so the name string must match the field key exactly.
        /// </summary>
        public string Canceled
        {
            get
            {
                return this.FieldDictionary["Canceled"].Value;
            }
            set
            {
                this.FieldDictionary["Canceled"].Value = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return this.FieldDictionary["CreateDate"].Value;
            }
            set
            {
                this.FieldDictionary["CreateDate"].Value = value;
            }
        }

        /// <summary>
        /// The TimeType attribute marks this DateTime as a time-of-day field.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType()]
        public DateTime CreateTime
        {
            get
            {
                return this.FieldDictionary["CreateTime"].Value;
            }
            set
            {
                this.FieldDictionary["CreateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return this.FieldDictionary["DataSource"].Value;
            }
            set
            {
                this.FieldDictionary["DataSource"].Value = value;
            }
        }
        /// <summary>
        /// DocEntry is the key passed to every query that loads the display values.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }
        /// <summary>
        /// DocNum is set together with Series by SetDefaultSeries.
        /// </summary>
        public int DocNum
        {
            get
            {
                return this.FieldDictionary["DocNum"].Value;
            }
            set
            {
                this.FieldDictionary["DocNum"].Value = value;
            }
        }
        /// <summary>
        /// The DS_ properties are display values filled by FillAllUserDataSource and cleared by the
        /// change handlers.
        /// </summary>
        public string DS_BpContactName
        {
            get
            {
                return this.FieldDictionary["DS_BpContactName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_BpContactName"].Value = value;
            }
        }
        public string DS_BpName
        {
            get
            {
                return this.FieldDictionary["DS_BpName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_BpName"].Value = value;
            }
        }
        public string DS_ItemName
        {
            get
            {
                return this.FieldDictionary["DS_ItemName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ItemName"].Value = value;
            }
        }
        public string DS_OriginatorFirstName
        {
            get
            {
                return this.FieldDictionary["DS_OriginatorFirstName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OriginatorFirstName"].Value = value;
            }
        }
        public string DS_OriginatorFullName
        {
            get
            {
                return this.FieldDictionary["DS_OriginatorFullName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OriginatorFullName"].Value = value;
            }
        }
        public string DS_OriginatorId
        {
            get
            {
                return this.FieldDictionary["DS_OriginatorId"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OriginatorId"].Value = value;
            }
        }
        public string DS_OriginatorLastName
        {
            get
            {
                return this.FieldDictionary["DS_OriginatorLastName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OriginatorLastName"].Value = value;
            }
        }
        public string DS_OwnerFirstName
        {
            get
            {
                return this.FieldDictionary["DS_OwnerFirstName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OwnerFirstName"].Value = value;
            }
        }
        public string DS_OwnerFullName
        {
            get
            {
                return this.FieldDictionary["DS_OwnerFullName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OwnerFullName"].Value = value;
            }
        }
        public string DS_OwnerId
        {
            get
            {
                return this.FieldDictionary["DS_OwnerId"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OwnerId"].Value = value;
            }
        }
        public string DS_OwnerLastName
        {
            get
            {
                return this.FieldDictionary["DS_OwnerLastName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_OwnerLastName"].Value = value;
            }
        }
        public string Handwrtten
        {
            get
            {
                return this.FieldDictionary["Handwrtten"].Value;
            }
            set
            {
                this.FieldDictionary["Handwrtten"].Value = value;
            }
        }
        public int Instance
        {
            get
            {
                return this.FieldDictionary["Instance"].Value;
            }
            set
            {
                this.FieldDictionary["Instance"].Value = value;
            }
        }
        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }
        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }
        public int Period
        {
            get
            {
                return this.FieldDictionary["Period"].Value;
            }
            set
            {
                this.FieldDictionary["Period"].Value = value;
            }
        }
        /// <summary>
        /// Series 0 means no series is chosen yet, which is the case SetDefaultSeries fills.
        /// </summary>
        public int Series
        {
            get
            {
                return this.FieldDictionary["Series"].Value;
            }
            set
            {
                this.FieldDictionary["Series"].Value = value;
            }
        }
        public string Status
        {
            get
            {
                return this.FieldDictionary["Status"].Value;
            }
            set
            {
                this.FieldDictionary["Status"].Value = value;
            }
        }
        public string Transfered
        {
            get
            {
                return this.FieldDictionary["Transfered"].Value;
            }
            set
            {
                this.FieldDictionary["Transfered"].Value = value;
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                return this.FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateDate"].Value = value;
            }
        }

        /// <summary>
        /// Marked as a time-of-day field, like CreateTime.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType()]
        public DateTime UpdateTime
        {
            get
            {
                return this.FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return this.FieldDictionary["UserSign"].Value;
            }
            set
            {
                this.FieldDictionary["UserSign"].Value = value;
            }
        }
        public string U_ActionRemarks
        {
            get
            {
                return this.FieldDictionary["U_ActionRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_ActionRemarks"].Value = value;
            }
        }
        public string U_ActionWhsCode
        {
            get
            {
                return this.FieldDictionary["U_ActionWhsCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_ActionWhsCode"].Value = value;
            }
        }
        public string U_BpCode
        {
            get
            {
                return this.FieldDictionary["U_BpCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_BpCode"].Value = value;
            }
        }
        /// <summary>
        /// Reset to 0 whenever the business partner code changes.
        /// </summary>
        public int U_BpContactCode
        {
            get
            {
                return this.FieldDictionary["U_BpContactCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_BpContactCode"].Value = value;
            }
        }
        /// <summary>
        /// Each status date uses DateTime.MinValue as unset; ValidateStatusDates relies on this.
        /// </summary>
        public DateTime U_Closed
        {
            get
            {
                return this.FieldDictionary["U_Closed"].Value;
            }
            set
            {
                this.FieldDictionary["U_Closed"].Value = value;
            }
        }
        /// <summary>
        /// Assigned in BeforeAdd, checked to be positive in BeforeUpdate, and copied onto filled
        /// child rows by SetCollections.
        /// </summary>
        public int U_ComplaintNo
        {
            get
            {
                return this.FieldDictionary["U_ComplaintNo"].Value;
            }
            set
            {
                this.FieldDictionary["U_ComplaintNo"].Value = value;
            }
        }
        /// <summary>
        /// Defaults to C when the complaint number is set and this is empty.
        /// </summary>
        public string U_ComplaintType
        {
            get
            {
                return this.FieldDictionary["U_ComplaintType"].Value;
            }
            set
            {
                this.FieldDictionary["U_ComplaintType"].Value = value;
            }
        }
        public DateTime U_Created
        {
            get
            {
                return this.FieldDictionary["U_Created"].Value;
            }
            set
            {
                this.FieldDictionary["U_Created"].Value = value;
            }
        }
        public DateTime U_Delivery
        {
            get
            {
                return this.FieldDictionary["U_Delivery"].Value;
            }
            set
            {
                this.FieldDictionary["U_Delivery"].Value = value;
            }
        }
        /// <summary>
        /// Holds the DocEntry of the source document as a string; the table it refers to depends on
        /// U_TransType.
        /// </summary>
        public string U_DocNo
        {
            get
            {
                return this.FieldDictionary["U_DocNo"].Value;
            }
            set
            {
                this.FieldDictionary["U_DocNo"].Value = value;
            }
        }
        public DateTime U_Inspection
        {
            get
            {
                return this.FieldDictionary["U_Inspection"].Value;
            }
            set
            {
                this.FieldDictionary["U_Inspection"].Value = value;
            }
        }
        /// <summary>
        /// Changing the item clears the revision, document number and filled child rows.
        /// </summary>
        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        public string U_Notes
        {
            get
            {
                return this.FieldDictionary["U_Notes"].Value;
            }
            set
            {
                this.FieldDictionary["U_Notes"].Value = value;
            }
        }
        public DateTime U_OnHold
        {
            get
            {
                return this.FieldDictionary["U_OnHold"].Value;
            }
            set
            {
                this.FieldDictionary["U_OnHold"].Value = value;
            }
        }
        public int U_Originator
        {
            get
            {
                return this.FieldDictionary["U_Originator"].Value;
            }
            set
            {
                this.FieldDictionary["U_Originator"].Value = value;
            }
        }
        public int U_Owner
        {
            get
            {
                return this.FieldDictionary["U_Owner"].Value;
            }
            set
            {
                this.FieldDictionary["U_Owner"].Value = value;
            }
        }
        public string U_PrjCode
        {
            get
            {
                return this.FieldDictionary["U_PrjCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_PrjCode"].Value = value;
            }
        }
        public string U_ProdRecall
        {
            get
            {
                return this.FieldDictionary["U_ProdRecall"].Value;
            }
            set
            {
                this.FieldDictionary["U_ProdRecall"].Value = value;
            }
        }
        public string U_QcTest
        {
            get
            {
                return this.FieldDictionary["U_QcTest"].Value;
            }
            set
            {
                this.FieldDictionary["U_QcTest"].Value = value;
            }
        }
        public string U_QualityTest
        {
            get
            {
                return this.FieldDictionary["U_QualityTest"].Value;
            }
            set
            {
                this.FieldDictionary["U_QualityTest"].Value = value;
            }
        }
        public double U_Quantity
        {
            get
            {
                return this.FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                this.FieldDictionary["U_Quantity"].Value = value;
            }
        }
        public DateTime U_Received
        {
            get
            {
                return this.FieldDictionary["U_Received"].Value;
            }
            set
            {
                this.FieldDictionary["U_Received"].Value = value;
            }
        }
        public DateTime U_Request
        {
            get
            {
                return this.FieldDictionary["U_Request"].Value;
            }
            set
            {
                this.FieldDictionary["U_Request"].Value = value;
            }
        }
        public string U_RevCode
        {
            get
            {
                return this.FieldDictionary["U_RevCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RevCode"].Value = value;
            }
        }
        public DateTime U_Started
        {
            get
            {
                return this.FieldDictionary["U_Started"].Value;
            }
            set
            {
                this.FieldDictionary["U_Started"].Value = value;
            }
        }
        /// <summary>
        /// Status codes CR, ST, OH and CL decide which date must be set and which form items are
        /// editable; CR is the default.
        /// </summary>
        public string U_Status
        {
            get
            {
                return this.FieldDictionary["U_Status"].Value;
            }
            set
            {
                this.FieldDictionary["U_Status"].Value = value;
            }
        }
        public string U_TransRemarks
        {
            get
            {
                return this.FieldDictionary["U_TransRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_TransRemarks"].Value = value;
            }
        }
        /// <summary>
        /// Transaction type code that GetDocTable maps to a source table; PG is the default.
        /// </summary>
        public string U_TransType
        {
            get
            {
                return this.FieldDictionary["U_TransType"].Value;
            }
            set
            {
                this.FieldDictionary["U_TransType"].Value = value;
            }
        }
        public string U_WhsCode
        {
            get
            {
                return this.FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_WhsCode"].Value = value;
            }
        }
        public string U_OwnerNam
        {
            get
            {
                return this.FieldDictionary["U_OwnerNam"].Value;
            }
            set
            {
                this.FieldDictionary["U_OwnerNam"].Value = value;
            }
        }
        public string U_ConPerNam
        {
            get
            {
                return this.FieldDictionary["U_ConPerNam"].Value;
            }
            set
            {
                this.FieldDictionary["U_ConPerNam"].Value = value;
            }
        }
        public string U_OriginNam
        {
            get
            {
                return this.FieldDictionary["U_OriginNam"].Value;
            }
            set
            {
                this.FieldDictionary["U_OriginNam"].Value = value;
            }
        }
        public string U_Header
        {
            get
            {
                return this.FieldDictionary["U_Header"].Value;
            }
            set
            {
                this.FieldDictionary["U_Header"].Value = value;
            }
        }
        public string U_Footer
        {
            get
            {
                return this.FieldDictionary["U_Footer"].Value;
            }
            set
            {
                this.FieldDictionary["U_Footer"].Value = value;
            }
        }
        /// <summary>
        /// Filled from the linked document's DocNum, or empty when no table or document number
        /// applies.
        /// </summary>
        public string DS_DocNum
        {
            get
            {
                return this.FieldDictionary["DS_DocNum"].Value;
            }
            set
            {
                this.FieldDictionary["DS_DocNum"].Value = value;
            }
        }

        #endregion
    }
}
