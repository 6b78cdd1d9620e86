/*
 * Turns queued manufacturing order entries into a pick order. The overload chosen sets the run's
 * state, fromUI, porderDocument and LinesToPick, before the private builders read it. On the
 * non-UI path the builders create the pick order, open a transaction if none is open, add the
 * lines, save and commit. On the UI path they only add lines to a pick order the caller passed in,
 * and saving is left to the caller. In rework mode each manufacturing order adds one line for its
 * header item. Otherwise each manual-issue component adds a line, and after a non-UI save those
 * component lines on the source orders are locked.
 */
namespace CylaLia.ProcessForce.API.Actions.CreatePickOrderForProductionIssue
{
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI.Tools;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.API.Documents.PickOrder;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Tools;
    using SAPbobsCOM;
    using SAPbouiCOM;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// All inputs live in instance fields, so values set by one DoAction call, such as LinesToPick
    /// or queued entries, are still there for the next call on the same instance.
    /// </summary>
    internal class CreatePickOrderForProductionIssue : CylaLia.ProcessForce.API.Core.PFAction, ICreatePickOrderForProductionIssue, ICreatePickOrderForProductionIssueInternal
    {
        #region Attributes

        private bool _Rework = default;
        /// <summary>
        /// The pick order being filled. On the non-UI path the builders create it; on the UI path
        /// it is the caller's object, so lines go straight onto that document.
        /// </summary>
        private IPickOrder porderDocument;
        /// <summary>
        /// Maps a manufacturing order DocEntry to the line numbers to include. If an order has no
        /// key, all of its items are used. The numbers are routing operation line numbers when
        /// IssueType is Operations, and item line numbers otherwise.
        /// </summary>
        private Dictionary<int, List<int>> LinesToPick;
        /// <summary>
        /// Manufacturing order DocEntries in the order they were queued; nothing removes
        /// duplicates.
        /// </summary>
        private List<int> MorDocuments;

        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Defaults produce a normal pick order issued by items unless the caller changes
        /// Return_type or IssueType.
        /// </summary>
        internal CreatePickOrderForProductionIssue()
        {
            LinesToPick = new Dictionary<int, List<int>>();
            this.MorDocuments = new List<int>();
            this.Return_type = OutputType.PickOrder;
            this.IssueType = IssueBy.Items;
        }

        #endregion Constructor

        #region Set Methods

        /// <summary>
        /// With no queued orders this returns true and a null number without creating anything.
        /// Draft is checked before Rework, so a draft request never takes the rework path.
        /// </summary>
        public override bool DoAction(out object DocumentNumer)
        {
            this.fromUI = false;
            if (MorDocuments.Count == 0)
            {
                DocumentNumer = null;
                return true;
            }

            bool ret = false;
            if (Return_type == OutputType.Draft)
            {
                ret = CreateDocumentDraft(out DocumentNumer);
            }
            else if (Rework)
            {
                ret = CreateDocumentForRework(out DocumentNumer);
            }
            else
            {
                ret = CreateDocumentPicOrder(out DocumentNumer);
            }

            return ret;
        }

        /// <summary>
        /// Queueing the same entry twice makes the normal path fail when it records per-order info
        /// in a dictionary keyed by DocEntry.
        /// </summary>
        public void AddMORDocEntry(int DocEntry)
        {
            MorDocuments.Add(DocEntry);
        }

        #endregion Set Methods

        #region Public Properties

        public OutputType Return_type { get; set; }

        public IssueBy IssueType { get; set; }

        #endregion Public Properties

        #region Helpers

        public bool Rework
        {
            get
            {
                return _Rework;
            }
            set
            {
                _Rework = value;
            }
        }

        /// <summary>
        /// True when the caller supplies the pick order. The builders then skip creating it,
        /// setting its series, opening a transaction and calling Add.
        /// </summary>
        private bool fromUI;

        /// <summary>
        /// Remaining quantity is U_Result minus U_ActualQty, floored at zero. For example, 10 and 4
        /// give 6, while 3 and 5 give 0.
        /// </summary>
        private double ComputeItemQuantity(IManufacturingOrderItems manufacturingOrderItem)
        {
            double ActualQty = manufacturingOrderItem.U_Result;
            double IssuedQty = manufacturingOrderItem.U_ActualQty;
            double Return = 0D;
            if (ActualQty > IssuedQty)
            {
                Return = ActualQty - IssuedQty;
            }

            return Return;
        }

        /// <summary>
        /// Used only as an upper cap on the remaining item quantity when lines are issued per
        /// operation.
        /// </summary>
        private double ComputeOperationQuantity(IManufacturingOrderRoutingOperationInputOutput operation)
        {
            return operation.U_Quantity;
        }

        private bool CreateDocumentDraft(out object DocumentNumber)
        {
            DocumentNumber = null;
            return false;
        }

        /// <summary>
        /// Adds one line per queued manufacturing order that points at the order header instead of
        /// a component.
        /// </summary>
        private bool CreateDocumentForRework(out object DocumentNumber)
        {
            DocumentNumber = null;

            // The transaction state is captured before any transaction is opened, so the commit
            // below only closes a transaction this method opened.
            var previousState = ConnectionHolder.InTransaction(Token);
            if (!fromUI)
            {
                if (!ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.StartTransaction(Token);
            }

            try
            {
                if (!fromUI)
                {
                    // A new pick order dated with the company date; when branches are enabled, its
                    // series follows the branch of the first queued order.
                    porderDocument = (IPickOrder)UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.PickOrder);
                    porderDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                    ChangeSeriesIfNeeded();
                }

                // OriginalEvent on the pick order is cleared while lines are filled and restored
                // in the finally block, even if loading an order throws.
                List<IManufacturingOrder> morDocuments = new List<IManufacturingOrder>();
                ((PickOrder)porderDocument).OriginalEvent = false;
                try
                {
                    foreach (var item in MorDocuments)
                    {
                        // Synchronization is disabled before GetByKey loads the order.
                        IManufacturingOrder mor = (IManufacturingOrder)UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.ManufacturingOrder);
                        ((ManufacturingOrder)mor).DisableSynchronization = true;
                        mor.GetByKey(item.ToString());

                        porderDocument.RequiredItems.U_DocType = "60";
                        porderDocument.RequiredItems.U_BaseLineNo = 0;
                        porderDocument.RequiredItems.U_BaseEntry = mor.DocEntry;
                        porderDocument.RequiredItems.U_BaseRef = "HR";
                        porderDocument.RequiredItems.U_BaseType = "999000001";
                        porderDocument.RequiredItems.U_ItemCode = mor.U_ItemCode;
                        porderDocument.RequiredItems.U_Revision = mor.U_Revision;
                        ((PickOrderRequiredItems)porderDocument.RequiredItems).U_SubRatio = 1D;
                        porderDocument.RequiredItems.U_SrcWhsCode = mor.U_Warehouse;
                        porderDocument.RequiredItems.U_PlannedQty = 1D;
                        porderDocument.RequiredItems.U_OcrCode = mor.U_OcrCode;
                        porderDocument.RequiredItems.U_OcrCode2 = mor.U_OcrCode2;
                        porderDocument.RequiredItems.U_OcrCode3 = mor.U_OcrCode3;
                        porderDocument.RequiredItems.U_OcrCode4 = mor.U_OcrCode4;
                        porderDocument.RequiredItems.U_OcrCode5 = mor.U_OcrCode5;
                        porderDocument.RequiredItems.U_Project = mor.U_Project;
                        // The header item and warehouse are passed both as the parent pair and as
                        // the component pair when the issue account is chosen.
                        porderDocument.RequiredItems.U_AccCode = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetIssueAccount(mor.U_ItemCode, mor.U_Warehouse, mor.U_ItemCode, mor.U_Warehouse, Token, ConnectionHolder.GetCompanyDate(Token), porderDocument.RequiredItems);
                        porderDocument.RequiredItems.Add();
                        morDocuments.Add(mor);
                    }
                }
                finally
                {
                    ((PickOrder)porderDocument).OriginalEvent = true;
                }
                if (!fromUI)
                {
                    // Add returns 0 on success, and the new key is then read with
                    // GetLastObjectCode.
                    if (porderDocument.Add() == 0)
                    {
                        DocumentNumber = porderDocument.GetLastObjectCode();
                        if (!previousState)
                            if (ConnectionHolder.InTransaction(Token))
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        return true;
                    }
                    else
                    {
                        if (!previousState)
                            if (ConnectionHolder.InTransaction(Token))
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        return false;
                    }
                }
                else
                {
                    // On the UI path the lines stay on the caller's document and nothing is saved
                    // here.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A SeriesNullException wrapped as the inner exception rolls back, shows a message
                // box and returns false. Any other exception rolls back any open transaction, even
                // one opened before this call, and is rethrown with the original as its inner
                // exception.
                if ((ex.InnerException != null) &&
                    (ex.InnerException.GetType() == typeof(SeriesNullException)))
                {
                    if (ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    ConnectionHolder.Application.MessageBox(Translation.GetTranslatedMessage("CT_PF_PickOrder_NoSeriesAreAvailableError"), 1, "OK");
                    CylaLia.Core.UI.Tools.StatusBarTools.DisplayErrorMessage("CT_PF_OperationAborted");
                    return false;
                }
                else
                {
                    if (ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Normal path: for each queued order, it picks the items (all, filtered by line, or per
        /// routing operation) and lets AddRequiredItems append a line for each manual-issue
        /// component. It aborts if no line was added, and otherwise saves and locks the source
        /// lines.
        /// </summary>
        private bool CreateDocumentPicOrder(out object DocumentNumber)
        {
            DocumentNumber = null;

            try
            {
                // Counts lines added across all orders; zero stops the run before any transaction
                // is opened.
                int validLineNumber = 0;
                if (!fromUI)
                {
                    porderDocument = (IPickOrder)UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.PickOrder);
                    porderDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                    ChangeSeriesIfNeeded();
                }

                // Keyed by manufacturing order DocEntry; each tuple holds item code, planned
                // quantity, pick order line number and source line number. Only the keys are read
                // after saving.
                var pickOrdersInfos = new Dictionary<int, List<Tuple<string, double, int, int>>>();

                foreach (var item in MorDocuments)
                {
                    var morinfo = new List<Tuple<string, double, int, int>>();
                    IManufacturingOrder mor = (IManufacturingOrder)UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.ManufacturingOrder);
                    mor.GetByKey(item.ToString());
                    ((ManufacturingOrder)mor).DisableSynchronization = true;
                    // A null list means the whole order is used.
                    List<int> lineNumbers = LinesToPick.ContainsKey(item) ? LinesToPick[item] : null;
                    // In operations mode the items are not filtered here; they are narrowed per
                    // operation input row below.
                    var manufacturingOrderItems = lineNumbers != null && IssueType != IssueBy.Operations ? mor.Items.Where(p => lineNumbers.Contains(p.U_LineNum)) : mor.Items;
                    // Operations are used only when issuing by operations and a line list exists
                    // for this order; otherwise this is null and the code falls back to the item
                    // path.
                    var manufacturingOrderOperations = (IssueType == IssueBy.Operations && lineNumbers != null) ? mor.RoutingOperations.Where(p => lineNumbers.Contains(p.U_LineNum)) : null;
                    try
                    {
                        ((PickOrder)porderDocument).OriginalEvent = false;
                        if (manufacturingOrderOperations != null)
                        {
                            foreach (var routingOperation in manufacturingOrderOperations)
                            {
                                // Only inbound rows of item type that belong to the selected
                                // operation's code.
                                foreach (var routingOperationInputOutput in mor.RoutingOperationInputOutput.Where(x => x.U_RtgOprCode == routingOperation.U_RtgOprCode && x.U_Direction == ItemDirection.In && x.U_ItemType == ManufacturingComponentType.Item))
                                {
                                    // Finds the manual-issue item line that the input row points
                                    // to through U_BaseLine.
                                    var manufacturingOrderItemsForOperation = manufacturingOrderItems.Where(x => x.U_LineNum == routingOperationInputOutput.U_BaseLine && x.U_IssueType.Equals("M", StringComparison.OrdinalIgnoreCase));
                                    // Passing the input row caps the quantity by the operation
                                    // quantity and stamps the operation code on the line.
                                    validLineNumber += AddRequiredItems(morinfo, mor, manufacturingOrderItemsForOperation, routingOperationInputOutput);
                                }
                            }
                        }
                        else
                        {
                            validLineNumber += AddRequiredItems(morinfo, mor, manufacturingOrderItems);
                        }
                        pickOrdersInfos.Add(item, morinfo);
                    }
                    finally
                    {
                        ((PickOrder)porderDocument).OriginalEvent = true;
                    }
                }
                // Warnings appear on the status bar only for a UI DI connection; the method
                // returns false either way.
                if (validLineNumber == 0)
                {
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderNoManualItems"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_OperationAborted"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                    }
                    return false;
                }
                if (!fromUI)
                {
                    var prev = ConnectionHolder.InTransaction(Token);
                    // On HANA, GetItemManageType is called on every line before the pick order is
                    // saved.
                    if (ConnectionHolder.DbType == DatabaseType.Hana)
                        foreach (IPickOrderRequiredItems item in porderDocument.RequiredItems)
                            ((PickOrderRequiredItems)item).GetItemManageType();
                    // The transaction opens only after the lines are built, so loading the orders
                    // happens outside it.
                    if (!fromUI)
                        if (!ConnectionHolder.InTransaction(Token))
                            ConnectionHolder.StartTransaction(Token);
                    if (porderDocument.Add() == 0)
                    {
                        DocumentNumber = porderDocument.GetLastObjectCode();
                        QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OPOR", "DocNum", "DocEntry", (int)DocumentNumber);
                        references.Add(new DocRef("CT_PF_PickOrder", Convert.ToInt64(DocumentNumber)));
                        // Each source order is reloaded and its manual lines that have an item
                        // code are locked inside the same transaction, so a failed Update is
                        // caught and rolls back the new pick order too.
                        foreach (var item in pickOrdersInfos)
                        {
                            IManufacturingOrder mor = (IManufacturingOrder)UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.ManufacturingOrder);
                            mor.GetByKey(item.Key.ToString());
                            // This comparison is ordinal, so only an uppercase "M" issue type is
                            // locked here.
                            foreach (ManufacturingOrderItems moi in mor.Items.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                                moi.U_Locked = YesNoType.Yes;
                            ((ManufacturingOrder)mor).InternalUpdate = true;
                            mor.Update();
                        }
                        references.Add(new DocRef("CT_PF_PickOrder", Convert.ToInt64(DocumentNumber)));
                        if (!prev)
                            if (ConnectionHolder.InTransaction(Token))
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        return true;
                    }
                    else
                    {
                        if (!prev)
                            if (ConnectionHolder.InTransaction(Token))
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        return false;
                    }
                }
                else
                {
                    ((CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder)porderDocument).NeedUpdateReferencesOnUpdate = true;
                }
                // On the UI path the reference update is deferred to the caller's later Update.
                return true;
            }
            catch (Exception ex)
            {
                // Same handling as the rework path, except that the dialog and status message
                // appear only for a UI DI connection.
                if ((ex.InnerException != null) &&
                   (ex.InnerException.GetType() == typeof(SeriesNullException)))
                {
                    if (ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        ConnectionHolder.Application.MessageBox(Translation.GetTranslatedMessage("CT_PF_PickOrder_NoSeriesAreAvailableError"), 1, "OK");
                        CylaLia.Core.UI.Tools.StatusBarTools.DisplayErrorMessage("CT_PF_OperationAborted");
                    }
                    return false;
                }
                else
                {
                    if (ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Appends a pick order line for each item that has an item code and issue type "M"
        /// (case-insensitive), and returns how many were appended. With an operation, the quantity
        /// becomes the smaller of the remaining and the operation quantity: remaining 6 and
        /// operation 4 give 4.
        /// </summary>
        private int AddRequiredItems(List<Tuple<string, double, int, int>> morinfo, IManufacturingOrder mor, IEnumerable<IManufacturingOrderItems> manufacturingOrderItems, IManufacturingOrderRoutingOperationInputOutput manufacturingOrderOperation = null)
        {
            int validLineNumbers = 0;
            foreach (var manufacturingOrderItem in manufacturingOrderItems)
            {
                if (!string.IsNullOrEmpty(manufacturingOrderItem.U_ItemCode) && manufacturingOrderItem.U_IssueType.Equals("M", StringComparison.CurrentCultureIgnoreCase))
                {
                    validLineNumbers++;
                    // The account is chosen from the parent order's item and warehouse together
                    // with the component's item and warehouse.
                    var issueAccount = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetIssueAccount(mor.U_ItemCode, mor.U_Warehouse, manufacturingOrderItem.U_ItemCode, manufacturingOrderItem.U_WhsCode, Token, ConnectionHolder.GetCompanyDate(Token), porderDocument.RequiredItems);
                    var plannedQty = ComputeItemQuantity(manufacturingOrderItem);
                    var operationNo = "";
                    if (manufacturingOrderOperation != null)
                    {
                        // A zero remaining quantity stays zero instead of being compared with the
                        // operation quantity.
                        if (plannedQty > 0)
                        {
                            plannedQty = Math.Min(plannedQty, ComputeOperationQuantity(manufacturingOrderOperation));
                        }

                        operationNo = manufacturingOrderOperation.U_OprCode;
                    }

                    // Values are written through the field dictionary with
                    // SetValueWithoutValidation, so per-field validation does not run while the
                    // line is filled.
                    var fieldsDictionary = ((CylaLia.ProcessForce.API.Core.ChildBeans)porderDocument.RequiredItems).FieldDictionary;
                    fieldsDictionary["U_DocType"].SetValueWithoutValidation("60");
                    fieldsDictionary["U_BaseLineNo"].SetValueWithoutValidation(manufacturingOrderItem.U_LineNum);
                    fieldsDictionary["U_BaseEntry"].SetValueWithoutValidation(manufacturingOrderItem.DocEntry);
                    fieldsDictionary["U_BaseRef"].SetValueWithoutValidation("IT");
                    fieldsDictionary["U_BaseType"].SetValueWithoutValidation("999000001");
                    fieldsDictionary["U_ItemCode"].SetValueWithoutValidation(manufacturingOrderItem.U_ItemCode);
                    fieldsDictionary["U_Revision"].SetValueWithoutValidation(manufacturingOrderItem.U_Revision);
                    fieldsDictionary["U_SubRatio"].SetValueWithoutValidation(1D);
                    fieldsDictionary["U_SrcWhsCode"].SetValueWithoutValidation(manufacturingOrderItem.U_WhsCode);
                    fieldsDictionary["U_OcrCode"].SetValueWithoutValidation(manufacturingOrderItem.U_OcrCode);
                    fieldsDictionary["U_OcrCode2"].SetValueWithoutValidation(manufacturingOrderItem.U_OcrCode2);
                    fieldsDictionary["U_OcrCode3"].SetValueWithoutValidation(manufacturingOrderItem.U_OcrCode3);
                    fieldsDictionary["U_OcrCode4"].SetValueWithoutValidation(manufacturingOrderItem.U_OcrCode4);
                    fieldsDictionary["U_OcrCode5"].SetValueWithoutValidation(manufacturingOrderItem.U_OcrCode5);
                    fieldsDictionary["U_Project"].SetValueWithoutValidation(manufacturingOrderItem.U_Project);
                    fieldsDictionary["U_AccCode"].SetValueWithoutValidation(issueAccount);
                    fieldsDictionary["U_PlannedQty"].SetValueWithoutValidation(plannedQty);
                    // U_OprCode is set only on the operation path; the item path leaves it
                    // untouched.
                    if (!string.IsNullOrEmpty(operationNo))
                    {
                        fieldsDictionary["U_OprCode"].SetValueWithoutValidation(operationNo);
                    }

                    // The subcontractor code is assigned through the property, not the dictionary.
                    porderDocument.RequiredItems.U_BPCode = mor.U_SubcontractorCode;
                    // The tuple reads the current line back before Add appends it.
                    morinfo.Add(new Tuple<string, double, int, int>(porderDocument.RequiredItems.U_ItemCode, porderDocument.RequiredItems.U_PlannedQty, porderDocument.RequiredItems.U_LineNum, manufacturingOrderItem.U_LineNum));
                    porderDocument.RequiredItems.Add();
                }
            }

            return validLineNumbers;
        }

        /// <summary>
        /// UI entry point: fills the caller's pick order through the rework or normal builder and
        /// keeps any LinesToPick from earlier calls. The builders skip series handling in UI mode,
        /// so the series is set here after filling.
        /// </summary>
        public void DoAction(ref IPickOrder PorderDoc)
        {
            this.fromUI = true;
            // The builders work on the caller's object; the ref parameter is never reassigned.
            porderDocument = PorderDoc;
            object objecteDocumentNumber;
            if (Rework)
            {
                CreateDocumentForRework(out objecteDocumentNumber);
            }
            else
            {
                CreateDocumentPicOrder(out objecteDocumentNumber);
            }

            ChangeSeriesIfNeeded();
        }

        /// <summary>
        /// Always uses the normal builder, ignoring Rework. The returned number stays null because
        /// the UI path never saves.
        /// </summary>
        public object DoAction(ref IPickOrder PorderDoc, Dictionary<int, List<int>> lst)
        {
            this.fromUI = true;
            porderDocument = PorderDoc;
            this.LinesToPick = lst;

            object objecteDocumentNumber;
            CreateDocumentPicOrder(out objecteDocumentNumber);
            ChangeSeriesIfNeeded();
            return objecteDocumentNumber;
        }

        /// <summary>
        /// Non-UI run with a line filter. It ignores Rework and Return_type and does not check for
        /// an empty queue. It returns null unless the pick order was saved.
        /// </summary>
        public object DoAction(Dictionary<int, List<int>> lst)
        {
            this.fromUI = false;
            this.LinesToPick = lst;

            object objecteDocumentNumber;
            CreateDocumentPicOrder(out objecteDocumentNumber);
            return objecteDocumentNumber;
        }

        /// <summary>
        /// Runs only with queued orders and branches enabled. The series and document number come
        /// from the branch of the first queued order, even if later orders belong to other
        /// branches.
        /// </summary>
        private void ChangeSeriesIfNeeded()
        {
            if (MorDocuments != null && MorDocuments.Count > 0 && CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
            {
                var defaultSeriesforBranch = 0;
                var branchCode = 0;
                var series = 0;
                branchCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, MorDocuments.First());
                series = DocumentsHelper.GetDefaultSeriesForDocument(Token, "CT_PF_PickOrder", branchCode, out defaultSeriesforBranch, null);
                porderDocument.Series = series;
                ((PickOrder)porderDocument).DocNum = defaultSeriesforBranch;
            }
        }

        #endregion Helpers
    }
}
