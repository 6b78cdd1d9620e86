/*
 * Builds a pick order whose required items come from the material lines of one or more maintenance
 * orders, then saves it and links it back to those orders. Callers first queue maintenance order
 * DocEntries with AddMaintenanceOrderDocEntry and may pass a per-order map of line numbers to
 * limit which materials are taken. Then they call one of the DoAction overloads, all of which go
 * through CreateDocumentPicOrder. The overloads that take a pick order by ref only append lines to
 * that caller-owned document and leave saving to the caller. The others create, add and commit a
 * new pick order, lock the picked materials and add a document row to each maintenance order.
 */
#pragma warning disable 1591
namespace CylaLia.ProcessForce.API.Actions.CreatePickOrderForMaintenanceIssue
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PickOrder;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
    using CylaLia.ProcessForce.API.Enumerators;
    using SAPbobsCOM;
    using IApplication = SAPbouiCOM.IApplication;

    [PostSharp.Patterns.Diagnostics.Log]
    internal class CreatePickOrderForMaintenanceIssue : PFAction, ICreatePickOrderForMaintenanceIssue, ICreatePickOrderForMaintenanceIssueInternal
    {
        private bool _Rework = false;

        private IPickOrder porderDocument;
        /// <summary>
        /// Maps a maintenance order DocEntry to the material U_LineNum values to pick. An order
        /// with no key has all its materials considered, and a key with an empty list picks none.
        /// </summary>
        private Dictionary<int, List<int>> LinesToPick = new Dictionary<int, List<int>>();
        /// <summary>
        /// Filled only by AddMaintenanceOrderDocEntry. The order of entries sets the order in which
        /// lines are appended to the pick order.
        /// </summary>
        private List<int> MoDocuments;

        internal CreatePickOrderForMaintenanceIssue()
        {
            this.MoDocuments = new List<int>();
            this.Return_type = OutputType.PickOrder;
        }

        public bool Rework
        {
            get
            {
                return this._Rework;
            }

            set
            {
                this._Rework = value;
            }
        }

        /// <summary>
        /// Entry point that creates and saves a new pick order. With nothing queued it returns true
        /// and a null number without opening a transaction. The Draft output type goes to
        /// CreateDocumentDraft, which always returns false with a null number.
        /// </summary>
        public override bool DoAction(out object DocumentNumer)
        {
            this.fromUI = false;
            if (this.MoDocuments.Count == 0)
            {
                DocumentNumer = null;
                return true;
            }

            if (this.Return_type == OutputType.Draft)
            {
                return this.CreateDocumentDraft(out DocumentNumer);
            }

            return this.CreateDocumentPicOrder(out DocumentNumer);
        }

        public void AddMaintenanceOrderDocEntry(int DocEntry)
        {
            this.MoDocuments.Add(DocEntry);
        }

        public OutputType Return_type {get; set;}

        /// <summary>
        /// Chooses between appending lines to a caller-supplied pick order (true) and creating,
        /// adding and committing one here (false). Every DoAction overload sets it before calling
        /// CreateDocumentPicOrder.
        /// </summary>
        private bool fromUI = false;

        /// <summary>
        /// Returns the quantity still to issue, never below zero. For planned 10 and actual 4 it
        /// returns 6; for planned 10 and actual 12 it returns 0.
        /// </summary>
        private double ComputeItemQuantity(IMaterial material)
        {
            var PlannedQty = material.U_Quantity;
            var ActualQuantity = material.U_ActualQty;
            double REalPlannedQty = 0d;
            if (PlannedQty > ActualQuantity)
            {
                REalPlannedQty = PlannedQty - ActualQuantity;
            }

            return REalPlannedQty;
        }

        private bool CreateDocumentDraft(out object DocumentNumber)
        {
            DocumentNumber = null;
            return false;
        }

        /// <summary>
        /// Does all the work for every overload. On the UI path it only fills lines and returns
        /// true with a null number. Otherwise it returns true with the new pick order's key after a
        /// successful Add, and false when Add fails or no document series is available. Any other
        /// exception is rethrown after a rollback.
        /// </summary>
        private bool CreateDocumentPicOrder(out object DocumentNumber)
        {
            DocumentNumber = null;
            // Records whether a transaction was already open, so that only one started here is
            // committed. A caller's outer transaction stays open.
            bool _InTransaction = CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token);
            if (!this.fromUI & !CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
            {
                CylaLia.Core.Connection.ConnectionHolder.StartTransaction(this.Token);
            }

            try
            {
                if (!this.fromUI)
                {
                    this.porderDocument =
                        Core.Factory.UdoFactoryClass.CreateDocument(this.Token, Core.ObjectTypes.PickOrder) as API.Documents.PickOrder.IPickOrder;
                    this.porderDocument.U_Date = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(this.Token);
                }

                // Per maintenance order, logs the item code, planned quantity, pick order line and
                // source material line of each appended line. Its keys decide which maintenance
                // orders are updated after the pick order is saved. The same DocEntry queued twice
                // makes Dictionary.Add throw, which ends in the rollback branch.
                var logPickOrderLines = new Dictionary<int, List<Tuple<string, double, int, int>>>();
                foreach (var maintenanceOrderDocEntry in this.MoDocuments)
                {
                    var logPickOrderLinesItem = new List<Tuple<string, double, int, int>>();

                    var maintenanceDoc = Core.Factory.UdoFactoryClass.CreateDocument(
                            this.Token, ObjectTypes.MaintenanceOrder) as API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
                    maintenanceDoc.GetByKey(maintenanceOrderDocEntry.ToString());

                    IEnumerable<IMaterial> Lines;
                    if (this.LinesToPick.ContainsKey(maintenanceOrderDocEntry))
                    {
                        var lineNums = this.LinesToPick[maintenanceOrderDocEntry];
                        Lines = maintenanceDoc.Materials.Where(p => lineNums.Contains(p.U_LineNum));
                    }
                    else
                    {
                        Lines = maintenanceDoc.Materials;
                    }

                    // The finally block sets OriginalEvent back to true even when filling a line
                    // throws.
                    try
                    {
                        ((PickOrder)this.porderDocument).OriginalEvent = false;
                        foreach (var material in Lines)
                        {
                            // Only materials with an item code and issue type "M", compared
                            // case-insensitively, become pick order lines.
                            if (!string.IsNullOrEmpty(material.U_ItemCode) && material.U_IssueType.Equals(
                                    "M", System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                this.porderDocument.RequiredItems.U_DocType = "60";
                                this.porderDocument.RequiredItems.U_BaseLineNo = material.U_LineNum;
                                this.porderDocument.RequiredItems.U_BaseEntry = maintenanceDoc.DocEntry;
                                this.porderDocument.RequiredItems.U_BaseRef = "MA";
                                this.porderDocument.RequiredItems.U_BaseType = "999000004";
                                this.porderDocument.RequiredItems.U_ItemCode = material.U_ItemCode;
                                this.porderDocument.RequiredItems.U_Revision = material.U_RevisionCode;
                                ((PickOrderRequiredItems)this.porderDocument.RequiredItems).U_SubRatio = 1;
                                this.porderDocument.RequiredItems.U_SrcWhsCode = material.U_WhsCode;
                                this.porderDocument.RequiredItems.U_PlannedQty = ComputeItemQuantity(material);
                                this.porderDocument.RequiredItems.U_AccCode = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetIssueAccount(
                                    material.U_ItemCode, material.U_WhsCode, material.U_ItemCode,
                                    material.U_WhsCode,
                                    Token, CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(this.Token),
                                    material);
                                // U_LineNum is read from the current required-items row before Add
                                // moves to the next row.
                                var entry = new Tuple<string, double, int, int>(this.porderDocument.RequiredItems.U_ItemCode, this.porderDocument.RequiredItems.U_PlannedQty, this.porderDocument.RequiredItems.U_LineNum, material.U_LineNum);
                                logPickOrderLinesItem.Add(entry);
                                this.porderDocument.RequiredItems.Add();
                            }
                        }

                        logPickOrderLines.Add(maintenanceOrderDocEntry, logPickOrderLinesItem);
                    }
                    finally
                    {
                        ((PickOrder)this.porderDocument).OriginalEvent = true;
                    }
                }

                // On the UI path nothing is saved here. The caller's document only gets the
                // appended lines and the NeedUpdateReferencesOnUpdate flag.
                if (!this.fromUI)
                {
                    // A return value of 0 from Add means success. Any other value falls through to
                    // the commit below and a false result.
                    if (this.porderDocument.Add() == 0)
                    {
                        DocumentNumber = this.porderDocument.GetLastObjectCode();
                        this.porderDocument.GetByKey(DocumentNumber.ToString());
                        this.references.Add(new DocRef("CT_PF_PickOrder", Convert.ToInt64(DocumentNumber)));
                        // Each maintenance order is reloaded fresh, so this update starts from its
                        // stored state rather than from the copy read while building lines.
                        foreach (var kv in logPickOrderLines)
                        {
                            var maintenanceOrder = Core.Factory.UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.MaintenanceOrder)
                                                     as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
                            maintenanceOrder.GetByKey(kv.Key.ToString());
                            // Here the issue type is compared to "M" with the default ordinal
                            // equality. A material whose type differs only in letter case was
                            // picked above but is not locked.
                            foreach (var m in maintenanceOrder.Materials.Where(
                                         p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                            {
                                ((CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Material)m).U_Locked =
                                    YesNoType.Yes;
                            }

                            // Moves to the last documents row and adds a new one only if that row
                            // is already filled, so an empty trailing row is reused for the pick
                            // order link.
                            maintenanceOrder.Documents.SetCurrentLine(maintenanceOrder.Documents.Count - 1);
                            if (maintenanceOrder.Documents.IsRowFilled())
                            {
                                maintenanceOrder.Documents.Add();
                            }

                            var doc = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Document)maintenanceOrder.Documents;
                            // This cast unboxes DocumentNumber, so it succeeds only if
                            // GetLastObjectCode returned a boxed int.
                            doc.U_OperEntry = (int)DocumentNumber;
                            doc.U_OperLine = 0;
                            doc.U_OperType = "999000002";
                            maintenanceOrder.Documents.Add();

                            maintenanceOrder.Update();
                        }

                        this.references.Add(new DocRef("CT_PF_PickOrder", Convert.ToInt64(DocumentNumber)));
                        // Commits only a transaction this call opened. If the caller already had
                        // one, commit is left to the caller.
                        if (!_InTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                        {
                            CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, BoWfTransOpt.wf_Commit);
                        }

                        return true;
                    }

                    if (!_InTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, BoWfTransOpt.wf_Commit);
                    return false;
                }
                ((PickOrder)this.porderDocument).NeedUpdateReferencesOnUpdate = true;
                return true;
            }
            catch (Exception ex)
            {
                // A missing number series for the pick order arrives as the inner exception. It is
                // handled by rolling back and, with a UI connection, showing a message box and a
                // status bar error, then returning false instead of throwing.
                if (ex.InnerException != null && ex.InnerException.GetType()
                        == typeof(API.Documents.PickOrder.SeriesNullException))
                {
                    if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                    {
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, BoWfTransOpt.wf_RollBack);
                    }

                    if (CylaLia.Core.Connection.ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                    {
                        ((IApplication)CylaLia.Core.Connection.ConnectionHolder.Application).MessageBox(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickOrder_NoSeriesAreAvailableError"), 1, "OK", "", "");
                        CylaLia.Core.UI.Tools.StatusBarTools.DisplayErrorMessage("CT_PF_OperationAborted");
                    }

                    return false;
                }

                // This rollback runs whenever a transaction is open, including one the caller
                // started before this call.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                {
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, BoWfTransOpt.wf_RollBack);
                }

                // The original exception is kept as InnerException, and its message is copied to
                // the new exception.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Appends the queued maintenance orders' material lines to the caller's pick order without
        /// saving it or opening a transaction here. The document number produced is discarded.
        /// </summary>
        public void DoAction(ref IPickOrder PorderDoc)
        {
            this.fromUI = true;
            this.porderDocument = PorderDoc;
            var result = (object)0;
            this.CreateDocumentPicOrder(out result);
        }

        /// <summary>
        /// Same as the single-argument ref overload, but limited to the lines in lst. The returned
        /// object is always null, because the UI path never sets a document number.
        /// </summary>
        public object DoAction(ref IPickOrder PorderDoc, Dictionary<int, List<int>> lst)
        {
            this.fromUI = true;
            this.porderDocument = PorderDoc;
            this.LinesToPick = lst;
            var result = (object)0;
            this.CreateDocumentPicOrder(out result);
            return result;
        }

        /// <summary>
        /// Creates and saves a new pick order limited to the lines in lst. Unlike DoAction(out
        /// object), it does not return early when no maintenance orders are queued. The result is
        /// the new key, or null when Add fails or no series is available.
        /// </summary>
        public object DoAction(Dictionary<int, List<int>> lst)
        {
            this.fromUI = false;
            this.LinesToPick = lst;
            var result = (object)0;
            this.CreateDocumentPicOrder(out result);
            return result;
        }
    }
}
