/*
 * Builds pick receipt documents that bring finished goods, scrap and coproduct output from one or
 * more manufacturing orders into stock. Callers register order entries with
 * AddManufacturingOrderDocEntry, set ReceiptType, then call one of the DoAction overloads, and
 * each overload dispatches to the same four private builders. A builder loads every registered
 * order, skips orders that are not Finished, Released or Started, and appends one required-item
 * line per qualifying header, scrap or coproduct line, copying quantity, warehouse, revision,
 * dimensions, project, price and account. In standalone mode a builder opens a transaction if none
 * is open, adds the receipt, updates the orders and commits; in internal mode it only fills a
 * receipt the caller supplies. The line-filter dictionaries, the InternalAction flag and
 * receiptDocument are instance state that DoAction sets before the builder runs.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PickReceipt;

    /// <summary>
    /// The class implements both the public and the internal action interfaces, so one instance
    /// serves a standalone run that saves its own receipt and an internal run that fills a receipt
    /// owned by the caller. The mode in force is whatever the last DoAction overload left in
    /// InternalAction.
    /// </summary>
    class CreatePickReceiptForProductionReceipt : PFAction, ICreatePickReceiptForProductionReceipt, ICreatePickReceiptForProductionReceiptInternal    {
        public CreatePickReceiptForProductionReceipt() : base()
        {
            // FinalGood is the default, so an instance used without setting ReceiptType builds
            // only header-item lines.
            ReceiptType = PickOrderdReceiptType.FinalGood;
        }
        /// <summary>
        /// Keyed by manufacturing order entry; each list holds the scrap line numbers to receive
        /// from that order. An order with no key, or with an empty list, has all of its eligible
        /// scrap lines taken.
        /// </summary>
        private Dictionary<int, List<int>> ScrapLinesToPick = new Dictionary<int, List<int>>();
        /// <summary>
        /// Same shape as ScrapLinesToPick but for coproduct lines: no key or an empty list means
        /// every eligible coproduct line of that order.
        /// </summary>
        private Dictionary<int, List<int>> CoprodutsLinesToPick = new Dictionary<int, List<int>>();
        /// <summary>
        /// Order entries to read, kept in insertion order without duplicates. Nothing in this class
        /// clears it, so entries added once stay in effect for every later DoAction on the same
        /// instance.
        /// </summary>
        private List<int> docentryList = new List<int>();  
        private Dictionary<string, IManufacturingOrder> MorsDictionary = new Dictionary<string, IManufacturingOrder>();

        /// <summary>
        /// The receipt being filled. A builder creates it in standalone mode; in internal mode it
        /// is the caller's document, which the builder neither creates nor adds.
        /// </summary>
        private IPickReceipt receiptDocument;
        /// <summary>
        /// When true, builders skip the transaction, document creation, the Add call and the order
        /// updates, and only append lines to receiptDocument.
        /// </summary>
        private bool InternalAction = false;


        /// <summary>
        /// Registers an order entry. A repeated entry is ignored, so registering entry 42 twice
        /// still reads that order once and gives it at most one header line.
        /// </summary>
        public void AddManufacturingOrderDocEntry(int DocEntry)
        {
            if (!docentryList.Contains(DocEntry))
            {
                docentryList.Add(DocEntry);                    
            }
        }

        /// <summary>
        /// Standalone entry point. Both filter dictionaries are replaced with empty ones here, so
        /// every eligible scrap and coproduct line of each order is taken. InternalAction is not
        /// reset, so it keeps the value the last overload left (false on a new instance).
        /// DocumentNumer starts as null and becomes the new receipt entry; the result is true for
        /// the four known receipt types and false for any other value, in which case nothing is
        /// built.
        /// </summary>
        public override bool DoAction(out object DocumentNumer)
        {
            bool Result = false;
            CoprodutsLinesToPick = new Dictionary<int, List<int>>();
            ScrapLinesToPick = new Dictionary<int, List<int>>();
            DocumentNumer = null;
            switch (ReceiptType)
            {
                case PickOrderdReceiptType.FinalGood:
                    DocumentNumer = CreateHeaderReceipt(DocumentNumer);                        
                    Result = true;
                    break;
                case PickOrderdReceiptType.Scraps:
                    DocumentNumer = CreateScrapsReceipt(DocumentNumer);                       
                    Result = true;
                    break;
                case PickOrderdReceiptType.Coproducts:
                    DocumentNumer = CreateCoproductsReceipt(DocumentNumer);
                    Result = true;
                    break;
                case PickOrderdReceiptType.All:
                    DocumentNumer = CreateAllReceipt(DocumentNumer);
                    Result = true;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Builds one receipt that holds, for each order, an optional header line followed by its
        /// scrap lines and then its coproduct lines. The three evaluation settings and the
        /// classification flag are read once before the loop, so all lines of this receipt are
        /// priced under the same settings.
        /// </summary>
        private object CreateAllReceipt(object DocumentNumer)
        {
            bool previouslyInTransaction = false;
            try
            {
                // Remembers whether the caller already had a transaction open on this token; only
                // a transaction started here is committed here.
                if (ConnectionHolder.InTransaction(Token))
                    previouslyInTransaction = true;
                // Header, scrap and coproduct lines each have their own evaluation setting, and
                // each one selects how U_Price is filled in its own switch below.
                CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType receiptEvaluationType = Tools.ItemUtils.GetReceiptReevaluationType(Token);
                CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType ScrapreceiptEvaluationType = Tools.ItemUtils.GetScrapReevaluationType(Token);
                CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType CoproductreceiptEvaluationType = Tools.ItemUtils.GetCoproductReevaluationType(Token);
                bool CopyClassificationFromManufacturingOrder = Tools.ItemUtils.CopyClassificationFromManufacturingOrder(Token);

                if (!InternalAction)
                {
                    if (!previouslyInTransaction)
                        ConnectionHolder.StartTransaction(Token);
                    // A fresh receipt dated with the company date. In internal mode the caller's
                    // receiptDocument is used as it is, and its date is left alone.
                    receiptDocument = (IPickReceipt)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt);
                    receiptDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                }


                foreach (var docentry in docentryList)
                {
                    // A new order object is created and loaded for each entry. It is only read
                    // from here; the order changes happen later on separate objects loaded after
                    // the receipt is added.
                    IManufacturingOrder CopyFromManufacturingOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                    CopyFromManufacturingOrder.GetByKey(docentry.ToString());
                    (CopyFromManufacturingOrder as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;


                    // An order absent from a filter dictionary gets an empty list, which the Where
                    // clauses below treat as taking every line.
                    var scrapLines = ScrapLinesToPick.ContainsKey(docentry) ? ScrapLinesToPick[docentry] : new List<int>();
                    var cpLines = CoprodutsLinesToPick.ContainsKey(docentry) ? CoprodutsLinesToPick[docentry] : new List<int>();




                    // Orders in any other status are skipped without an error. If that leaves no
                    // lines at all, the empty-document check after the loop throws.
                    if (CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Finished ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Started)
                    {
                        ChildBeans child;

                        // OmmitHeader is read only in this builder; when it is true no header line
                        // is written for any order, and scrap and coproduct lines are still taken.
                        if (!OmmitHeader)
                        {
                            // Fields are written on RequiredItems and RequiredItems.Add() closes
                            // the line, so every field of a line must be set before that Add call.
                            child = (ChildBeans)receiptDocument.RequiredItems;

                            // Planned quantity is what is left to receive, floored at zero:
                            // ordered 10 with 4 already received gives 6, while 12 received gives
                            // 0 rather than -2.
                            receiptDocument.RequiredItems.U_PlannedQty = (CopyFromManufacturingOrder.U_Quantity - CopyFromManufacturingOrder.U_ActualQty) <= 0 ? 0 : CopyFromManufacturingOrder.U_Quantity - CopyFromManufacturingOrder.U_ActualQty;
                            // Most fields in this builder are written through
                            // FieldDictionary.SetValueWithoutHandling rather than through the
                            // typed properties that the single-kind builders use.
                            child.FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", CopyFromManufacturingOrder.U_Warehouse);
                            child.FieldDictionary.SetValueWithoutHandling("U_ItemCode", CopyFromManufacturingOrder.U_ItemCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_RevisionCode", CopyFromManufacturingOrder.U_Revision);
                            // U_DocType and U_BaseType carry the same fixed values on header,
                            // scrap and coproduct lines. U_BaseRef differs by kind (HR here, SC
                            // for scrap, CP for coproduct), and U_BaseEntry links the line back to
                            // its order.
                            child.FieldDictionary.SetValueWithoutHandling("U_DocType", "59");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseRef", "HR");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseType", "999000001");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseEntry", docentry);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode", CopyFromManufacturingOrder.U_OcrCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode2", CopyFromManufacturingOrder.U_OcrCode2);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode3", CopyFromManufacturingOrder.U_OcrCode3);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode4", CopyFromManufacturingOrder.U_OcrCode4);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode5", CopyFromManufacturingOrder.U_OcrCode5);
                            child.FieldDictionary.SetValueWithoutHandling("U_Project", CopyFromManufacturingOrder.U_Project);
                            child.FieldDictionary.SetValueWithoutHandling("U_BPCode", CopyFromManufacturingOrder.U_SubcontractorCode);

                            // Header price by evaluation setting: Costing copies the order price,
                            // ItemCosting asks costing for a header price from item, warehouse,
                            // revision and routing, Dynamic writes 0, and any other value leaves
                            // U_Price as it is.
                            switch (receiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", CopyFromManufacturingOrder.U_Price);
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceExForHeader(Token, CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, CopyFromManufacturingOrder.U_Revision, CopyFromManufacturingOrder.U_RtgCode));
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", 0d);
                                    break;
                                default:
                                    break;
                            }
                            // Classification is copied only when the company setting asks for it;
                            // otherwise the line keeps its own value.
                            if (CopyClassificationFromManufacturingOrder)
                                receiptDocument.RequiredItems.U_Classification = CopyFromManufacturingOrder.U_Classification;
                            // The receipt account is picked from the order's item and warehouse at
                            // the company date. The call comes after the other fields are set and
                            // receives the line itself, so those values are already on it.
                            child.FieldDictionary.SetValueWithoutHandling("U_AccCode",
                                API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, child));

                            receiptDocument.RequiredItems.Add();
                        }

                        foreach (var coline in CopyFromManufacturingOrder.Scraps.Where(p => p.U_IssueType != "B" && !string.IsNullOrEmpty(p.U_ItemCode) && (scrapLines.Any() ? scrapLines.Contains(p.U_LineNum) : true)))
                        {
                            child = (ChildBeans)receiptDocument.RequiredItems;
                            // Remaining scrap quantity is the expected result minus what has
                            // already been received, floored at zero: a result of 3 with 1
                            // received gives 2.
                            child.FieldDictionary.SetValueWithoutHandling("U_PlannedQty", (coline.U_Result - coline.U_ActualQty) <= 0 ? 0 : coline.U_Result - coline.U_ActualQty);
                            child.FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", coline.U_WhsCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_ItemCode", coline.U_ItemCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_RevisionCode", coline.U_Revision);
                            child.FieldDictionary.SetValueWithoutHandling("U_DocType", "59");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseRef", "SC");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseType", "999000001");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseEntry", docentry);

                            // For scrap, Costing copies the line price, while ItemCosting and
                            // Dynamic both fetch a price for the scrap item, warehouse and
                            // revision. Any other value leaves U_Price untouched.
                            switch (ScrapreceiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", coline.U_Price);
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, coline.U_ItemCode, coline.U_WhsCode,
                                        coline.U_Revision));
                                    break;
                            }

                            // U_BaseLineNo pairs with U_BaseEntry, so the receipt line points at
                            // this exact scrap line of the order.
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseLineNo", coline.U_LineNum);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode", coline.U_OcrCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode2", coline.U_OcrCode2);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode3", coline.U_OcrCode3);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode4", coline.U_OcrCode4);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode5", coline.U_OcrCode5);
                            child.FieldDictionary.SetValueWithoutHandling("U_Project", coline.U_Project);
                            // The business partner code is always taken from the order header, not
                            // from the scrap line.
                            child.FieldDictionary.SetValueWithoutHandling("U_BPCode", CopyFromManufacturingOrder.U_SubcontractorCode);

                            // The operation code comes from the first routing input/output row
                            // that outputs this scrap line. When no row matches, U_OprCode is not
                            // written here.
                            var needOpr = CopyFromManufacturingOrder.RoutingOperationInputOutput.FirstOrDefault(p => p.U_BaseLine == coline.U_LineNum && p.U_Direction == API.Enumerators.ItemDirection.Out && p.U_ItemType == API.Enumerators.ManufacturingComponentType.Scrap);
                            if (needOpr != null)
                                ((PickReceiptRequiredItems)receiptDocument.RequiredItems).U_OprCode = needOpr.U_OprCode;

                            // For scrap the account picker gets both the order's item and
                            // warehouse and the scrap line's item and warehouse.
                            child.FieldDictionary.SetValueWithoutHandling("U_AccCode",
                                API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, coline.U_ItemCode, coline.U_WhsCode,
                                CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, child));

                            receiptDocument.RequiredItems.Add();
                        }

                        // In this builder coproducts must have issue type M, unlike scrap lines;
                        // the item-code test and the line-filter test are the same.
                        foreach (var coline in CopyFromManufacturingOrder.Coproducts.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode) && (cpLines.Any() ? cpLines.Contains(p.U_LineNum) : true)))
                        {
                            child = (ChildBeans)receiptDocument.RequiredItems;

                            // Same remaining-quantity rule as the header: the expected result
                            // minus what was received, never below zero.
                            child.FieldDictionary.SetValueWithoutHandling("U_PlannedQty", (coline.U_Result - coline.U_ActualQty) <= 0 ? 0 : coline.U_Result - coline.U_ActualQty);
                            ((ChildBeans)receiptDocument.RequiredItems).FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", coline.U_WhsCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_ItemCode", coline.U_ItemCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_RevisionCode", coline.U_Revision);
                            child.FieldDictionary.SetValueWithoutHandling("U_DocType", "59");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseRef", "CP");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseType", "999000001");// constant var
                            child.FieldDictionary.SetValueWithoutHandling("U_BaseEntry", docentry);

                            // Coproduct pricing follows the scrap rules: Costing copies the line
                            // price, and ItemCosting and Dynamic both fetch one for item,
                            // warehouse and revision.
                            switch (CoproductreceiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", coline.U_Price);
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    child.FieldDictionary.SetValueWithoutHandling("U_Price", CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, coline.U_ItemCode, coline.U_WhsCode,
                                        coline.U_Revision));
                                    break;
                            }

                            child.FieldDictionary.SetValueWithoutHandling("U_BaseLineNo", coline.U_LineNum);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode", coline.U_OcrCode);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode2", coline.U_OcrCode2);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode3", coline.U_OcrCode3);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode4", coline.U_OcrCode4);
                            child.FieldDictionary.SetValueWithoutHandling("U_OcrCode5", coline.U_OcrCode5);
                            child.FieldDictionary.SetValueWithoutHandling("U_Project", coline.U_Project);
                            child.FieldDictionary.SetValueWithoutHandling("U_BPCode", CopyFromManufacturingOrder.U_SubcontractorCode);

                            // Same lookup as for scrap, but it matches output rows typed as
                            // coproduct.
                            var needOpr = CopyFromManufacturingOrder.RoutingOperationInputOutput.FirstOrDefault(p => p.U_BaseLine == coline.U_LineNum && p.U_Direction == API.Enumerators.ItemDirection.Out && p.U_ItemType == API.Enumerators.ManufacturingComponentType.Cooproduct);
                            if (needOpr != null)
                                ((PickReceiptRequiredItems)receiptDocument.RequiredItems).U_OprCode = needOpr.U_OprCode;
                            // The account is picked from both the order's item and warehouse and
                            // the coproduct's item and warehouse, after all other fields of the
                            // line are set.
                            child.FieldDictionary.SetValueWithoutHandling("U_AccCode",
                                API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, coline.U_ItemCode, coline.U_WhsCode,
                                CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, child));

                            receiptDocument.RequiredItems.Add();
                        }
                    }
                }

                if (!InternalAction)
                {
                    // A RequiredItems count of 1 is treated as no lines having been added, so a
                    // receipt with nothing to receive is refused before Add. The throw lands in
                    // the catch below, which rolls back.
                    if (receiptDocument.RequiredItems.Count == 1)
                    {
                        throw new UDOException("Cannot add empty document", "CreatePickOrderForProductionReceipt");
                    }
                    // A nonzero result from Add means failure, and the company's last error
                    // description is put into the message.
                    if (receiptDocument.Add() != 0)
                    {
                        throw new UDOException("Canot PickOrder " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CreatePickOrderForProductionReceipt");
                    }

                    // The new entry is unboxed straight to int here, while the other builders use
                    // Convert.ToInt32. It is then recorded in references as a pick receipt link.
                    DocumentNumer = (int)receiptDocument.GetLastObjectCode();
                    references.Add(new DocRef("CT_PF_PickReceipt", Convert.ToInt64(DocumentNumer)));
                    // Each registered order is reloaded, including any skipped above for its
                    // status, and updated after the receipt exists, so these changes fall inside
                    // the same transaction.
                    foreach (var docentry in docentryList)
                    {
                        IManufacturingOrder UpdateOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        UpdateOrder.GetByKey(docentry.ToString());

                        // Every manual coproduct line and every manual scrap line with an item is
                        // locked, whatever lines the filters selected.
                        foreach (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderCoproducts element in UpdateOrder.Coproducts.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                        {
                            (element as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderCoproducts).U_Locked = CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes;
                        }
                        foreach (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderScraps element in UpdateOrder.Scraps.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                        {
                            (element as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderScraps).U_Locked = CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes;

                        }


                        // A Released order moves to Started; any other status is kept as it is.
                        if (UpdateOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released)
                            UpdateOrder.U_Status = API.Enumerators.ManufacturingOrderStatus.Started;


                        UpdateOrder.Update();
                    }

                    // Commits only a transaction this builder opened; a transaction the caller
                    // opened stays open for the caller to finish.
                    if (!previouslyInTransaction)
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                else
                {
                    (receiptDocument as PickReceipt).NeedUpdateReferencesOnUpdate = true;
                }


            }
            catch (Exception e)
            {
                // In standalone mode any transaction open on the token is rolled back. The error
                // is then rethrown as a plain Exception with the original message and the original
                // exception as its inner exception.
                if (!InternalAction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                throw new Exception(e.Message, e);
            }
            return DocumentNumer;
        }

        /// <summary>
        /// Builds a receipt from the manual coproduct lines of each registered order, priced by the
        /// coproduct evaluation setting. The transaction handling, the empty check and the order
        /// update follow the same pattern as the combined builder, but only coproduct lines are
        /// locked afterwards.
        /// </summary>
        private object CreateCoproductsReceipt(object DocumentNumer)
        {
            bool previouslyInTransaction = false;
            try
            {
                if (ConnectionHolder.InTransaction(Token))
                    previouslyInTransaction = true;
                CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType receiptEvaluationType = Tools.ItemUtils.GetCoproductReevaluationType(Token);

                if (!InternalAction)
                {
                    if (!previouslyInTransaction)
                        ConnectionHolder.StartTransaction(Token);
                    receiptDocument = (IPickReceipt)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt);

                    receiptDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                }

                List<Tuple<int, int, double, string>> UpdatedItems = new List<Tuple<int, int, double, string>>();
                foreach (var docentry in docentryList)
                {
                    // No key, or an empty list, means every manual coproduct line of this order
                    // qualifies.
                    var cpLines = CoprodutsLinesToPick.ContainsKey(docentry) ? CoprodutsLinesToPick[docentry] : new List<int>();
                    IManufacturingOrder CopyFromManufacturingOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                    CopyFromManufacturingOrder.GetByKey(docentry.ToString());
                    (CopyFromManufacturingOrder as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;

                    if (CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Finished ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Started)
                    {
                        foreach (var coline in CopyFromManufacturingOrder.Coproducts.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)&& (cpLines.Any() ? cpLines.Contains(p.U_LineNum) : true)))
                        {
                            // Typed setters on RequiredItems are used here, except for the
                            // destination warehouse, which still goes through the field
                            // dictionary.
                            receiptDocument.RequiredItems.U_PlannedQty = (coline.U_Result - coline.U_ActualQty) <= 0 ? 0 : coline.U_Result - coline.U_ActualQty;
                            ((ChildBeans)receiptDocument.RequiredItems).FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", coline.U_WhsCode);
                            receiptDocument.RequiredItems.U_ItemCode = coline.U_ItemCode;
                            receiptDocument.RequiredItems.U_RevisionCode = coline.U_Revision;
                            receiptDocument.RequiredItems.U_DocType = "59";
                            receiptDocument.RequiredItems.U_BaseRef = "CP";
                            receiptDocument.RequiredItems.U_BaseType = "999000001";
                            receiptDocument.RequiredItems.U_BaseEntry = docentry;

                            // Costing copies the line price; ItemCosting and Dynamic both fetch a
                            // price for the coproduct item, warehouse and revision; other values
                            // leave U_Price untouched.
                            switch (receiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    receiptDocument.RequiredItems.U_Price = coline.U_Price;
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    receiptDocument.RequiredItems.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, coline.U_ItemCode, coline.U_WhsCode,
                                        coline.U_Revision);
                                    break;
                            }


                            receiptDocument.RequiredItems.U_BaseLineNo = coline.U_LineNum;
                            receiptDocument.RequiredItems.U_OcrCode = coline.U_OcrCode;
                            receiptDocument.RequiredItems.U_OcrCode2 = coline.U_OcrCode2;
                            receiptDocument.RequiredItems.U_OcrCode3 = coline.U_OcrCode3;
                            receiptDocument.RequiredItems.U_OcrCode4 = coline.U_OcrCode4;
                            receiptDocument.RequiredItems.U_OcrCode5 = coline.U_OcrCode5;
                            receiptDocument.RequiredItems.U_Project = coline.U_Project;
                            receiptDocument.RequiredItems.U_BPCode = CopyFromManufacturingOrder.U_SubcontractorCode;

                            // Operation code from the first routing row that outputs this
                            // coproduct line; nothing is written when no row matches.
                            var needOpr = CopyFromManufacturingOrder.RoutingOperationInputOutput.FirstOrDefault(p => p.U_BaseLine == coline.U_LineNum && p.U_Direction == API.Enumerators.ItemDirection.Out && p.U_ItemType == API.Enumerators.ManufacturingComponentType.Cooproduct);
                            if (needOpr != null)
                                ((PickReceiptRequiredItems)receiptDocument.RequiredItems).U_OprCode = needOpr.U_OprCode;
                            // The account picker receives the order's item and warehouse, the
                            // coproduct's item and warehouse, the company date and the line being
                            // built.
                            receiptDocument.RequiredItems.U_AccCode = API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, coline.U_ItemCode, coline.U_WhsCode,
                                CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, receiptDocument.RequiredItems);

                            receiptDocument.RequiredItems.Add();
                        }
                    }
                }
                if (!InternalAction)
                {
                    // A count of 1 counts as empty, so the receipt is refused and the catch rolls
                    // back.
                    if (receiptDocument.RequiredItems.Count == 1)
                    {
                        throw new UDOException("Cannot add empty document", "CreatePickOrderForProductionReceipt");
                    }
                    if (receiptDocument.Add() != 0)
                    {
                        throw new UDOException("Canot PickOrder " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CreatePickOrderForProductionReceipt");
                    }
                    // This reference is built before DocumentNumer is replaced, so it carries the
                    // value passed in; Convert.ToInt64 turns the null from the out overload into
                    // 0.
                    references.Add(new DocRef("CT_PF_PickReceipt", Convert.ToInt64(DocumentNumer)));

                    // The new receipt entry is recorded, and DocumentNumer then becomes that entry
                    // and is recorded once more.
                    int newDocEntry = Convert.ToInt32(receiptDocument.GetLastObjectCode());
                    references.Add(new DocRef("CT_PF_PickReceipt", newDocEntry));
                    DocumentNumer = newDocEntry;

                    references.Add(new DocRef("CT_PF_PickReceipt", Convert.ToInt64(DocumentNumer)));
                    foreach (var docentry in docentryList)
                    {
                        IManufacturingOrder UpdateOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        UpdateOrder.GetByKey(docentry.ToString());

                        // Only the manual coproduct lines with an item are locked here; the
                        // order's scrap lines are left as they are.
                        foreach (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderCoproducts element in UpdateOrder.Coproducts.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                        {
                            (element as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderCoproducts).U_Locked = CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes;
                        }


                        // A Released order moves to Started once it has a receipt; other statuses
                        // are kept.
                        if (UpdateOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released)
                            UpdateOrder.U_Status = API.Enumerators.ManufacturingOrderStatus.Started;


                        UpdateOrder.Update();
                    }

                    // Commits only when this builder opened the transaction.
                    if (!previouslyInTransaction)
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                else
                {
                    (receiptDocument as PickReceipt).NeedUpdateReferencesOnUpdate = true;
                }




            }
            catch (Exception e)
            {
                // Same rollback as the other builders, and references is also cleared, so any
                // links recorded before the failure are dropped.
                if (!InternalAction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                references.Clear();
                throw new Exception(e.Message, e);
            }
            return DocumentNumer;
        }


        /// <summary>
        /// Builds a receipt from the manual scrap lines of each registered order, priced by the
        /// scrap evaluation setting. After the receipt is added it locks the manual scrap lines of
        /// every registered order and moves Released orders to Started.
        /// </summary>
        private object CreateScrapsReceipt(object DocumentNumer)
        {
            bool previouslyInTransaction = false;
            try
            {
                if (ConnectionHolder.InTransaction(Token))
                    previouslyInTransaction = true;
                CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType receiptEvaluationType = Tools.ItemUtils.GetScrapReevaluationType(Token);

                if (!InternalAction)
                {
                    if (!previouslyInTransaction)
                        ConnectionHolder.StartTransaction(Token);
                    receiptDocument = (IPickReceipt)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt);

                    receiptDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                }

                List<Tuple<int, int, double, string>> UpdatedItems = new List<Tuple<int, int, double, string>>();
                foreach (var docentry in docentryList)
                {
                    // No key, or an empty list, means every manual scrap line of this order
                    // qualifies.
                    var scrapLines = ScrapLinesToPick.ContainsKey(docentry) ? ScrapLinesToPick[docentry] : new List<int>();
                    IManufacturingOrder CopyFromManufacturingOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                    CopyFromManufacturingOrder.GetByKey(docentry.ToString());
                    (CopyFromManufacturingOrder as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;


                    if (CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Finished ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Started)
                    {
                        // Only scrap lines with issue type M and an item code are taken here,
                        // narrowed further by the filter list when it is non-empty.
                        foreach (var coline in CopyFromManufacturingOrder.Scraps.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode) && (scrapLines.Any() ? scrapLines.Contains(p.U_LineNum) : true)))
                        {
                            // Remaining scrap quantity is the result minus what was received,
                            // floored at zero; a result of 5 with 5 received gives 0.
                            receiptDocument.RequiredItems.U_PlannedQty = (coline.U_Result - coline.U_ActualQty) <= 0 ? 0 : coline.U_Result - coline.U_ActualQty;
                            ((ChildBeans)receiptDocument.RequiredItems).FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", coline.U_WhsCode);
                            receiptDocument.RequiredItems.U_ItemCode = coline.U_ItemCode;
                            receiptDocument.RequiredItems.U_RevisionCode = coline.U_Revision;
                            receiptDocument.RequiredItems.U_DocType = "59";
                            receiptDocument.RequiredItems.U_BaseRef = "SC";
                            receiptDocument.RequiredItems.U_BaseType = "999000001";
                            receiptDocument.RequiredItems.U_BaseEntry = docentry;

                            // Costing copies the line price; ItemCosting and Dynamic both fetch a
                            // price for the scrap item, warehouse and revision.
                            switch (receiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    receiptDocument.RequiredItems.U_Price = coline.U_Price;
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    receiptDocument.RequiredItems.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceEx(Token, coline.U_ItemCode, coline.U_WhsCode,
                                        coline.U_Revision);
                                    break;
                            }


                            receiptDocument.RequiredItems.U_BaseLineNo = coline.U_LineNum;
                            receiptDocument.RequiredItems.U_OcrCode = coline.U_OcrCode;
                            receiptDocument.RequiredItems.U_OcrCode5 = coline.U_OcrCode5;
                            receiptDocument.RequiredItems.U_OcrCode2 = coline.U_OcrCode2;
                            receiptDocument.RequiredItems.U_OcrCode3 = coline.U_OcrCode3;
                            receiptDocument.RequiredItems.U_OcrCode4 = coline.U_OcrCode4;
                            receiptDocument.RequiredItems.U_Project = coline.U_Project;
                            receiptDocument.RequiredItems.U_BPCode = CopyFromManufacturingOrder.U_SubcontractorCode;

                            // Operation code from the first routing row that outputs this scrap
                            // line; nothing is written when no row matches.
                            var needOpr = CopyFromManufacturingOrder.RoutingOperationInputOutput.FirstOrDefault(p => p.U_BaseLine == coline.U_LineNum && p.U_Direction == API.Enumerators.ItemDirection.Out && p.U_ItemType == API.Enumerators.ManufacturingComponentType.Scrap);
                            if (needOpr != null)
                                ((PickReceiptRequiredItems)receiptDocument.RequiredItems).U_OprCode = needOpr.U_OprCode;
                            // The account picker receives the order's item and warehouse, the
                            // scrap item and warehouse, the company date and the current line.
                            receiptDocument.RequiredItems.U_AccCode = API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, coline.U_ItemCode, coline.U_WhsCode,
                                CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, (ChildBeans)receiptDocument.RequiredItems);
                            receiptDocument.RequiredItems.Add();
                        }
                    }

                }
                if (!InternalAction)
                {
                    // A count of 1 counts as empty, so the receipt is refused before Add and the
                    // catch rolls back.
                    if (receiptDocument.RequiredItems.Count == 1)
                    {
                        throw new UDOException("Cannot add empty document", "CreatePickOrderForProductionReceipt");
                    }
                    if (receiptDocument.Add() != 0)
                    {
                        throw new UDOException("Canot PickOrder " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CreatePickOrderForProductionReceipt");
                    }

                    // The new receipt entry becomes the return value and is recorded in
                    // references.
                    int newDocEntry = Convert.ToInt32(receiptDocument.GetLastObjectCode());
                    DocumentNumer = newDocEntry;
                    references.Add(new DocRef("CT_PF_PickReceipt", newDocEntry));

                    foreach (var docentry in docentryList)
                    {
                        IManufacturingOrder UpdateOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        UpdateOrder.GetByKey(docentry.ToString());

                        // All manual scrap lines with an item are locked on each registered order,
                        // not only the lines that were received.
                        foreach (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderScraps element in UpdateOrder.Scraps.Where(p => p.U_IssueType == "M" && !string.IsNullOrEmpty(p.U_ItemCode)))
                        {
                            (element as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderScraps).U_Locked = CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes;

                        }


                        // A Released order moves to Started; other statuses are kept.
                        if (UpdateOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released)
                            UpdateOrder.U_Status = API.Enumerators.ManufacturingOrderStatus.Started;


                        UpdateOrder.Update();
                    }

                    // Commits only when this builder opened the transaction.
                    if (!previouslyInTransaction)
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                else
                {
                    (receiptDocument as PickReceipt).NeedUpdateReferencesOnUpdate = true;
                }




            }
            catch (Exception e)
            {
                // Rolls back any transaction open on the token in standalone mode and rethrows
                // with the original as the inner exception.
                if (!InternalAction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                throw new Exception(e.Message, e);
            }
            return DocumentNumer;
        }
     
        /// <summary>
        /// Builds one finished-good line per registered order. The evaluation setting and the
        /// classification flag are read before the try, so a failure while reading them is neither
        /// caught nor rewrapped; no transaction is open at that point.
        /// </summary>
        private object CreateHeaderReceipt(object DocumentNumer)
        {
            bool previouslyInTransaction = false;
            CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType receiptEvaluationType = Tools.ItemUtils.GetReceiptReevaluationType(Token);
            bool CopyClassificationFromManufacturingOrder = Tools.ItemUtils.CopyClassificationFromManufacturingOrder(Token);
            try
            {
                if (ConnectionHolder.InTransaction(Token))
                    previouslyInTransaction = true;

                if (!InternalAction)
                {
                    if (!previouslyInTransaction)
                        ConnectionHolder.StartTransaction(Token);
                    receiptDocument = (IPickReceipt)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt);

                    receiptDocument.U_Date = ConnectionHolder.GetCompanyDate(Token);
                }


                // Each entry holds the order entry, the line's U_LineNum, the planned quantity and
                // the item code. Only the order entry is read later, to choose which orders to
                // update.
                List<Tuple<int, int, double, string>> UpdatedItems = new List<Tuple<int, int, double, string>>();
                foreach (var docentry in docentryList)
                {
                    IManufacturingOrder CopyFromManufacturingOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                    CopyFromManufacturingOrder.GetByKey(docentry.ToString());
                    (CopyFromManufacturingOrder as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;


                    if (CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Finished ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released ||
                        CopyFromManufacturingOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Started)
                    {
                        // An order without a warehouse gets no line; if that leaves the receipt
                        // empty, the error below asks for a destination warehouse.
                        if (!string.IsNullOrEmpty(CopyFromManufacturingOrder.U_Warehouse))
                        {
                            // Planned quantity is the ordered quantity minus the received
                            // quantity, floored at zero: 10 ordered with 3 received gives 7.
                            receiptDocument.RequiredItems.U_PlannedQty = (CopyFromManufacturingOrder.U_Quantity - CopyFromManufacturingOrder.U_ActualQty) <= 0 ? 0 : CopyFromManufacturingOrder.U_Quantity - CopyFromManufacturingOrder.U_ActualQty;
                            ((ChildBeans)receiptDocument.RequiredItems).FieldDictionary.SetValueWithoutHandling("U_DstWhsCode", CopyFromManufacturingOrder.U_Warehouse);
                            receiptDocument.RequiredItems.U_ItemCode = CopyFromManufacturingOrder.U_ItemCode;
                            receiptDocument.RequiredItems.U_RevisionCode = CopyFromManufacturingOrder.U_Revision;
                            
                            receiptDocument.RequiredItems.U_DocType = "59";
                            receiptDocument.RequiredItems.U_BaseRef = "HR";
                            receiptDocument.RequiredItems.U_BaseType = "999000001";
                            receiptDocument.RequiredItems.U_BaseEntry = docentry;

                            receiptDocument.RequiredItems.U_OcrCode = CopyFromManufacturingOrder.U_OcrCode;
                            receiptDocument.RequiredItems.U_OcrCode2 = CopyFromManufacturingOrder.U_OcrCode2;
                            receiptDocument.RequiredItems.U_OcrCode3 = CopyFromManufacturingOrder.U_OcrCode3;
                            receiptDocument.RequiredItems.U_OcrCode4 = CopyFromManufacturingOrder.U_OcrCode4;
                            receiptDocument.RequiredItems.U_OcrCode5 = CopyFromManufacturingOrder.U_OcrCode5;
                            receiptDocument.RequiredItems.U_Project = CopyFromManufacturingOrder.U_Project;
                            receiptDocument.RequiredItems.U_Classification = CopyFromManufacturingOrder.U_Classification;
                            receiptDocument.RequiredItems.U_BPCode = CopyFromManufacturingOrder.U_SubcontractorCode;

                            // Costing copies the order price, ItemCosting asks costing for a
                            // header price using item, warehouse, revision and routing, Dynamic
                            // writes 0, and any other value leaves U_Price unchanged.
                            switch (receiptEvaluationType)
                            {
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Costing:
                                    receiptDocument.RequiredItems.U_Price = CopyFromManufacturingOrder.U_Price;
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.ItemCosting:
                                    receiptDocument.RequiredItems.U_Price = CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.GetReceiptPriceExForHeader(Token,
                                        CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse, CopyFromManufacturingOrder.U_Revision, CopyFromManufacturingOrder.U_RtgCode);
                                    break;
                                case CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType.Dynamic:
                                    receiptDocument.RequiredItems.U_Price = 0;
                                    break;
                            }
                            if (CopyClassificationFromManufacturingOrder)
                                receiptDocument.RequiredItems.U_Classification = CopyFromManufacturingOrder.U_Classification;

                            // The tuple is taken before Add, while RequiredItems still holds this
                            // line's values.
                            Tuple<int, int, double, string> Res = new Tuple<int, int, double, string>(docentry, receiptDocument.RequiredItems.U_LineNum, receiptDocument.RequiredItems.U_PlannedQty,
                                receiptDocument.RequiredItems.U_ItemCode);
                            UpdatedItems.Add(Res);
                            // The account is picked from the order's item and warehouse at the
                            // company date, with the current line passed in after its other fields
                            // are set.
                            receiptDocument.RequiredItems.U_AccCode = API.Costing.Accounting.AccountPickerAdvanced.GetReceiptAccount(CopyFromManufacturingOrder.U_ItemCode, CopyFromManufacturingOrder.U_Warehouse,
                                CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), Token, receiptDocument.RequiredItems);
                            receiptDocument.RequiredItems.Add();
                        }
                    }

                }
                if (!InternalAction)
                {
                    // A count of 1 counts as empty; here that usually means every order was
                    // skipped for its status or for a missing warehouse.
                    if (receiptDocument.RequiredItems.Count == 1)
                    {
                        throw new UDOException("Cannot add empty document - fill destination Warehouse", "CreatePickOrderForProductionReceipt");
                    }
                    if (receiptDocument.Add() != 0)
                    {
                        throw new UDOException("Canot PickReceipt " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CreatePickOrderForProductionReceipt");
                    }

                    // The new receipt entry becomes the return value and is recorded in
                    // references.
                    int newDocEntry = Convert.ToInt32(receiptDocument.GetLastObjectCode());
                    DocumentNumer = newDocEntry;

                    references.Add(new DocRef("CT_PF_PickReceipt", newDocEntry));
                    references.Add(new DocRef("CT_PF_PickReceipt", newDocEntry));
                    // Only orders that got a header line are reloaded, and no lines are locked; a
                    // Released order moves to Started. An order cannot appear twice, since
                    // registration drops duplicate entries.
                    foreach (var item in UpdatedItems)
                    {
                        IManufacturingOrder UpdateOrder = (IManufacturingOrder)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        UpdateOrder.GetByKey(item.Item1.ToString());


                        if (UpdateOrder.U_Status == API.Enumerators.ManufacturingOrderStatus.Released)
                            UpdateOrder.U_Status = API.Enumerators.ManufacturingOrderStatus.Started;


                        UpdateOrder.Update();
                    }

                    // Besides requiring that this builder opened the transaction, the commit also
                    // checks that a transaction is still open.
                    if (!previouslyInTransaction && ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                else
                {
                    (receiptDocument as PickReceipt).NeedUpdateReferencesOnUpdate = true;
                }

            }
            catch (Exception e)
            {
                // Rolls back any transaction open on the token in standalone mode and rethrows
                // with the original as the inner exception.
                if (!InternalAction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                throw new Exception(e.Message, e);
            }
            return DocumentNumer;
        }

        /// <summary>
        /// Read only by the combined builder, where true suppresses the header line for every
        /// order.
        /// </summary>
        public bool OmmitHeader { get; set; }
        /// <summary>
        /// Selects the builder that every DoAction overload runs.
        /// </summary>
        public PickOrderdReceiptType ReceiptType { get; set; }

        /// <summary>
        /// Internal entry point that fills the given receipt without saving it. OmmitHeader is
        /// forced to false and both filters are emptied, so in All mode the header line and every
        /// eligible scrap and coproduct line are taken. The receipt is passed by ref but never
        /// reassigned, and the builder's return value is discarded.
        /// </summary>
        public void DoAction(ref IPickReceipt receiptDoc)
        {
            InternalAction = true;
            OmmitHeader = false;
            receiptDocument = receiptDoc;

            object DocumentNumber = 0;

            CoprodutsLinesToPick = new Dictionary<int, List<int>>();
            ScrapLinesToPick = new Dictionary<int, List<int>>();
            switch (ReceiptType)
            {
                case PickOrderdReceiptType.FinalGood:
                    DocumentNumber = CreateHeaderReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Scraps:
                    DocumentNumber = CreateScrapsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Coproducts:
                    DocumentNumber = CreateCoproductsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.All:
                    DocumentNumber = CreateAllReceipt(DocumentNumber);
                    break;

            }
        }

        /// <summary>
        /// Internal entry point with line filters; unlike the overload above, it leaves OmmitHeader
        /// at its current value. For Scraps, Coproducts and All the dictionaries must not be null,
        /// because the builders call ContainsKey on them. The return value is the 0 passed in,
        /// since internal builders never replace it.
        /// </summary>
        public object DoAction(ref IPickReceipt receiptDoc, Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps)
        {
            InternalAction = true;
            receiptDocument = receiptDoc;
            CoprodutsLinesToPick = coproducts;
            ScrapLinesToPick = Scraps;
            object DocumentNumber = 0;
            switch (ReceiptType)
            {
                case PickOrderdReceiptType.FinalGood:
                    DocumentNumber = CreateHeaderReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Scraps:
                    DocumentNumber = CreateScrapsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Coproducts:
                    DocumentNumber = CreateCoproductsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.All:
                    DocumentNumber = CreateAllReceipt(DocumentNumber);
                    break;

            }
            return DocumentNumber;
        }
        /// <summary>
        /// Standalone entry point with line filters. It clears receiptDocument so the builder
        /// creates a new receipt, takes OmmitHeader from the argument, and returns the new receipt
        /// entry as a boxed int.
        /// </summary>
        public object DoAction(Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps,bool ommitHeader=false)
        {
            InternalAction = false;
            OmmitHeader = ommitHeader;
            receiptDocument = null;
            CoprodutsLinesToPick = coproducts;
            ScrapLinesToPick = Scraps;
            object DocumentNumber = 0;
            switch (ReceiptType)
            {
                case PickOrderdReceiptType.FinalGood:
                    DocumentNumber = CreateHeaderReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Scraps:
                    DocumentNumber = CreateScrapsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Coproducts:
                    DocumentNumber = CreateCoproductsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.All:
                    DocumentNumber = CreateAllReceipt(DocumentNumber);
                    break;

            }
            return DocumentNumber;
        }
        /// <summary>
        /// Same as the overload above, but it leaves OmmitHeader unchanged. A call with exactly two
        /// arguments binds here, because C# prefers the candidate that needs no default parameter
        /// filled in.
        /// </summary>
        public object DoAction(Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps)
        {
            InternalAction = false;
            receiptDocument = null;
            CoprodutsLinesToPick = coproducts;
            ScrapLinesToPick = Scraps;
            object DocumentNumber = 0;
            switch (ReceiptType)
            {
                case PickOrderdReceiptType.FinalGood:
                    DocumentNumber = CreateHeaderReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Scraps:
                    DocumentNumber = CreateScrapsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.Coproducts:
                    DocumentNumber = CreateCoproductsReceipt(DocumentNumber);
                    break;
                case PickOrderdReceiptType.All:
                    DocumentNumber = CreateAllReceipt(DocumentNumber);
                    break;

            }
            return DocumentNumber;
        }
    }
}
