using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;
using CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Tools;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using Form = SAPbouiCOM.Form;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;
using ObjectTypes = CylaLia.ProcessForce.API.Core.ObjectTypes;

namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument
{
    internal class OrderlessProductionDocument : UDOBean, IOrderlessProductionDocument
    {
        public OrderlessProductionDocument() : base()
        {
            DocumentType = UDOTypes.Document;
            Childs = new Dictionary<string, ChildBeans>();
            // Child table CT_PF_PRD1 is exposed as the child named Lines. The same name keys
            // Childs and MatrixInformation and is the form matrix item id used in
            // EnableDisableColumns.
            ChildDictionary = new Dictionary<string, string>() { { "CT_PF_PRD1", "Lines" } };
            UDOCode = "CT_PF_OlProd";
            TableName = "CT_PF_OPRD";
            List_DynamicFields = new Dictionary<string, string>();
            MatrixInformation = new Dictionary<string, List<string>>()
            {
                {"CT_PF_OlProd", new List<string>() { "Lines" } },
            };
            OrderlessProductionDocumentLines linies = new OrderlessProductionDocumentLines(true, this);
            NewMechanism = true;
            // The single line collection is registered under "Lines", which the Lines property
            // reads back as the current child.
            Childs.Add("Lines", linies);

            // ValueChanging runs before a field changes and ValueChanged after it, so a template
            // change first clears the old template's lines and then refills them.
            ValueChanging += new PropertyChangingEventHandler(OrderlessProductionDocument_ValueChanging);
            ValueChanged += new PropertyChangedEventHandler(OrderlessProductionDocument_ValueChanged);
        }
        private void OrderlessProductionDocument_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only a non-empty code fills lines. Setting the code to empty leaves the lines that
            // ValueChanging removed with nothing added back.
            if (eventArgs.PropertyName == nameof(U_TemplateCode) && !string.IsNullOrEmpty(U_TemplateCode))
            {
                FillTemplateLines();
            }
        }
        public override void AfterLoadToForm(Form frm)
        {
            try
            {
                // Column editability is applied first, and the base load runs in finally so it
                // still happens if that step throws.
                EnableDisableColumns(frm);
            }
            finally
            {
                base.AfterLoadToForm(frm);
            }
        }
        public override void FillAllUserDataSource(Form frm)
        {
            try
            {
                // Each line gets display-only values from item lookups. ParentItem simply mirrors
                // the line's item code.
                foreach (var item in this.Lines)
                {
                    (item as OrderlessProductionDocumentLines).ItemName = ItemUtils.GetItemName(this.Token, item.U_ItemCode);
                    (item as OrderlessProductionDocumentLines).ItemUOM = ItemUtils.GetItemUnitOfMesure(this.Token, item.U_ItemCode);
                    (item as OrderlessProductionDocumentLines).ParentItem = item.U_ItemCode;
                    (item as OrderlessProductionDocumentLines).RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(item.U_ItemCode, item.U_RevCode, Token);
                }
            }
            finally
            {
                // The base fill runs in finally, so it happens even when an item lookup above
                // throws.
                base.FillAllUserDataSource(frm);
            }
        }
        private void EnableDisableColumns(Form frm)
        {
            var colids = new List<int>();
            // The matrix is found by item id "Lines". The code expects it and all three columns
            // named below to exist, since colids is indexed up to 2.
            Matrix matrix = frm.Items.Item("Lines").Specific as Matrix;
            var toValidate = new string[] { "rtcol", "rcode", "price" };
            var cols = matrix.Columns;

            var cnt = cols.Count;
            // Indices are collected in matrix column order, not in the order of toValidate, so
            // colids[0] to colids[2] follow the matrix layout.
            for (int i = 0; i < cnt; ++i)
                if (toValidate.Contains(cols.Item(i).UniqueID))
                    colids.Add(i);


            // Each reevaluation setting decides whether the price column is editable for one line
            // type.
            var receptEval = CylaLia.ProcessForce.API.Tools.ItemUtils.GetReceiptReevaluationType(Token);
            var coprodEval = CylaLia.ProcessForce.API.Tools.ItemUtils.GetCoproductReevaluationType(Token);
            var scrapEval = CylaLia.ProcessForce.API.Tools.ItemUtils.GetScrapReevaluationType(Token);

            for (int i = 0; i < Lines.Count; ++i)
            {
                // Lines acts as a cursor, so after SetCurrentLine the U_ItemType reads below refer
                // to row i.
                Lines.SetCurrentLine(i);
                // S and C lines lock the first two collected columns, and any other type,
                // including H or empty, leaves them editable. Matrix rows are 1-based, hence i +
                // 1.
                var isReceipt = !(Lines.U_ItemType == "S" || Lines.U_ItemType == "C");
                matrix.CommonSetting.SetCellEditable(i + 1, colids[0], isReceipt);
                matrix.CommonSetting.SetCellEditable(i + 1, colids[1], isReceipt);

                // Price is editable only when the setting for the line's type is Costing. For
                // example, a C line with coproduct evaluation set to Costing gets an editable
                // price, while a line of any type other than H, C or S stays locked.
                var editable = false;
                switch (Lines.U_ItemType)
                {
                    case "H": { editable = receptEval == ReceiptEvaluationType.Costing; break; }
                    case "C": { editable = coprodEval == ReceiptEvaluationType.Costing; break; }
                    case "S": { editable = scrapEval == ReceiptEvaluationType.Costing; break; }
                }

                matrix.CommonSetting.SetCellEditable(i + 1, colids[2], editable);
            }
        }

        private void FillTemplateLines()
        {
            // ChangingFromUdo stays set for the whole copy and is reset in finally, even when a
            // lookup throws.
            ChangingFromUdo = true;
            try
            {
                bool brancheEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);

                // A fresh template object is created and loaded by the chosen template code.
                IOrderlessProductionTemplate template = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OrderlessProductionTemplate) as IOrderlessProductionTemplate;
                ((IUDOBean)template).GetByKey(this.U_TemplateCode);
                // Writing starts on the last existing row. Each template line is written to the
                // current row, and Lines.Add is called before the next one is copied.
                this.Lines.SetCurrentLine(Lines.Count - 1);
                // Only filled template rows are copied, and empty rows are skipped.
                foreach (var line in template.Lines.Where(p => (p as ChildBeans).IsRowFilled()))
                {
                    this.Lines.U_BomCode = line.U_BomCode;
                    this.Lines.U_ItemCode = line.U_ItemCode;
                    this.Lines.U_ItemType = line.U_ItemType;
                    this.Lines.U_BaseLine = line.U_BaseLine;
                    this.Lines.U_RevCode = line.U_RevCode;
                    this.Lines.U_RtgCode = line.U_RtgCode;
                    (this.Lines as OrderlessProductionDocumentLines).RevisionName = ProcessForce.API.Tools.ItemUtils.GetRevisionName(line.U_ItemCode, line.U_RevCode, Token);
                    (this.Lines as OrderlessProductionDocumentLines).ItemUOM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, line.U_ItemCode);
                    (this.Lines as OrderlessProductionDocumentLines).ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, line.U_ItemCode);
                    // The warehouse comes from BOM data chosen by the line type (see GetWhsCode),
                    // not from the template line.
                    this.Lines.U_WhsCode = GetWhsCode(line.U_ItemCode, line.U_ItemType, line.U_BaseLine, line.U_BomCode);
                    // The branch name is filled only when branches are enabled, and it is derived
                    // from the warehouse just set.
                    if (brancheEnabled)
                        (this.Lines as OrderlessProductionDocumentLines).Branch = CylaLia.Core.DI.Tools.ItemUtils.GetBranchName(Token, Lines.U_WhsCode);
                    // UDF values are copied by name. A name that fails on either side is skipped
                    // silently, so differing UDF sets do not stop the copy.
                    foreach (var item in line.UDFItems.getUDFNames())
                    {
                        try
                        {
                            this.Lines.UDFItems.Item(item).Value = line.UDFItems.Item(item).Value;
                        }
                        catch
                        {
                        }
                    }
                    Lines.Add();
                }
            }
            finally
            {
                ChangingFromUdo = false;
            }
        }

        /// <summary>
        /// Returns a default warehouse by item type. H reads the BOM header row by Code. S and C
        /// read a BOM line row by Code with U_LineNum equal to baseLine, each from its own table.
        /// Any other type yields an empty string.
        /// </summary>
        private string GetWhsCode(string itemCode, string itemType, int baseLine, string code)
        {
            switch (itemType)
            {
                case "H":
                    return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OBOM", "U_WhsCode", "Code", code);
                case "S":
                    return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_BOM4", "U_WhsCode", new string[] { "Code", "U_LineNum" }, new object[] { code, baseLine });
                case "C":
                    return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_BOM3", "U_WhsCode", new string[] { "Code", "U_LineNum" }, new object[] { code, baseLine });

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This handler runs before the change, so U_TemplateCode here still holds the previous
        /// value.
        /// </summary>
        private void OrderlessProductionDocument_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            // Once the document is saved (DocEntry > 0), its template can no longer be changed,
            // and the exception stops the change.
            if (DocEntry > 0 && eventArgs.PropertyName == "U_TemplateCode")
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DocumentCannotBeModified"), this.UDOCode);
            }
            // Lines are cleared only when a previous template was set. A first template choice
            // keeps lines already entered, and FillTemplateLines appends after them.
            if (eventArgs.PropertyName == "U_TemplateCode" && !string.IsNullOrEmpty(this.U_TemplateCode))
            {
                ClearAllLines();
            }
        }
        private void ClearAllLines()
        {
            ChangingFromUdo = true;

            try
            {
                // Positions of filled rows are deleted from highest to lowest, so each deletion
                // leaves the positions still to delete unchanged. For example, positions 0, 2 and
                // 3 are removed as 3, 2, 0.
                var idx = this.Lines.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => (p as ChildBeans).CurrentPos).ToList();
                idx.Sort();
                idx.Reverse();
                foreach (var item in idx)
                {
                    this.Lines.DelRowAtPos(item);
                }
            }
            finally
            {
                ChangingFromUdo = false;
            }

        }
        /// <summary>
        /// Returns the child's current line rather than a list. It enumerates all rows, while its
        /// U_ fields read and write whichever row is current, so loops and SetCurrentLine calls
        /// move this shared cursor.
        /// </summary>
        public IOrderlessProductionDocumentLines Lines
        {
            get { return this.Childs["Lines"].CurrentChild as IOrderlessProductionDocumentLines; }
            set { this.Childs["Lines"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Records whether a transaction was already open when DoTransaction began, so AfterAdd can
        /// commit only a transaction this object opened.
        /// </summary>
        private bool wasInTransaction = false;
        protected override bool BeforeAdd()
        {
            try
            {
                // DateTime.MinValue means the date was never set, and both dates are required
                // before adding.
                if (this.U_Date == DateTime.MinValue || this.U_PostingDate == DateTime.MinValue)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OrderlessDateValidation"), UDOCode);

                // Series 0 means none was chosen, so the default series for the CT_PF_OlProd UDO
                // is taken.
                if (this.Series == 0)
                {
                    SetDefaultSeries();
                }

                // Branch rules are checked before any order is created, so a branch error leaves
                // nothing to roll back.
                ValidateBranches();

                // All downstream documents are created here, inside the transaction, before the
                // base add writes this document.
                DoTransaction();

                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void SetDefaultSeries()
        {
            int i = 0;
            this.Series = DocumentsHelper.GetDefaultSeriesForDocument(Token, "CT_PF_OlProd", -1, out i);
        }

        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    // On success, the commit happens only if DoTransaction opened the transaction.
                    // An outer transaction is left for its owner to end.
                    if (!wasInTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }
                else
                {
                    // On failure, any open transaction is rolled back, including one opened by a
                    // caller.
                    if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
            }
            finally
            {
                // The base AfterAdd runs in finally, so it still runs if ending the transaction
                // throws.
                base.AfterAdd(sucess);
            }

        }
        private void DoTransaction()
        {
            try
            {
                // An already open transaction is reused rather than nested, and its state is kept
                // for AfterAdd.
                wasInTransaction = CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token);
                if (!wasInTransaction)
                    CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);

                // Maps each BOM code to the DocEntry of its new manufacturing order. Every later
                // step uses it to tie pick receipt lines back to document lines.
                var docentry = new Dictionary<string, int>();
                CreateManufacturingOrders(docentry);
                // The setting is read once here. When it is true, ReceiptFromProduction is skipped
                // below.
                var autoReceipt = CylaLia.ProcessForce.API.Tools.ItemUtils.AutoReceipt(Token);

                CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt.ICreatePickReceiptForProductionReceipt receipt = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateAction(Token, ActionType.CreatePickReceiptForProductionReceipt) as
                    CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt.ICreatePickReceiptForProductionReceipt;
                // One pick receipt is created over all orders made above, with receipt type All.
                receipt.ReceiptType = ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt.PickOrderdReceiptType.All;
                foreach (var item in docentry)
                    receipt.AddManufacturingOrderDocEntry(item.Value);
                object pickReceiptDocEntry = 0;
                // The new pick receipt's DocEntry comes back through the out parameter as an
                // object.
                receipt.DoAction(out pickReceiptDocEntry);

                var pick = GetPickReipt(pickReceiptDocEntry);
                // Drops required lines with nothing to receive and adds copies for extra
                // warehouses. These edits exist only on this pick object until the Update inside
                // PickPickedItems saves them.
                RemoveNotUsedLines(docentry, pick);

                PickPickedItems(docentry, pick);

                if (!autoReceipt)
                    ReceiptFromProduction(pickReceiptDocEntry, pick);

                // The pick receipt is reloaded after its update and any goods receipt, so the
                // prices copied to the lines come from the stored pick receipt.
                pick = GetPickReipt(pickReceiptDocEntry);
                UpdateLinePrices(pick);

                // Orders are closed last, after quantities and prices have been settled.
                CloseManufacturingOrders(docentry);


            }
            catch (Exception e)
            {

                // Any failure rolls back the open transaction, including one opened by a caller,
                // and rethrows with the same message and the original as the inner exception.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);

                throw new Exception(e.Message, e);

            }
        }

        private void CloseManufacturingOrders(Dictionary<string, int> docentry)
        {
            // DocEntries are joined as an SQL IN list. For example, orders 12 and 15 give "12,
            // 15".
            string morcodes = string.Join<int>(", ", docentry.Values);
            string sqlMor1 = string.Format("UPDATE \"@CT_PF_OMOR\" SET \"U_Status\" = 'FI' WHERE \"DocEntry\" in ({0})", morcodes);
            string sqlMor2 = string.Format("UPDATE \"@CT_PF_MOR12\" SET \"U_Status\" = 'FI' WHERE \"DocEntry\" in ({0})", morcodes);

            QueryManager qm;
            // The line table is set to FI before the header, and each recordset is disposed right
            // after it runs.
            var rs = (qm = new QueryManager() { CommandText = sqlMor2 }).Execute(Token);
            try
            {
            }
            finally
            {
                rs?.Dispose();
            }

            rs = (qm = new QueryManager() { CommandText = sqlMor1 }).Execute(Token);
            try
            {
            }
            finally
            {
                rs?.Dispose();
            }
        }

        private void UpdateLinePrices(IPickReceipt pick)
        {

            // Only filled lines are matched. A pick line matches on order DocEntry, item code,
            // order line and the first letter of U_BaseRef against the line type, so "CP" matches
            // type "C". Lines with no match keep their price.
            foreach (var line in this.Lines.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                var pickLine = pick.RequiredItems.FirstOrDefault(p => p.U_BaseEntry == line.U_DocEntry &&
                                                                    p.U_ItemCode == line.U_ItemCode &&
                                                                    p.U_BaseRef.Substring(0, 1) == line.U_ItemType &&
                                                                    line.U_MorLine == p.U_BaseLineNo);
                if (pickLine != null)
                    line.U_Price = pickLine.U_Price;
            }
        }

        private void ReceiptFromProduction(object pickReceiptDocEntry, IPickReceipt pick)
        {
            ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt act =
                CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateAction(Token, ProcessForce.API.Core.ActionType.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt)
                as ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;
            (act as CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt).DisableSynchronization = false;
            // The unboxing cast requires the pick receipt action to have returned an int.
            act.PickReceiptID = (int)pickReceiptDocEntry;
            // Collects the DocNums of the orders behind required lines that received a positive
            // quantity.
            var codes = pick.RequiredItems.Where(p => p.U_PickedQty > 0).Select(p => QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", p.U_BaseEntry)).ToArray();
            var docnum = "";
            foreach (var item in codes.Distinct())
                docnum += item + ",";
            // Drops the trailing comma. For example, DocNums 101, 101 and 105 become "101,105".
            docnum = docnum.Substring(0, docnum.Length - 1);
            object rcdocentry = 0;
            act.DocumentMemo = Translation.GetTranslatedMessage("CT_PF_GoodsReceiptDocMeno", docnum);
            act.JurnalMemo = Translation.GetTranslatedMessage("CT_PF_GoodsReceiptJrnlMeno", docnum);
            act.TaxDate = U_Date;
            // Both the document date and the tax date come from U_Date.
            act.DocDate = U_Date;
            act.DoAction(out rcdocentry);
        }

        private void PickPickedItems(Dictionary<string, int> docentry, IPickReceipt pick)
        {
            // Each reevaluation setting is read once and decides whether a document line's price
            // overrides the pick price for one BaseRef kind.
            var receiptrecost = CylaLia.ProcessForce.API.Tools.ItemUtils.GetReceiptReevaluationType(Token) == ReceiptEvaluationType.Costing;
            var coprodrecost = CylaLia.ProcessForce.API.Tools.ItemUtils.GetCoproductReevaluationType(Token) == ReceiptEvaluationType.Costing;
            var scraprecost = CylaLia.ProcessForce.API.Tools.ItemUtils.GetScrapReevaluationType(Token) == ReceiptEvaluationType.Costing;

            foreach (var pickLine in pick.RequiredItems.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                // A reverse lookup in the BOM-to-order map: the key of the entry whose order
                // DocEntry equals this pick line's base entry.
                var g = docentry.FirstOrDefault(p => p.Value == pickLine.U_BaseEntry);
                var bomcode = g.Key;
                // Document lines match on BOM code, order line and the first letter of U_BaseRef
                // against the line type.
                var matching = Lines.Where(p => p.U_BomCode == bomcode && p.U_MorLine == pickLine.U_BaseLineNo && pickLine.U_BaseRef.Substring(0, 1) == p.U_ItemType).ToList();
                // When the positive lines span several warehouses, the required line was split per
                // warehouse, so only the lines of this pick line's warehouse apply.
                if (matching.Where(p => p.U_Qty > 0).Select(p => p.U_WhsCode).Distinct().Count() > 1 && matching.Any(p => p.U_WhsCode == pickLine.U_DstWhsCode))
                    matching = matching.Where(p => p.U_WhsCode == pickLine.U_DstWhsCode).ToList();
                // RemoveNotUsedLines has already removed each required line without a positive
                // matching line, and the warehouse filter applies only when a match in that
                // warehouse exists, so matching is non-empty here.
                OrderlessProductionDocumentLines line = matching.FirstOrDefault() as OrderlessProductionDocumentLines;

                // The picked quantity is the total over the applicable document lines. For example,
                // 3 and 2 give 5.
                var qty = matching.Sum(p => p.U_Qty);
                pickLine.U_PickedQty = qty;
                pickLine.U_Classification = line.U_Classification;
                pickLine.U_DstWhsCode = line.U_WhsCode;
                // Price is copied only for the kind whose setting is Costing: CP uses the
                // coproduct setting, SC the scrap setting and HR the receipt setting. Other
                // BaseRef values keep the pick price.
                switch (pickLine.U_BaseRef)
                {
                    case ("CP"):
                        {
                            if (!coprodrecost)
                                break;
                            pickLine.U_Price = line.U_Price;
                            break;
                        }
                    case ("SC"):
                        {
                            if (!scraprecost)
                                break;
                            pickLine.U_Price = line.U_Price;
                            break;
                        }
                    case ("HR"):
                        {
                            if (receiptrecost)
                                pickLine.U_Price = line.U_Price;
                            break;
                        }
                }
                pickLine.U_DstWhsCode = line.U_WhsCode;
                // For management type B, one batch row is added for the whole quantity, and for S,
                // one row per serial. Any other type adds no picked rows.
                var itemManTyp = ItemUtils.GetItemManageType(Token, pickLine.U_ItemCode);
                BatchNumberGeneratedResults batchInfo;
                switch (itemManTyp)
                {
                    case "B":

                        // Batch data is generated from the item, classification, revision and its
                        // name, the order's DocNum and the pick receipt's DocNum.
                        batchInfo = BatchNumberGenerator.GenerateBatch(Token, pickLine.U_ItemCode, pickLine.U_Classification, pickLine.U_RevisionCode, CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(pickLine.U_ItemCode, pickLine.U_RevisionCode, Token), false, QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", pickLine.U_BaseEntry).ToString(), pick.DocNum.ToString());
                        // The last picked row is reused when it is empty, and otherwise a new row
                        // is appended.
                        pick.PickedItems.SetCurrentLine(pick.PickedItems.Count - 1);
                        if (!(pick.PickedItems as ChildBeans).IsRowFilled())
                            pick.PickedItems.Add();
                        pick.PickedItems.U_ItemCode = pickLine.U_ItemCode;
                        pick.PickedItems.U_Quantity = qty;

                        pick.PickedItems.U_BnConsDate = batchInfo.ConsumeDate;
                        // For HR lines with the U_BatchCreate setting "Y", a non-empty
                        // U_DistNumber stored on the order replaces the generated batch number.
                        if (pickLine.U_BaseRef == "HR" && QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_BatchCreate") == "Y")
                        {
                            var distrno = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_DistNumber", "DocEntry", pickLine.U_BaseEntry);
                            if (!string.IsNullOrEmpty(distrno))
                            {
                                batchInfo.DistNumber = distrno;
                            }
                        }
                        pick.PickedItems.U_BnDistNumber = batchInfo.DistNumber;
                        pick.PickedItems.U_BnExpDate = batchInfo.ExpiryDate;
                        pick.PickedItems.U_BnExpTime = batchInfo.ExpiryTime;
                        pick.PickedItems.U_BnInspDate = batchInfo.InspectionDate;
                        pick.PickedItems.U_BnLInspDate = batchInfo.LastInspectionDate;
                        pick.PickedItems.U_BnNInspDate = batchInfo.NextInspectionDate;
                        pick.PickedItems.U_BnLotNumber = batchInfo.SuppNumber;
                        // The manufacturing date is the document's U_Date rather than a generated
                        // value.
                        pick.PickedItems.U_BnMnfDate = U_Date;
                        pick.PickedItems.U_BnQCStatus = batchInfo.QCStatus;
                        pick.PickedItems.U_BnStatus = batchInfo.Status;
                        pick.PickedItems.U_BnWConsDate = batchInfo.WarningConsumeDate;
                        pick.PickedItems.U_BnWExpDate = batchInfo.WarningExpiryDate;
                        pick.PickedItems.U_Origin = batchInfo.Origin;
                        pick.PickedItems.U_BestBefDate = batchInfo.BestBeforeDate;
                        // U_ReqItmLn ties the picked row to its required line by line number.
                        pick.PickedItems.U_ReqItmLn = pickLine.U_LineNum;
                        pick.PickedItems.Add();
                        break;
                    case "S":
                        // The quantity is truncated to int, so 0.5 produces no serials and 2.7
                        // produces 2.
                        if ((int)pickLine.U_PickedQty <= 0)
                            break;
                        int answer, extras, error;
                        // One serial is generated per unit. The item code, classification and
                        // required line number are read from the current row of
                        // pick.RequiredItems.
                        SerialNumberGenerator.SerialInformation[] resutls = SerialNumberGenerator.GenerateSerials(string.Empty, pick.RequiredItems.U_ItemCode, pick.RequiredItems.U_Classification, (int)pickLine.U_PickedQty, out answer, out extras, out error).ToArray();
                        foreach (var item in resutls)
                        {
                            if ((pick.PickedItems as PickReceiptPickedItems).IsRowFilled())
                                pick.PickedItems.Add();

                            pick.PickedItems.U_ItemCode = pick.RequiredItems.U_ItemCode;
                            // Each serial gets its own picked row with quantity 1, and a new row
                            // is added only when the current one is already filled.
                            pick.PickedItems.U_Quantity = 1;
                            pick.PickedItems.U_SnLotNumber = item.LotNumber;
                            pick.PickedItems.U_SnMnfNumber = item.ManufacturingSerialNumber;
                            pick.PickedItems.U_SnDistNumber = item.SerialNumber;
                            pick.PickedItems.U_ReqItmLn = pick.RequiredItems.U_LineNum;
                        }
                        break;
                }
                (pickLine as PickReceiptRequiredItems).SetBinAllocations();
                (pickLine as PickReceiptRequiredItems).UpdateReciptPrice();
                // Bin allocations and the receipt price are set for each required line after its
                // picked rows.
                pickLine.CreateDefaultBinAllocation();

            }

            (pick as PickReceipt.PickReceipt).DisableSynchronization = true;
            // Synchronization is turned off before this Update, which saves the quantities,
            // prices, picked rows and the line changes made by RemoveNotUsedLines.
            pick.Update();
        }

        private IPickReceipt GetPickReipt(object pickReceiptDocEntry)
        {
            // Builds a new pick receipt object and loads it by DocEntry, which is why
            // DoTransaction calls this again to see stored data.
            IPickReceipt pick = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt) as IPickReceipt;
            (pick as IUDOBean).GetByKey(pickReceiptDocEntry.ToString());
            return pick;
        }

        private void CreateManufacturingOrders(Dictionary<string, int> docentry)
        {
            // One order is made per distinct BOM code among the filled lines.
            var items = Lines.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p.U_BomCode).Distinct().ToArray();
            for (int k = 0; k < items.Length; k++)
            {
                var item = items[k];
                double quantity = 0;
                // BOM codes whose lines total zero get no order and no entry in docentry, so the
                // later steps pass over their lines.
                if (Lines.Where(p => p.U_BomCode == item).Sum(p => p.U_Qty) != 0)
                {
                    if (Lines.Where(p => p.U_BomCode == item && p.U_ItemType == "H").Any())
                    {
                        quantity = (double)Lines.Where(p => p.U_BomCode == item && p.U_ItemType == "H").Sum(p => (decimal)p.U_Qty);
                    }
                    var childS = Lines.Where(p => p.U_BomCode == item && p.U_ItemType == "S");
                    var childC = Lines.Where(p => p.U_BomCode == item && p.U_ItemType == "C");


                    IManufacturingOrder mor = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                    (mor as ManufacturingOrder.ManufacturingOrder).DisableSynchronization = true;
                    mor.U_BOMCode = item;
                    mor.U_Quantity = quantity;
                    mor.U_RequiredDate = U_Date;
                    // The order is created as Released, with its required date taken from U_Date.
                    mor.U_Status = ManufacturingOrderStatus.Released;

                    ScheduleManager manager = new ScheduleManager(this.Token);
                    // The order is scheduled before Add, so it is stored with its schedule.
                    manager.Schedule(mor, false, true);
                    mor.Add();
                    // Reads the DocEntry of the order just added, used for every line of this BOM
                    // code.
                    int docEntry = (int)(mor.GetLastObjectCode());
                    foreach (var line in Lines.Where(p => p.U_BomCode == item && p.U_ItemType == "H"))
                    {
                        (line as OrderlessProductionDocumentLines).U_DocEntry = docEntry;
                        (line as OrderlessProductionDocumentLines).U_DocNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", docEntry);
                        (line as OrderlessProductionDocumentLines).U_MorLine = 0;
                    }

                    foreach (var line in childS)
                        {
                        (line as OrderlessProductionDocumentLines).U_DocEntry = docEntry;
                        (line as OrderlessProductionDocumentLines).U_DocNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", docEntry);
                        // A scrap line is matched first on base line and item with issue type "M",
                        // then on item and revision. When neither matches, U_MorLine is left
                        // unchanged.
                        var scrap = mor.Scraps.FirstOrDefault(p => p.U_BaseLine == line.U_BaseLine && p.U_ItemCode == line.U_ItemCode && p.U_IssueType == "M");
                        if (scrap == null)
                            scrap = mor.Scraps.FirstOrDefault(p => p.U_ItemCode == line.U_ItemCode && p.U_Revision == line.U_RevCode && p.U_IssueType == "M");
                        if (scrap != null)
                        {
                            (line as OrderlessProductionDocumentLines).U_MorLine = scrap.U_LineNum;
                        }
                    }
                    foreach (var line in childC)
                    {
                        (line as OrderlessProductionDocumentLines).U_DocEntry = docEntry;
                        (line as OrderlessProductionDocumentLines).U_DocNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", docEntry);
                        // Uses the same two-step match against the order's coproduct lines.
                        var coproduct = mor.Coproducts.FirstOrDefault(p => p.U_BaseLine == line.U_BaseLine && p.U_ItemCode == line.U_ItemCode && p.U_IssueType == "M");
                        if (coproduct == null)
                            coproduct = mor.Coproducts.FirstOrDefault(p => p.U_ItemCode == line.U_ItemCode && p.U_Revision == line.U_RevCode && p.U_IssueType == "M");
                        if (coproduct != null)
                        {
                            (line as OrderlessProductionDocumentLines).U_MorLine = coproduct.U_LineNum;
                        }
                    }

                    // Each key is added once, since the BOM codes were made distinct above.
                    docentry.Add(item, docEntry);
                }
            }
        }
        private void RemoveNotUsedLines(Dictionary<string, int> docentry, IPickReceipt pick)
        {
            var lineNumestoupdate = new List<int>();
            var lineNums = new List<int>();

            foreach (var item in pick.RequiredItems.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                var g = docentry.FirstOrDefault(p => p.Value == item.U_BaseEntry);
                var bomcode = g.Key;
                // True when the positive-quantity document lines matching this pick line sit in
                // more than one warehouse.
                var anyNotZero = this.Lines.Where(p => p.U_BomCode == bomcode && p.U_MorLine == item.U_BaseLineNo && item.U_BaseRef.Substring(0, 1) == p.U_ItemType && p.U_Qty > 0).Select(p => p.U_WhsCode).Distinct().Count() > 1;

                // With no matching line of positive quantity, nothing is received for this
                // required line, so its position is queued for removal.
                if (!this.Lines.Any(p => p.U_BomCode == bomcode && p.U_MorLine == item.U_BaseLineNo && item.U_BaseRef.Substring(0, 1) == p.U_ItemType && p.U_Qty > 0))
                {
                    // remove row
                    lineNumestoupdate.Add((item as ChildBeans).CurrentPos);
                }

                if (anyNotZero)
                {
                    lineNums.Add(item.U_LineNum);
                }
            }
            // Positions are deleted from highest to lowest, so earlier deletions do not shift
            // positions still to be deleted.
            lineNumestoupdate.Sort();
            lineNumestoupdate.Reverse();
            foreach (var item in lineNumestoupdate)
                pick.RequiredItems.DelRowAtPos(item);

            // Lines to split are found again by U_LineNum, which stays valid after the deletions
            // have shifted positions.
            foreach (var item in lineNums)
            {
                var pickLine = pick.RequiredItems.FirstOrDefault(p => p.U_LineNum == item);
                var g = docentry.FirstOrDefault(p => p.Value == pickLine.U_BaseEntry);
                var bomcode = g.Key;
                // Warehouses come from all matching lines, zero quantities included. Each
                // warehouse other than the original's destination gets a copy, so an original for
                // 01 with lines in 01 and 02 gains one copy for 02.
                var filtered = this.Lines.Where(p => p.U_BomCode == bomcode &&
                                                                       p.U_MorLine == pickLine.U_BaseLineNo &&
                                                                       pickLine.U_BaseRef.Substring(0, 1) == p.U_ItemType).Select(p => p.U_WhsCode).ToArray();

                foreach (var whs in filtered.Distinct().Where(p => p != pickLine.U_DstWhsCode))
                {
                    // Each copy is written to the last row and then Add is called, the same
                    // pattern as FillTemplateLines.
                    pick.RequiredItems.SetCurrentLine(pick.RequiredItems.Count - 1);
                    pick.RequiredItems.U_PlannedQty = pickLine.U_PlannedQty;
                    pick.RequiredItems.U_ItemCode = pickLine.U_ItemCode;
                    pick.RequiredItems.U_RevisionCode = pickLine.U_RevisionCode;
                    pick.RequiredItems.U_DocType = pickLine.U_DocType;
                    pick.RequiredItems.U_BaseRef = pickLine.U_BaseRef;
                    pick.RequiredItems.U_BaseType = pickLine.U_BaseRef;
                    pick.RequiredItems.U_BaseEntry = pickLine.U_BaseEntry;
                    pick.RequiredItems.U_BaseLineNo = pickLine.U_BaseLineNo;
                    pick.RequiredItems.U_OcrCode = pickLine.U_OcrCode;
                    pick.RequiredItems.U_OcrCode2 = pickLine.U_OcrCode2;
                    pick.RequiredItems.U_OcrCode3 = pickLine.U_OcrCode3;
                    pick.RequiredItems.U_OcrCode4 = pickLine.U_OcrCode4;
                    pick.RequiredItems.U_OcrCode5 = pickLine.U_OcrCode5;
                    pick.RequiredItems.U_Project = pickLine.U_Project;
                    pick.RequiredItems.U_DstWhsCode = whs;
                    pick.RequiredItems.Add();
                }
            }
        }
        private void ValidateBranches()
        {
            // The check is skipped entirely when branches are disabled.
            if (!CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
                return;

            // Refuses the document when the branch query over the distinct BOM codes of filled
            // lines returns more than one row.
            using (var rs = Queries.Query.SystemQueries.GetBranchesForBOMSBacflush(Token, this.Lines.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p.U_BomCode).Distinct().ToList()))
            {
                if (rs.RecordCount > 1)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PRDRL_DOCUMENT_MULTIPLE_BRANCH"), UDOCode);
            }
            // Each distinct warehouse of the filled lines must have the same branch code as the
            // current user's branch.
            foreach (var item in this.Lines.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p.U_WhsCode).Distinct().ToArray())
                if (ItemUtils.GetBranchCode(Token, item) != Tools.ItemUtils.GetBranchCodeFromBranchUser(Token))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PRDRL_Document_MULTIPLE_BRANCH"), UDOCode);
        }
        #region Fields


        /// <summary>
        /// Each property reads and writes FieldDictionary under its own name through nameof, so
        /// renaming a property changes the field it maps to.
        /// </summary>
        public int DocEntry { get { return this.FieldDictionary[nameof(DocEntry)].Value; } set { this.FieldDictionary[nameof(DocEntry)].Value = value; } }
        public int DocNum { get { return this.FieldDictionary[nameof(DocNum)].Value; } set { this.FieldDictionary[nameof(DocNum)].Value = value; } }
        /// <summary>
        /// Properties without a setter here, such as Period, Instance, Canceled and Status, are
        /// read-only through this object.
        /// </summary>
        public int Period { get { return this.FieldDictionary[nameof(Period)].Value; } }
        public int Instance { get { return this.FieldDictionary[nameof(Instance)].Value; } }
        public int Series { get { return this.FieldDictionary[nameof(Series)].Value; } set { this.FieldDictionary[nameof(Series)].Value = value; } }
        public string Handwrtten { get { return this.FieldDictionary[nameof(Handwrtten)].Value; } set { this.FieldDictionary[nameof(Handwrtten)].Value = value; } }
        public string Canceled { get { return this.FieldDictionary[nameof(Canceled)].Value; } }

        public string Object { get { return this.FieldDictionary[nameof(Object)].Value; } }
        [TimeType]
        public DateTime UpdateTime { get { return this.FieldDictionary[nameof(UpdateTime)].Value; } }
        [TimeType]
        public DateTime CreateTime { get { return this.FieldDictionary[nameof(CreateTime)].Value; } }
        public int LogInst { get { return this.FieldDictionary[nameof(LogInst)].Value; } set { this.FieldDictionary[nameof(LogInst)].Value = value; } }
        public int UserSign { get { return this.FieldDictionary[nameof(UserSign)].Value; } set { this.FieldDictionary[nameof(UserSign)].Value = value; } }
        public string Transfered { get { return this.FieldDictionary[nameof(Transfered)].Value; } }
        public string Status { get { return this.FieldDictionary[nameof(Status)].Value; } }
        public DateTime CreateDate { get { return this.FieldDictionary[nameof(CreateDate)].Value; } set { this.FieldDictionary[nameof(CreateDate)].Value = value; } }
        public DateTime UpdateDate { get { return this.FieldDictionary[nameof(UpdateDate)].Value; } set { this.FieldDictionary[nameof(UpdateDate)].Value = value; } }
        public string DataSource { get { return this.FieldDictionary[nameof(DataSource)].Value; } set { this.FieldDictionary[nameof(DataSource)].Value = value; } }
        public string U_Remarks { get { return this.FieldDictionary[nameof(U_Remarks)].Value; } set { this.FieldDictionary[nameof(U_Remarks)].Value = value; } }
        /// <summary>
        /// Setting this fires ValueChanging and ValueChanged, which throw once the document is
        /// saved or else clear and refill the lines.
        /// </summary>
        public string U_TemplateCode { get { return this.FieldDictionary[nameof(U_TemplateCode)].Value; } set { this.FieldDictionary[nameof(U_TemplateCode)].Value = value; } }
        /// <summary>
        /// U_Date becomes the orders' required date, the batch manufacturing date and the goods
        /// receipt's document and tax dates.
        /// </summary>
        public DateTime U_Date { get { return this.FieldDictionary[nameof(U_Date)].Value; } set { this.FieldDictionary[nameof(U_Date)].Value = value; } }
        public DateTime U_PostingDate { get { return this.FieldDictionary[nameof(U_PostingDate)].Value; } set { this.FieldDictionary[nameof(U_PostingDate)].Value = value; } }
        public string U_Shift { get { return this.FieldDictionary[nameof(U_Shift)].Value; } set { this.FieldDictionary[nameof(U_Shift)].Value = value; } }


        #endregion

    }
}
