/*
 * Holds a pick receipt document: a header record plus four child line collections (required items,
 * picked items, relations between the two, and bin allocations), with the checks and side effects
 * that run around add, update and row deletion. Before add or update, a fixed chain of validators
 * runs. It checks dates, series, quantities, source lines, inventory limits and branches, syncs
 * the relation rows with the picked lines, sets the status, and decides whether an automatic goods
 * receipt is needed. After a successful save, referenced manufacturing orders are loaded and their
 * co-product and scrap lines locked. When auto receipt was flagged, a receipt action then runs
 * with those orders. The transaction is committed or rolled back depending on whether one was
 * already open before the save began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    /// <summary>
    /// This object representates and all it's logic under table CT_PF_OPRE.
    /// </summary>
    [RequireLicence(RequiredLicenceType.License)]
    internal class PickReceipt : UDOBean, IPickReceipt, IUIPickReceipt
    {
        /// <summary>
        /// Every header property reads or writes the matching entry in FieldDictionary by column
        /// name; properties without a setter are only read here.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }

        public int DocNum { get { return FieldDictionary["DocNum"].Value; } set { FieldDictionary["DocNum"].Value = value; } }

        public int Period { get { return FieldDictionary["Period"].Value; } }

        public int Instance { get { return FieldDictionary["Instance"].Value; } }

        public int Series { get { return FieldDictionary["Series"].Value; } set { FieldDictionary["Series"].Value = value; } }

        public string Handwrtten { get { return FieldDictionary["Handwrtten"].Value; } set { FieldDictionary["Handwrtten"].Value = value; } }

        public string Canceled { get { return FieldDictionary["Canceled"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }

        public string Transfered { get { return FieldDictionary["Transfered"].Value; } }

        public string Status { get { return FieldDictionary["Status"].Value; } }

        public System.DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }

        [TimeType]
        public System.DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value; } set { FieldDictionary["CreateTime"].Value = value; } }

        public System.DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }

        [TimeType]
        public System.DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }

        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }

        /// <summary>
        /// The attribute pairs the enum values 1, 2 and 3 with the stored codes O, S and C; new
        /// documents default to Open.
        /// </summary>
        [DefaultValue(Enumerators.PickStatus.Open)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "O", "S", "C" }, 1)]
        public Enumerators.PickStatus U_Status { get { return FieldDictionary["U_Status"].Value; } set { FieldDictionary["U_Status"].Value = value; } }

        public System.DateTime U_Date { get { return FieldDictionary["U_Date"].Value; } set { FieldDictionary["U_Date"].Value = value; } }

        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        public int U_Employee { get { return FieldDictionary["U_Employee"].Value; } set { FieldDictionary["U_Employee"].Value = value; } }

        public string U_Ref2 { get { return FieldDictionary["U_Ref2"].Value; } set { FieldDictionary["U_Ref2"].Value = value; } }

        /// <summary>
        /// Filled once by AddDimensionsParams during Init and keyed by the required-items matrix
        /// id; null until Init has run.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, CylaLia.ProcessForce.API.Documents.DistributionRules.IDimensions> dimensionsParams;

        /// <summary>
        /// When set, AfterAdd updates references on manufacturing orders even when the document was
        /// not loaded from the UI; AfterAdd clears it after the auto-receipt step.
        /// </summary>
        internal bool NeedUpdateReferencesOnUpdate;

        /// <summary>
        /// Passed on to the goods receipt action in AutoReceiptAfter when set.
        /// </summary>
        public bool DisableSynchronization { get; set; }

        public System.Collections.Generic.Dictionary<string, CylaLia.ProcessForce.API.Documents.DistributionRules.IDimensions> DimensionsParams
        {
            get
            {
                return dimensionsParams;
            }
        }

        /// <summary>
        /// Each child accessor returns the current row of the child collection registered under
        /// that key in the constructor; the "as" cast yields null if the stored object does not
        /// implement the interface.
        /// </summary>
        public IPickReceiptRequiredItems RequiredItems
        {
            get { return Childs["preRqIMtx"].CurrentChild as IPickReceiptRequiredItems; }
            set { Childs["preRqIMtx"].CurrentChild = value; }
        }
        public IPickReceiptPickedItems PickedItems
        {
            get { return Childs["prePcIMtx"].CurrentChild as IPickReceiptPickedItems; }
            set { Childs["prePcIMtx"].CurrentChild = value; }
        }
        public IPickReceiptRelations Relations
        {
            get { return Childs["preRelMtx"].CurrentChild as IPickReceiptRelations; }
            set { Childs["preRelMtx"].CurrentChild = value; }
        }
        public IPickReceiptBinAllocations BinAllocations
        {
            get { return Childs["preBinMtx"].CurrentChild as IPickReceiptBinAllocations; }
            set { Childs["preBinMtx"].CurrentChild = value; }
        }

        /// <summary>
        /// Runs a database lookup on every read; a series of zero or less returns an empty string
        /// without querying.
        /// </summary>
        public string DS_SeriesName
        {
            get
            {
                if (Series <= 0)
                    return string.Empty;

                return (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "NNM1", "SeriesName", "Series", Series));

            }
        }
        /// <summary>
        /// Both user display fields query the user table by UserSign on each read and return an
        /// empty string when UserSign is zero or negative.
        /// </summary>
        public string DS_UserCode
        {
            get
            {
                if (UserSign <= 0)
                    return string.Empty;

                return (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OUSR", "USER_CODE", "INTERNAL_K", UserSign));
            }
        }
        public string DS_UserName
        {
            get
            {
                if (UserSign <= 0)
                    return string.Empty;

                return (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OUSR", "U_NAME", "INTERNAL_K", UserSign));
            }
        }

        /// <summary>
        /// When true, BeforeUpdate returns at once without any validation, and AfterUpdate and
        /// AfterAdd return before touching transactions, manufacturing orders or auto receipt.
        /// </summary>
        internal bool InternalUpdate { get; set; }

        /// <summary>
        /// AfterUpdate compares this with "MOR" and, on a match, skips reference updates, auto
        /// receipt and the base AfterUpdate call.
        /// </summary>
        internal string UpdateSource = string.Empty;
        public PickReceipt()
        {
            DocumentType = UDOTypes.Document;
            NewMechanism = true;

            // Maps each child table name to the key used in Childs; the same key strings are used
            // by the child properties and by the BeforeDeleteRow switch, so they must stay
            // identical.
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_PRE1", "preRqIMtx");
            ChildDictionary.Add("CT_PF_PRE2", "prePcIMtx");
            ChildDictionary.Add("CT_PF_PRE3", "preRelMtx");
            ChildDictionary.Add("CT_PF_PRE4", "preBinMtx");
            UDOCode = "CT_PF_PickReceipt";
            TableName = "CT_PF_OPRE";
            // Each child bean gets this document as its parent, so child rows read back through
            // it.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("preRqIMtx", new PickReceiptRequiredItems(true, this));
            Childs.Add("prePcIMtx", new PickReceiptPickedItems(true, this));
            Childs.Add("preRelMtx", new PickReceiptRelations(true, this));
            Childs.Add("preBinMtx", new PickReceiptBinAllocations(true, this));
            // Links each computed DS_ property to the user data source id that shows it on the
            // form.
            List_DynamicFields = new Dictionary<string, string>();
            List_DynamicFields.Add("DS_SeriesName", "SrsNameDs");
            List_DynamicFields.Add("DS_UserCode", "UsrCodeDs");
            List_DynamicFields.Add("DS_UserName", "UsrNameDs");
            // Row deletions on the form go through PickReceipt_BeforeDeleteRow, which removes
            // dependent rows or throws to block the delete.
            BeforeDeleteRow += new BeforeRowDeleted_del(PickReceipt_BeforeDeleteRow);
            MatrixInformation = new Dictionary<string, List<string>>();
            MatrixInformation.Add("CT_PF_PickReceipt", new List<string>() { "preRqIMtx" });
        }
        /// <summary>
        /// The out flag is always set to false; a delete is blocked only by throwing a
        /// UDOException.
        /// </summary>
        private void PickReceipt_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                // Deleting a required line also removes every picked line whose U_ReqItmLn points
                // to it, unless one of those picked lines is already receipted.
                case "preRqIMtx":
                    RequiredItems.SetCurrentLine(e.RowNumber);

                    #region Item
                    // Deferred query: it enumerates PickedItems again on every Contains call below
                    // and reads RequiredItems.U_LineNum at that moment, so RequiredItems must stay
                    // on the row being deleted.
                    IEnumerable<int> linenums = PickedItems.Where(p => p.U_ReqItmLn == RequiredItems.U_LineNum).Select(p => p.U_LineNum);

                    // A single receipted picked line (flag "Y" or "y") among the linked ones stops
                    // the delete before anything is removed.
                    if (PickedItems.Where(p => linenums.Contains(p.U_LineNum) &&
                    (p.U_Receipted == "Y" || p.U_Receipted == "y")).Count() > 0)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickReceipt_Cannt_remove_Item_It_is_already_Issued"), (UDOCode));

                    // Matching positions are gathered first and deleted afterwards, because
                    // deleting while scanning would shift the positions still to be visited.
                    List<int> rows = new List<int>();
                    for (int i = 0; i < PickedItems.Count; i++)
                    {
                        PickedItems.SetCurrentLine(i);
                        if (linenums.Contains(PickedItems.U_LineNum))
                            rows.Add(i);

                    }
                    // Deleting from the highest position down keeps the lower positions valid; for
                    // rows 1 and 4, row 4 goes first, then row 1.
                    rows.Reverse();
                    foreach (int r in rows)
                        PickedItems.DelRowAtPos(r);
                    rows.Clear();

                    #endregion

                    break;
                // Deleting a picked line removes the bin allocation rows whose U_SnAndBnLine
                // equals that picked line's U_LineNum.
                case "prePcIMtx":
                    PickedItems.SetCurrentLine(e.RowNumber);

                    // Only the exact value "Y" counts as receipted here.
                    if (PickedItems.U_Receipted == "Y")
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickReceipt_Cannt_remove_Item_It_is_already_Issued"), (UDOCode));

                    #region Bin

                    IEnumerable<int> Bnlines = BinAllocations.Where(bn => bn.U_SnAndBnLine == PickedItems.U_LineNum).Select(b => b.U_LineNum);

                    // A backward loop, so a deletion at position i does not move any row not yet
                    // checked.
                    for (int i = BinAllocations.Count - 1; i >= 0; i--)
                    {

                        BinAllocations.SetCurrentLine(i);
                        if (Bnlines.Contains(BinAllocations.U_LineNum))
                            BinAllocations.DelRowAtPos(i);
                    }

                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Dimension parameters are built after base initialization and are available only once
        /// Init has run.
        /// </summary>
        public override void Init()
        {
            base.Init();
            AddDimensionsParams();
        }
        /// <summary>
        /// Moves an Open document to Started as soon as any required line has a picked quantity
        /// above zero; other statuses are left as they are.
        /// </summary>
        private void ChangeStatusToStarted()
        {
            if (U_Status == Enumerators.PickStatus.Open)
            {
                if (RequiredItems.Any(p => p.U_PickedQty > 0))
                {
                    U_Status = Enumerators.PickStatus.Started;
                }
            }
        }

        /// <summary>
        /// The order matters. The series is set first because ValidateBranches reads it. Relations
        /// are synced before the quantity check, because that step can fill U_ReqItmLn on picked
        /// lines. Auto receipt is decided last, after all checks have passed.
        /// </summary>
        protected override bool BeforeAdd()
        {
            // MinValue and MaxValue both count as an empty date.
            if (U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyDateValue"), UDOCode);

            // With no series chosen, the default series is looked up. The UDOException thrown for
            // a non-positive result is caught by the catch below and rethrown as the translated
            // no-default-series error, with the first exception as the inner one.
            if (Series <= 0)
            {
                try
                {
                    Series = GetDefaultSeries();
                    if (Series <= 0)
                        throw new UDOException("Invalid Series value for Pick Order document.", UDOCode);
                }
                catch (Exception exc)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_NoDefaultSeriesForPickReceipt"), exc);
                }

            }
            // Any of these validators can throw and abort the add; ValidateInventoryLimit's
            // returned warnings are not read here.
            ValidateNegativeQty();
            ValidateAssignmentsRequiredItems();
            ValidateInventoryLimit();
            CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays();
            ValidatePickedItemsQuantity();
            ValidateBranches();
            ChangeStatusToStarted();
            // Unlike BeforeUpdate, add also fills the employee from the current user when none is
            // set.
            SetEmployee();
            AutoReceiptBefore();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Finds the employee record whose userId equals the signature of the user on this
        /// connection's company. Only the first record's empID is taken, and U_Employee stays 0
        /// when no employee is linked.
        /// </summary>
        private void SetEmployee()
        {
            if (U_Employee == 0)
            {
                int currentUserSignature = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).UserSignature;
                CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
                qm.SimpleTableName = "OHEM";
                qm.SetSimpleResultFields("empID", "userId");
                qm.SetSimpleWhereFields("userId");
                using (CylaLia.Core.DI.Database.CTRecordset rs = qm.ExecuteSimpleParameters(Token, currentUserSignature))
                {
                    if (rs.RecordCount > 0)
                        U_Employee = (rs.Fields.Item("empID").Value);
                }
            }
        }
        private void ValidateAssignmentsRequiredItems()
        {
            List<IPickReceiptRequiredItems> requiredItems = RequiredItems.Where(p => p.IsRowFilled()).ToList();
            List<IPickReceiptRequiredItems> morRequiredItems;
            foreach (IPickReceiptRequiredItems item in requiredItems)
            {
                if (string.IsNullOrEmpty(item.U_RevisionCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_RevisionIsRequired", item.U_LineNum, item.U_ItemCode), UDOCode);

                if (item.U_BaseLineNo <= 0 && item.U_BaseRef != "HR")
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_BaseLineNumIsRequired", item.U_LineNum, item.U_ItemCode), UDOCode);

            }
            // For "HR" lines only the base document entry is checked, not a line number.
            morRequiredItems = requiredItems.Where(p => p.U_BaseRef == "HR").ToList();

            if (morRequiredItems.Any())
            {
                // Distinct integer entries are joined into the IN list, so entries 5, 5 and 7 give
                // "5,7" and one query covers every line.
                string docEntries = string.Join(",", morRequiredItems.Select(p => p.U_BaseEntry).Distinct());

                CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
                qm.CommandText = string.Format("SELECT \"DocEntry\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" IN ({0})", docEntries);
                HashSet<int> docFound = new HashSet<int>();
                using (CylaLia.Core.DI.Database.CTRecordset rs = qm.Execute(Token))
                {
                    while (!rs.EoF)
                    {
                        // Every header entry returned is collected, so each line's lookup below is
                        // a set lookup instead of a query.
                        docFound.Add((int)rs.Fields.Item("DocEntry").Value);
                        rs.MoveNext();
                    }
                }
                foreach (IPickReceiptRequiredItems item in morRequiredItems)
                {
                    if (!docFound.Contains(item.U_BaseEntry))
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickReceipt_MORNotFound", item.U_LineNum, item.U_ItemCode), (UDOCode));
                }
            }
            // Co-product lines and scrap lines are checked with the same helper, each against its
            // own line table and message key.
            ValidateReceiptSourceDocumentLines(requiredItems.Where(p => p.U_BaseRef == "CP").ToList(), "@CT_PF_MOR1", "CT_PF_PickReceipt_MOR1LineNotFound");
            ValidateReceiptSourceDocumentLines(requiredItems.Where(p => p.U_BaseRef == "SC").ToList(), "@CT_PF_MOR4", "CT_PF_PickReceipt_MOR4LineNotFound");
        }
        private void ValidateReceiptSourceDocumentLines(List<IPickReceiptRequiredItems> items, string tableName, string messageKey)
        {
            if (!items.Any())
                return;

            string docEntries = string.Join(",", items.Select(p => p.U_BaseEntry).Distinct());

            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.CommandText = string.Format("SELECT \"DocEntry\", \"U_LineNum\" FROM \"{0}\" WHERE \"DocEntry\" IN ({1})", tableName, docEntries);
            HashSet<(int, int)> linesFound = new HashSet<(int, int)>();
            using (CylaLia.Core.DI.Database.CTRecordset rs = qm.Execute(Token))
            {
                while (!rs.EoF)
                {
                    int docEntry = (int)rs.Fields.Item("DocEntry").Value;
                    linesFound.Add((docEntry, (int)rs.Fields.Item("U_LineNum").Value));
                    rs.MoveNext();
                }
            }
            foreach (IPickReceiptRequiredItems item in items)
            {
                if (!linesFound.Contains((item.U_BaseEntry, item.U_BaseLineNo)))
                    throw new UDOException(Translation.GetTranslatedMessage(messageKey, item.U_LineNum, item.U_ItemCode), UDOCode);
            }
        }
        /// <summary>
        /// Only negative picked quantities are refused; zero passes.
        /// </summary>
        private void ValidateNegativeQty()
        {
            if (PickedItems.Any(p => p.U_Quantity < 0))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NegativeQtyReceipt"), "PickReceipt");
        }

        /// <summary>
        /// Runs the same chain as BeforeAdd except SetEmployee, and is skipped entirely when
        /// InternalUpdate is set.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (InternalUpdate)
                return true;

            if (U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyDateValue"), UDOCode);

            if (Series <= 0)
            {
                try
                {

                    Series = GetDefaultSeries();
                    // Here only a result of exactly -1 raises the series error; any exception from
                    // the lookup is rewrapped with the translated message as in BeforeAdd.
                    if (Series == -1)
                    {
                        throw new UDOException("Invalid Series value for Pick Order document.", UDOCode);
                    }
                }
                catch (Exception exc)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_NoDefaultSeriesForPickReceipt"), exc);
                }

            }
            ValidateNegativeQty();
            ValidateAssignmentsRequiredItems();
            ValidateInventoryLimit();
            CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays();
            ValidatePickedItemsQuantity();
            ValidateBranches();
            ChangeStatusToStarted();
            AutoReceiptBefore();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Syncs the relation rows with the picked lines in three passes. First, relations that
        /// point at a missing required or picked line are removed. Second, a relation is added for
        /// each picked line that names a required line but has none. Third, picked lines without a
        /// required-line number take it from their relation.
        /// </summary>
        private void CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays()
        {
            List<int> rowsToDelete = new List<int>();
            // Iterating backward puts rowsToDelete in descending order, so the deletions below
            // start at the highest position. Relations with either line number below 1 are never
            // removed.
            for (int i = Relations.Count - 1; i >= 0; i--)
            {
                Relations.SetCurrentLine(i);
                if (Relations.U_PickItemLineNo >= 1 && Relations.U_ReqItemLineNo >= 1)
                {
                    bool requiredFound = false;
                    bool pickedFound = false;
                    for (int r = 0; r < RequiredItems.Count; r++)
                    {
                        RequiredItems.SetCurrentLine(r);
                        if (RequiredItems.U_LineNum == Relations.U_ReqItemLineNo)
                            requiredFound = true;
                    }
                    if (requiredFound)
                    {
                        for (int p = 0; p < PickedItems.Count; p++)
                        {
                            PickedItems.SetCurrentLine(p);
                            if (PickedItems.U_LineNum == Relations.U_PickItemLineNo)
                                pickedFound = true;
                        }
                    }
                    // The picked lines are searched only when the required line exists, so a
                    // relation is removed when either end is missing.
                    if (!requiredFound || !pickedFound)
                        rowsToDelete.Add(i);
                }
            }
            foreach (int row in rowsToDelete)
                Relations.DelRowAtPos(row);

            // Only picked lines with a required-line number and an item code get a relation. Each
            // new relation writes the picked and required line numbers into the relation's current
            // row and then calls Add.
            for (int i = 0; i < PickedItems.Count; i++)
            {
                PickedItems.SetCurrentLine(i);
                if (PickedItems.U_ReqItmLn > 0 && !string.IsNullOrEmpty(PickedItems.U_ItemCode) && !Relations.Any(x => x.U_PickItemLineNo == PickedItems.U_LineNum))
                {
                    Relations.U_PickItemLineNo = PickedItems.U_LineNum;
                    Relations.U_ReqItemLineNo = PickedItems.U_ReqItmLn;
                    Relations.Add();
                }
            }
            for (int i = 0; i < Relations.Count; i++)
            {
                Relations.SetCurrentLine(i);
                if (Relations.U_PickItemLineNo > 0 && Relations.U_ReqItemLineNo > 0)
                {
                    for (int p = 0; p < PickedItems.Count; p++)
                    {
                        PickedItems.SetCurrentLine(p);
                        if (PickedItems.U_LineNum == Relations.U_PickItemLineNo && PickedItems.U_ReqItmLn <= 0)
                            PickedItems.U_ReqItmLn = Relations.U_ReqItemLineNo;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the display-only fields of each required line. Item, business partner, account and
        /// operation names are fetched in batched lookups before the loop instead of once per line.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            bool branchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
            // Details are matched on both item code and revision code, so a line whose revision is
            // not returned keeps its previous display values.
            List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers.DocumentRowStandardFields> itemDetails = CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers.DocumentRowStandardFields.GetDocumentDetails(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));
            Dictionary<string, string> bpNames = CylaLia.Core.DI.Queries.Query.Queries.GetBPNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_BPCode)).Select(p => p.U_BPCode));
            IEnumerable<string> accountCodes = RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_AccCode)).Select(p => p.U_AccCode);
            Dictionary<string, string> accountNames = CylaLia.Core.DI.Queries.Query.Queries.GetAccocuntsNamesForCodes(Token, accountCodes);
            CylaLia.Core.DI.Queries.Query.Queries.GetOCRNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_OcrCode)).Select(p => p.U_OcrCode));
            Dictionary<string, string> operationNames = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetOprNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_OprCode)).Select(p => p.U_OprCode));

            foreach (PickReceiptRequiredItems item in RequiredItems)
            {
                var details = itemDetails.FirstOrDefault(p => p.ItemCode == item.U_ItemCode && item.U_RevisionCode == p.RevisionCode);
                if (details != null)
                {
                    item.RevisionName = details.RevisionName;
                    item.ItemUoM = details.ItemUOM;
                    item.ItemName = details.ItemName;
                }
                // The name dictionaries are read with the indexer, so a code missing from the
                // returned dictionary raises KeyNotFoundException.
                if (!string.IsNullOrEmpty(item.U_BPCode))
                    item.BPName = bpNames[item.U_BPCode];
                if (!string.IsNullOrEmpty(item.U_AccCode))
                    item.AccName = accountNames[item.U_AccCode];
                // The account's FormatCode is looked up with a separate query for each line that
                // has an account.
                if (!string.IsNullOrEmpty(item.U_AccCode))
                    item.AccCodeDS = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "FormatCode", "AcctCode", item.U_AccCode);
                if (!string.IsNullOrEmpty(item.U_OprCode))
                    item.DS_OprName = operationNames[item.U_OprCode];
                item.GetOcrCodes();
                item.SetBinAllocations();
                if (branchEnabled)
                    item.Branch = CylaLia.Core.DI.Tools.ItemUtils.GetBranchName(Token, item.U_DstWhsCode);
            }
        }

        /// <summary>
        /// Sets the form mode after data is loaded, but only when the read-only permission check
        /// returns false. Closed documents open in view mode with items "1" and "porStCb" still
        /// enabled; all others open in OK mode.
        /// </summary>
        public override void AfterLoadToFormAltefDataLoad(SAPbouiCOM.Form frm)
        {
            if (!CylaLia.Core.DI.Queries.Query.Queries.HasReadOnlyPerrmissionForForm(string.Empty, CylaLia.Core.Connection.ConnectionHolder.Company.UserSignature, "CT_PF_OPRE"))
            {
                if (U_Status == Enumerators.PickStatus.Closed)
                {
                    frm.Mode = SAPbouiCOM.BoFormMode.fm_VIEW_MODE;
                    frm.Items.Item("1").Enabled = true;
                    frm.Items.Item("porStCb").Enabled = true;
                    return;
                }
                frm.Mode = SAPbouiCOM.BoFormMode.fm_OK_MODE;
            }
        }

        /// <summary>
        /// Gathers the stock limits for every distinct item and destination warehouse pair of the
        /// filled required lines, then checks each line. Limits of warning type "B" throw from
        /// inside the loop. Other exceeded limits are collected as warnings in the returned Result.
        /// With no limit rows, an empty Result is returned.
        /// </summary>
        internal CylaLia.Core.Exceptions.Result ValidateInventoryLimit()
        {
            CylaLia.Core.Exceptions.Result result = new CylaLia.Core.Exceptions.Result();
            // Tuple equality compares the items, so two lines for item A to warehouse W1 produce
            // one pair.
            IEnumerable<Tuple<string, string>> items = RequiredItems.Where(x => (x as ChildBeans).IsRowFilled()).Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_DstWhsCode)).Distinct();
            List<Tuple<string, string, double, double, string>> inventoryLimits = GetInventoryLimitsForItems(items);
            if (inventoryLimits.Count == 0)
                return result;
            // Only the first returned row's LevelWarn is read here; when it is "N" (any case) no
            // line is checked.
            if (inventoryLimits.FirstOrDefault().Item5.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                return result;

            foreach (IPickReceiptRequiredItems item in RequiredItems.Where(x => (x as ChildBeans).IsRowFilled()))
            {
                CylaLia.Core.Exceptions.Error error = CheckInventoryLimitForItem(item.U_ItemCode, item.U_DstWhsCode, item.U_PickedQty, inventoryLimits);
                if (error != null)
                    result.Add(error);
            }
            return result;
        }

        /// <summary>
        /// Returns null when nothing is exceeded or no check applies. That is the case for a zero
        /// picked quantity, no limit row for the pair, a MaxStock of zero (no limit set), or
        /// warning type "N". Example: on hand 40, max 50, picked 15 gives 55 &gt; 50, so "B" throws
        /// and any other value returns a warning.
        /// </summary>
        private CylaLia.Core.Exceptions.Error CheckInventoryLimitForItem(string itemCode, string whsCode, double pickedQuantity, List<Tuple<string, string, double, double, string>> inventoryLimits)
        {
            CylaLia.Core.Exceptions.Error error = null;
            if (pickedQuantity == 0)
                return error;

            double onHand = 0;
            double maxStock = 0;
            string levelWarn = "";
            var limit = inventoryLimits.FirstOrDefault(x => x.Item1 == itemCode && x.Item2 == whsCode);
            if (limit == null)
                return error;

            onHand = limit.Item3;
            maxStock = limit.Item4;
            levelWarn = limit.Item5;
            if (maxStock == 0)
                return error;

            // The test is strict: on hand 40 plus picked 10 against max 50 is not exceeded.
            bool exceeded = pickedQuantity + onHand > maxStock;
            switch (levelWarn)
            {
                case "N":
                    return error;
                // "B" blocks the save by throwing instead of returning a warning.
                case "B":
                    if (exceeded)
                        throw new UDOException(Translation.GetTranslatedMessage("PickQtyLimitWarning", itemCode), UDOCode);
                    break;
                default:
                    if (exceeded)
                        error = new CylaLia.Core.Exceptions.Error(null, Translation.GetTranslatedMessage("PickQtyLimitWarning", itemCode), true);
                    break;
            }
            return error;
        }

        /// <summary>
        /// Returns one tuple per row of the limits query for the given pairs, or an empty list when
        /// no pairs are given or no rows come back.
        /// </summary>
        private List<Tuple<string, string, double, double, string>> GetInventoryLimitsForItems(IEnumerable<Tuple<string, string>> items)
        {
            List<Tuple<string, string, double, double, string>> inventoryLimits = new List<Tuple<string, string, double, double, string>>();
            if (!items.Any())
                return inventoryLimits;

            using (CylaLia.Core.DI.Database.CTRecordset rs = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetItemsInventoryLimits(Token, items.Distinct()))
            {
                int count = rs.RecordCount;
                if (count == 0)
                    return inventoryLimits;

                for (int i = 0; i < count; i++)
                {
                    string itemCode = rs.Fields.Item("ItemCode").Value;
                    string whsCode = rs.Fields.Item("WhsCode").Value;
                    string levelWarn = rs.Fields.Item("LevelWarn").Value;
                    double onHand = rs.Fields.Item("OnHand").Value;
                    double maxStock = rs.Fields.Item("MaxStock").Value;
                    // The tuple order is item, warehouse, on hand, max stock, warning type;
                    // CheckInventoryLimitForItem reads Item3 to Item5 in that order.
                    inventoryLimits.Add(Tuple.Create(itemCode, whsCode, onHand, maxStock, levelWarn));
                    rs.MoveNext();
                }
            }
            return inventoryLimits;
        }

        /// <summary>
        /// Groups required lines with an item code by management type, looked up per line. For "B"
        /// and "S" items, a mismatch between picked and required quantities throws. Serial items
        /// must also have unique serial values. For all other items, the picked lines are adjusted
        /// so their unreceipted total matches the required line.
        /// </summary>
        internal void ValidatePickedItemsQuantity()
        {
            foreach (IGrouping<string, IPickReceiptRequiredItems> group in RequiredItems.Where(k => !string.IsNullOrEmpty(k.U_ItemCode)).GroupBy(p => CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, p.U_ItemCode)))
            {
                switch (group.Key)
                {
                    case "B":
                        foreach (IPickReceiptRequiredItems line in group)
                        {
                            // Only unreceipted picked lines with a batch number count toward the
                            // total. Both sides are converted to decimal before comparing, so 0.1
                            // + 0.2 picked against 0.3 required compares as equal.
                            if (PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y" && !string.IsNullOrEmpty(p.U_BnDistNumber)).Sum(k => (decimal)k.U_Quantity) != (decimal)line.U_PickedQty)
                                throw new BatchNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_batchQtyMissMatch"));
                        }
                        break;
                    // The serial uniqueness setting is read once for the whole serial group.
                    case "S":
                        CylaLia.Core.DI.Tools.SerialUniqueBy uniqueBy = CylaLia.Core.DI.Tools.ItemUtils.GetSerialUniqueBy(Token);
                        foreach (IPickReceiptRequiredItems line in group)
                        {
                            if (PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y").Sum(k => k.U_Quantity) != line.U_PickedQty)
                                throw new SerialNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_serialQtyMissMatch"));

                            if (uniqueBy != CylaLia.Core.DI.Tools.SerialUniqueBy.None)
                            {
                                // Covers all filled, unreceipted picked lines for the same item
                                // code, not just this required line's picked lines. They are
                                // grouped by lot, manufacturer serial or distribution number per
                                // the setting, and any group of two or more throws.
                                var duplicate = PickedItems
                                    .Where(p => (p as PickReceiptPickedItems).IsRowFilled() && p.U_ItemCode == line.U_ItemCode && p.U_Receipted != "Y")
                                    .GroupBy(k => uniqueBy == CylaLia.Core.DI.Tools.SerialUniqueBy.LotNumber ? k.U_SnLotNumber : uniqueBy == CylaLia.Core.DI.Tools.SerialUniqueBy.MnfSerial ? k.U_SnMnfNumber : k.U_SnDistNumber)
                                    .Select(l => new { Count = l.Count(), Items = l })
                                    .FirstOrDefault(p => p.Count > 1);
                                if (duplicate != null)
                                    throw new SerialNumbersAreNotUniqueException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_serialUnique", Translation.GetTranslatedMessage(string.Format("CT_PF_Qunique{0}", uniqueBy.ToString())), line.U_ItemCode));
                            }
                        }
                        break;
                    // Other items are reconciled, not rejected: with no picked line one is
                    // created, with one its quantity is replaced, and with several the first line
                    // absorbs the difference.
                    default:
                        foreach (IPickReceiptRequiredItems line in group)
                        {
                            decimal pickedSum = PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y").Sum(k => (decimal)k.U_Quantity);
                            if (pickedSum != (decimal)line.U_PickedQty)
                            {
                                int pickedCount = PickedItems.Where(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y").Count();
                                if (pickedCount == 0)
                                {
                                    // An empty last picked row is reused; a filled one causes Add
                                    // first, and the new line is then written into the current
                                    // row.
                                    PickedItems.SetCurrentLine(PickedItems.Count - 1);
                                    if ((PickedItems as PickReceiptPickedItems).IsRowFilled())
                                        PickedItems.Add();
                                    PickedItems.U_ItemCode = line.U_ItemCode;
                                    PickedItems.U_Revision = line.U_RevisionCode;
                                    PickedItems.U_Receipted = "N";
                                    PickedItems.U_Quantity = line.U_PickedQty;
                                    PickedItems.U_ReqItmLn = line.U_LineNum;
                                }
                                else if (pickedCount == 1)
                                {
                                    PickedItems.FirstOrDefault(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y").U_Quantity = line.U_PickedQty;
                                }
                                else
                                {
                                    IPickReceiptPickedItems first = PickedItems.FirstOrDefault(p => p.U_ReqItmLn == line.U_LineNum && p.U_Receipted != "Y");
                                    first.U_Quantity = line.U_PickedQty - ((double)pickedSum - first.U_Quantity);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same batch total check as in ValidatePickedItemsQuantity, but every unreceipted picked
        /// line counts, whether or not it has a batch number.
        /// </summary>
        private void ValidateBatchNumbers()
        {
            foreach (IPickReceiptRequiredItems item in RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, p.U_ItemCode) == "B"))
            {
                if (PickedItems.Where(p => p.U_ReqItmLn == item.U_LineNum && p.U_Receipted != "Y").Sum(k => (decimal)k.U_Quantity) != (decimal)item.U_PickedQty)
                    throw new BatchNumberQuantityMissMatchException(Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_batchQtyMissMatch"));
            }
        }

        /// <summary>
        /// In add mode it makes sure a series is selected, defaulting it if the combo is empty.
        /// DocNum is then previewed from that series' next number before the base load.
        /// </summary>
        public override void LoadToForm(SAPbouiCOM.Form frm)
        {
            if (frm.Mode == SAPbouiCOM.BoFormMode.fm_ADD_MODE)
            {
                SAPbouiCOM.ComboBox seriesCombo = frm.Items.Item("preSrsCbx").Specific as SAPbouiCOM.ComboBox;
                if (seriesCombo.Selected == null)
                    seriesCombo.Select(GetDefaultSeries().ToString(), SAPbouiCOM.BoSearchKey.psk_ByValue);
                // GetNextNumber returns -1 when the selected series is not among the document's
                // series, so DocNum then shows -1.
                DocNum = GetNextNumber(Convert.ToInt32(seriesCombo.Selected.Value));
            }
            base.LoadToForm(frm);
            // Cell editability is set on every mode except view mode.
            if (frm.Mode != SAPbouiCOM.BoFormMode.fm_VIEW_MODE)
                SetU_PickedQtyEdnableDisable(frm);
        }

        /// <summary>
        /// On failure, only a transaction that was not already open before the save is rolled back.
        /// On success, MOR references are updated only for UI loads and then auto receipt runs. The
        /// finally block commits an auto-receipt transaction that this document opened and resets
        /// both auto-receipt flags.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (InternalUpdate)
                return;

            if (!sucess)
            {
                if (!_wasInTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                return;
            }
            try
            {
                var mors = new List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder>();
                // This return still passes through the finally block, so the flags are reset
                // there, while base.AfterUpdate is not called.
                if ("MOR".Equals(UpdateSource))
                    return;

                if (LoadedFromUI)
                    UpdateReferenceOnMorDocuments(mors);

                // The orders loaded just above are handed to the receipt action; mors stays empty
                // when the document was not loaded from the UI.
                AutoReceiptAfter(mors, true);
                base.AfterUpdate(sucess);
            }
            catch (System.Exception exc)
            {
                // Any error rolls back the open transaction, whoever opened it, and is rethrown
                // wrapped with the same message.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                throw new System.Exception(exc.Message, exc);
            }
            finally
            {
                // After the catch has rolled back, InTransaction is false, so this commit runs
                // only on the success path.
                if (_AutoReceipt && !_wasInTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                _AutoReceipt = false;
                _wasInTransaction = false;
            }
        }

        /// <summary>
        /// Mirrors AfterUpdate for new documents. Reference updates also run when auto receipt is
        /// pending or NeedUpdateReferencesOnUpdate is set. There is no finally block here, so the
        /// auto-receipt flags are not cleared on this path.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            if (InternalUpdate)
                return;

            try
            {
                var mors = new List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder>();
                // On failure, a transaction opened by the surrounding caller is left for that
                // caller to end.
                if (!sucess)
                {
                    if (!_wasInTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    return;
                }
                if (LoadedFromUI == true || _AutoReceipt || NeedUpdateReferencesOnUpdate)
                {
                    // UpdateReferenceOnMorDocuments queries by this.DocEntry, so DocEntry is set
                    // to the key of this added pick receipt before the call. After base.AfterAdd
                    // it is set from addedKey again, and AutoReceiptAfter uses that value.
                    FieldDictionary.SetValueWithoutHandling("DocEntry", addedKey);
                    UpdateReferenceOnMorDocuments(mors);
                }
                base.AfterAdd(sucess);
                FieldDictionary["DocEntry"].SetValueWithoutValidation(addedKey);
                // Runs with the DocEntry set on the line above, so the action gets the new
                // document's key.
                AutoReceiptAfter(mors, false);
                NeedUpdateReferencesOnUpdate = false;
            }
            catch (System.Exception exc)
            {
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                throw new System.Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Finds the manufacturing orders that reference this document. Each one is loaded once
        /// into the caller's list, and the co-product and scrap lines named by the required lines
        /// are locked. An order is saved right away only when auto receipt is off; otherwise the
        /// changed objects go to the receipt action through the list.
        /// </summary>
        private void UpdateReferenceOnMorDocuments(List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder> mors)
        {
            using (var rst = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetMORDocToUpdateByCopyFromOnPickReceipt(Token, this.DocEntry))
            {
                var moes = new List<int>();
                rst.MoveFirst();
                // Only the first column is read, and duplicates are skipped, so an order
                // referenced by several lines is loaded once.
                while (!rst.EoF)
                {
                    int moe = rst.Fields.Item(0).Value;
                    if (!moes.Contains(moe))
                        moes.Add(moe);

                    rst.MoveNext();
                }
                // The loaded orders are appended to the caller's list, so AfterAdd and AfterUpdate
                // can pass the same objects to AutoReceiptAfter.
                mors.AddRange(CylaLia.ProcessForce.API.Tools.BulkUdoConverter.GetBulkObjects(this.Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder, moes).Select(p => p as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder));
                if (moes.Count > 0)
                {
                    foreach (var morudo in mors)
                    {
                        #region CoProduct
                        // Only required lines with base type "999000001", base reference "CP" and
                        // this order's entry select co-product lines, matched by line number.
                        // Lines already locked are left as they are.
                        var relatedLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == morudo.DocEntry && p.U_BaseType == "999000001" && p.U_BaseRef == "CP").Select(k => k.U_BaseLineNo);
                        if (relatedLineNums.Count() > 0)
                        {
                            // Assigning U_Locked through the concrete class changes the loaded
                            // order object; the change is saved either by the Update call below or
                            // later by the receipt action.
                            var coproducts = morudo.Coproducts.Where(p => relatedLineNums.Contains(p.U_LineNum) && p.U_Locked == Enumerators.YesNoType.No);
                            foreach (var p in coproducts)
                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderCoproducts)p).U_Locked = Enumerators.YesNoType.Yes;
                        }
                        #endregion
                        #region Scrap
                        var scrapLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == morudo.DocEntry && p.U_BaseType == "999000001" && p.U_BaseRef == "SC").Select(k => k.U_BaseLineNo);
                        if (scrapLineNums.Count() > 0)
                        {
                            var scraps = morudo.Scraps.Where(p => scrapLineNums.Contains(p.U_LineNum) && p.U_Locked == Enumerators.YesNoType.No);
                            foreach (var p in scraps)
                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderScraps)p).U_Locked = Enumerators.YesNoType.Yes;
                        }
                        #endregion

                        // With synchronization disabled on the order, its Update call saves the
                        // locked lines.
                        if (_AutoReceipt == false)
                        {
                            (morudo as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;
                            morudo.Update();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when branches are enabled. All referenced orders must share one branch, and
        /// all destination warehouses must share one branch. Those two branches must be equal, and
        /// the series branch must match them when it can be read.
        /// </summary>
        private void ValidateBranches()
        {
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
            {
                Dictionary<int, int> morBranches = new Dictionary<int, int>();
                Dictionary<string, int> warehouseBranches = new Dictionary<string, int>();
                foreach (var item in RequiredItems.Where(p => (p as ChildBeans).IsRowFilled()))
                {
                    if (!morBranches.ContainsKey(item.U_BaseEntry))
                        morBranches.Add(item.U_BaseEntry, CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, item.U_BaseEntry));
                    if (!warehouseBranches.ContainsKey(item.U_DstWhsCode))
                        warehouseBranches.Add(item.U_DstWhsCode, CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, item.U_DstWhsCode));
                }
                if (morBranches.Values.Distinct().Count() > 1)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);

                if (warehouseBranches.Values.Distinct().Count() > 1)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);

                // With no filled lines both values are 0, so the comparison passes. Orders in
                // branch 2 with warehouses in branch 3 throw.
                int morBranch = morBranches.FirstOrDefault().Value;
                int warehouseBranch = warehouseBranches.FirstOrDefault().Value;
                if (morBranch != warehouseBranch)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);

                // A failed series lookup leaves 0, and a zero series or order branch skips the
                // last check. Order branch 2 with series branch 3 throws.
                int seriesBranch = 0;
                try
                {
                    seriesBranch = (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<int>(Token, "NNM1", "BPLId", "Series", Series));
                }
                catch { }
                if (seriesBranch > 0 && morBranch > 0 && seriesBranch != morBranch)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);
            }

        }
        /// <summary>
        /// Loads the company dimension settings and assigns choose-from-list codes to dimensions 1
        /// to 5, which requires DimensionsList to have those indexes. The settings are then stored
        /// for the required-items matrix only.
        /// </summary>
        private void AddDimensionsParams()
        {
            CylaLia.ProcessForce.API.Documents.DistributionRules.IDimensions d1 = CylaLia.ProcessForce.API.Configuration.CompanySettingsManager.GetSettings<CylaLia.ProcessForce.API.Configuration.DimmensionsCompanySettings>(Token).Dimensions;
            d1.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeC1";
            d1.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeC2";
            d1.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeC3";
            d1.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeC4";
            d1.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeC5";

            d1.UDSColumn.MatrixColumnUDSUID = "OcrNameDs";
            d1.UDSColumn.MatrixColumnCFLCode = "CFL_Ocr_Code";
            // A new dictionary replaces any earlier one each time Init runs.
            dimensionsParams = new Dictionary<string, CylaLia.ProcessForce.API.Documents.DistributionRules.IDimensions>() { { "preRqIMtx", d1 } };
        }

        /// <summary>
        /// For each required line, cell column 9 is editable only when the line is not hand
        /// assigned. The switch has only a default case, so every management type is treated the
        /// same.
        /// </summary>
        private void SetU_PickedQtyEdnableDisable(SAPbouiCOM.Form frm)
        {
            SAPbouiCOM.Matrix matrix = frm.Items.Item("preRqIMtx").Specific;
            for (int i = 0; i < RequiredItems.Count; i++)
            {
                RequiredItems.SetCurrentLine(i);
                var itemType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, RequiredItems.U_ItemCode);
                bool enabled = false;
                switch (itemType)
                {
                    default:
                        {
                            enabled = RequiredItems.U_HandAssigned == Enumerators.YesNoType.No;
                            // Matrix rows start at 1, so collection row i is matrix row i + 1.
                            matrix.CommonSetting.SetCellEditable(i + 1, 9, enabled);
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// Asks the series service for this document code's series and returns the next number of
        /// the one equal to the given series. Any service error is rethrown wrapped.
        /// </summary>
        private int GetNextNumber(int series)
        {
            try
            {
                SAPbobsCOM.SeriesService seriesService = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(SAPbobsCOM.ServiceTypes.SeriesService);
                SAPbobsCOM.SeriesCollection seriesCollection = seriesService.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.ssdiSeriesCollection);
                SAPbobsCOM.DocumentTypeParams documentTypeParams = seriesService.GetDataInterface(SAPbobsCOM.SeriesServiceDataInterfaces.ssdiDocumentTypeParams);
                documentTypeParams.Document = this.UDOCode;
                seriesCollection = seriesService.GetDocumentSeries(documentTypeParams);
                for (int i = 0; i < seriesCollection.Count; i++)
                {
                    if (seriesCollection.Item(i).Series == series)
                    {
                        return seriesCollection.Item(i).NextNumber;
                    }
                }
                // A series not found in the collection gives -1, not an exception.
                return -1;
            }
            catch (System.Exception exc)
            {
                throw new System.Exception("An error occurred while DocNum value was calculating.", exc);
            }

        }
        /// <summary>
        /// Without branches the lookup uses branch 0; with branches it uses the branch of the order
        /// behind the first filled required line. The logInst output is discarded.
        /// </summary>
        private int GetDefaultSeries()
        {
            try
            {
                int BranchEntry = 0;
                if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
                {
                    var row = RequiredItems.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                    if (row != null)
                    {
                        BranchEntry = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, row.U_BaseEntry);
                    }
                }
                int logInst = 0;
                return CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, UDOCode, BranchEntry, out logInst);
            }
            catch (System.Exception exc)
            {
                throw new System.Exception("An error occurred while the default series were obtained.", exc);
            }
        }

        #region AUTO RECEIPT
        /// <summary>
        /// Set by AutoReceiptBefore during validation and read by the After handlers and
        /// UpdateReferenceOnMorDocuments; AfterUpdate's finally block resets it.
        /// </summary>
        private bool _AutoReceipt = false;
        /// <summary>
        /// Records whether a transaction was already open when auto receipt was decided. The After
        /// handlers use it so they only end transactions that were not opened by an outer caller.
        /// </summary>
        private bool _wasInTransaction = false;

        /// <summary>
        /// Auto receipt applies only when the configuration flag is "Y" (any case) and at least one
        /// filled required line has a positive picked quantity.
        /// </summary>
        private void AutoReceiptBefore()
        {
            if (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_AutoReceipt").Equals("Y", StringComparison.CurrentCultureIgnoreCase) && ReceiptMaterials())
            {
                _AutoReceipt = true;
                // Inside an existing transaction the save continues and the flag records that the
                // transaction belongs to the caller.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                {
                    _wasInTransaction = true;
                    return;
                }
                // Outside a transaction, Cancel is set while _AutoReceipt stays true.
                Cancel = true;
            }
        }

        /// <summary>
        /// Builds and runs the goods receipt action for this document when auto receipt was
        /// flagged. Memos list the picked orders' document numbers. Series are taken per document
        /// type code for the order branch at U_Date. The loaded orders are passed in keyed by
        /// DocEntry, and the created document references are kept for GetCreatedDocumentReferences.
        /// </summary>
        private void AutoReceiptAfter(List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder> mors, bool afterUpdate = false)
        {
            if (!_AutoReceipt)
                return;

            ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt action = UdoFactoryClass.CreateAction(Token, ActionType.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt);
            action.PickReceiptID = DocEntry;
            // One DocNum query runs per line with a picked quantity; duplicates are dropped when
            // joining, so orders 12, 12 and 15 give "12, 15".
            int[] morDocNums = RequiredItems.Where(p => p.U_PickedQty > 0).Select(p => CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", p.U_BaseEntry)).ToArray();
            string morNumbers = string.Join(", ", morDocNums.Distinct());
            int branchEntry = 0;
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
            {
                var row = RequiredItems.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                if (row != null)
                    branchEntry = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, row.U_BaseEntry);
            }
            object actionResult;
            action.DocumentMemo = Translation.GetTranslatedMessage("CT_PF_GoodsReceiptDocMeno", morNumbers);
            action.JurnalMemo = Translation.GetTranslatedMessage("CT_PF_GoodsReceiptJrnlMeno", morNumbers);
            int logInst = 0;
            // The series depend on U_Date, which also becomes the action's tax and document date.
            action.GenEntrySeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, "59", branchEntry, out logInst, U_Date);
            action.JurnalEntrySeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, "30", branchEntry, out logInst, U_Date);
            action.BackFlushExitSeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, "60", branchEntry, out logInst, U_Date);
            action.BackFlushEntrySeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, "59", branchEntry, out logInst, U_Date);
            action.TaxDate = U_Date;
            action.DocDate = U_Date;
            // The orders come from UpdateReferenceOnMorDocuments; each entry appears once there,
            // so each key is added once.
            foreach (var mor in mors)
                (action as CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt).morslist.Add(mor.DocEntry, mor);
            if (DisableSynchronization)
                (action as CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt).DisableSynchronization = true;
            // Only the update path hands the document object itself to the action.
            if (afterUpdate)
                action.PickReceipt = this;
            ((IPFAction)action).DoAction(out actionResult);
            // Replaces any references kept from an earlier run.
            actionReferences = action.GetCreatedDocumentReferences();
        }

        /// <summary>
        /// True when any filled required line has a picked quantity above zero.
        /// </summary>
        private bool ReceiptMaterials()
        {
            return RequiredItems.Any(p => (p as ChildBeans).IsRowFilled() && p.U_PickedQty > 0);
        }

        #endregion

        #region IHaveActionReferences Members
        /// <summary>
        /// Stays null until an auto receipt has run; GetCreatedDocumentReferences returns an empty
        /// list in that case.
        /// </summary>
        private List<CylaLia.ProcessForce.API.Actions.DocRef> actionReferences;

        public List<string> GetOutputDocumentTypes()
        {
            List<string> documentTypes = new List<string>();
            Dictionary<string, string> documents = new Dictionary<string, string>();

            foreach (IPickReceiptRequiredItems requiredItem in RequiredItems)
            {
                if (requiredItem.U_PickedQty > 0d)
                {
                    switch (requiredItem.U_DocType)
                    {
                        // The continue statements here move on to the next required line, not to
                        // the next switch case.
                        case "60":
                            {
                                if (requiredItem.U_BaseType == "999000001")
                                {
                                    if (documents.ContainsKey("11111111111"))
                                        continue;

                                    // Only one key per kind is ever added, whatever the number of
                                    // matching lines.
                                    documents.Add("11111111111", "");
                                    continue;
                                }
                                if (!documents.ContainsKey(requiredItem.U_DocType))
                                    documents.Add(requiredItem.U_DocType, "");
                            }
                            break;
                        case "59":
                            {
                                if (requiredItem.U_BaseType == "999000001")
                                {
                                    if (documents.ContainsKey("11111112222"))
                                        continue;

                                    documents.Add("11111112222", "");
                                }
                                else
                                {
                                    if (documents.ContainsKey(requiredItem.U_DocType))
                                        continue;
                                    documents.Add(requiredItem.U_DocType, "");
                                }
                            }
                            // Ends the "59" case by going to the next required line; the result is
                            // the same as break, since nothing follows the switch inside the loop.
                            continue;
                        default:
                            {
                                if (!documents.ContainsKey(requiredItem.U_DocType))
                                    documents.Add(requiredItem.U_DocType, "");
                            }
                            break;
                    }
                }
            }
            // The dictionary is used only for its keys; the values are always empty strings.
            documentTypes.AddRange(documents.Keys);
            return documentTypes;
        }
        /// <summary>
        /// Never returns null: without an auto receipt run the caller gets a new empty list.
        /// </summary>
        public List<CylaLia.ProcessForce.API.Actions.DocRef> GetCreatedDocumentReferences()
        {
            if (actionReferences != null)
                return actionReferences;

            return new List<CylaLia.ProcessForce.API.Actions.DocRef>();
        }
        #endregion
    }
}
