/*
 * Holds one MRP order recommendation as a master-data record, with a child collection of link
 * rows. When the record is updated with U_Create set to Yes, BeforeUpdate checks the series and
 * starts a transaction if none is running. It then builds one real document chosen by
 * U_DocumentType, writes MRP link and manufacturing-relation rows, and reduces the open quantity.
 * AfterUpdate commits or rolls back that transaction, but only when this object opened it.
 * CreateFromResult fills the header and link rows from an MRP result. Every field is read and
 * written by column name through FieldDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
using CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Tools;
using SAPbobsCOM;
using CylaLia.Core.DI.Tools;


namespace CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations
{
    /// <summary>
    /// Record-level behaviour lives in the protected overrides. Each public U_ property is a named
    /// window onto one FieldDictionary entry.
    /// </summary>
    internal class MRPOrderRecomendations : UDOBean, IMRPOrderRecomendations
    {
        #region Constants

        /// <summary>
        /// These codes are compared with U_DocumentType in CreateDocument to choose the branch. The
        /// same U_DocumentType string also goes to the series query and onto each MRP link. A type
        /// that matches none of the five constants builds no document.
        /// </summary>
        private const string PURCHASE_ORDER = "22";
        private const string PURCHASE_REQUEST = "1470000113";
        private const string PURCHASE_QUOTATION = "540000006";
        private const string INVENTORY_TRANSFER_REQUEST = "1250000001";
        /// <summary>
        /// This is the only code here that is not numeric. Its branch builds a manufacturing order
        /// through the UDO factory, not through a SAPbobsCOM business object.
        /// </summary>
        private const string MANUFACTURING_ORDER = "CT_PF_ManufacOrd";

        #endregion

        #region Private fields
        /// <summary>
        /// The flag is set only when BeforeUpdate starts the transaction itself. AfterUpdate reads
        /// it so that it never commits or rolls back a transaction a caller opened.
        /// </summary>
        private bool _isObjectOpenTransaction = false;

        #endregion
        #region Constructors

        /// <summary>
        /// The dictionary key "Links" must match the key the Links property reads. The table name
        /// CT_PF_MRC1 maps to that key, which ties the child table to the one child collection.
        /// Both dictionaries are sized for that single entry.
        /// </summary>
        public MRPOrderRecomendations()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;
            UDOCode = "CT_PF_MRPORec";
            TableName = "CT_PF_OMRC";

            Childs = new Dictionary<String, ChildBeans>(1);
            ChildDictionary = new Dictionary<String, String>(1);

            // The child collection is built with a reference back to this parent, so its rows
            // belong to this recommendation.
            MRPOrderRecomendationLinks links = new MRPOrderRecomendationLinks(true, this);
            Childs.Add("Links", links);
            ChildDictionary.Add("CT_PF_MRC1", "Links");
        }

        #endregion
        /// <summary>
        /// base.Init runs first, and codeGenerator is cleared only after it. The order matters: the
        /// other way round, the base call could set codeGenerator again. Code is then given
        /// explicitly, as CreateFromResult does from the result key.
        /// </summary>
        public override void Init()
        {
        
                base.Init();
                this.codeGenerator = null;
        }

        #region Fields 
        /// <summary>
        /// Exposes the current row of the "Links" child collection. The cast uses `as`, so a child
        /// that does not implement IMRPOrderRecomendationLinks reads as null. The same object is
        /// used as a row cursor in CreateFromResult and is enumerated in CreateDocument.
        /// </summary>
        public IMRPOrderRecomendationLinks Links
        {
            get
            {
                ChildBeans childBeans = Childs["Links"];
                IMRPOrderRecomendationLinks returnValue = (childBeans.CurrentChild as IMRPOrderRecomendationLinks);
                return returnValue;
            }
            set
            {
                // A value that is not a ChildBeans becomes null through the `as` cast and is
                // stored as the current child.
                Childs["Links"].CurrentChild = value as ChildBeans;
            }
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// This always returns true without checks. Adding a record therefore never creates a
        /// document; only an update with U_Create set to Yes does.
        /// </summary>
        protected override Boolean BeforeAdd()
        {
            return true;
        }

        /// <summary>
        /// The order of steps matters here. A bad series throws before any transaction is opened.
        /// The document is built while U_SelectedQty still holds the chosen amount. Only after that
        /// are the quantities reduced, which changes U_SelectedQty.
        /// </summary>
        protected override Boolean BeforeUpdate()
        {

                // When U_Create is not Yes, the update passes straight to the base class and no
                // document is built.
                if (U_Create == Enumerators.YesNoType.Yes)
                {
                    if (!SeriesValidation())
                    {
                        // The message carries the document type and series so the failing pair can
                        // be seen.
                        throw new Exception($"Wrong series for this document type. {U_DocumentType} Series {U_DocSeries}");
                    }
                    // A transaction that is already running, for example one opened by a caller,
                    // is reused and not restarted. In that case the flag stays false, so
                    // AfterUpdate leaves that transaction alone.
                    if (!ConnectionHolder.InTransaction(Token)) {
                        ConnectionHolder.StartTransaction(Token);
                        _isObjectOpenTransaction = true;
                    }
                    // If building the document throws, control leaves here before the quantities
                    // change and before base.BeforeUpdate runs. This call runs even when no
                    // constant matches U_DocumentType, and then builds nothing.
                    CreateDocument();
                    UpdateRecommendationQuantities();
                }
                return base.BeforeUpdate();
        }

        /// <summary>
        /// The selected amount is taken from the open quantity, and whatever is left becomes the
        /// next selection. Example: open 100, selected 30 gives open 70, selected 70, status
        /// unchanged. Open 30, selected 30 gives open 0, selected 0, Closed. Open 20, selected 30
        /// gives open -10, selected 0, Closed.
        /// </summary>
        public void UpdateRecommendationQuantities()
        {
            U_OpenInvntQty = U_OpenInvntQty - U_SelectedQty;
            // A negative remainder is clamped to zero for the selection. U_OpenInvntQty itself
            // keeps the negative value.
            U_SelectedQty = U_OpenInvntQty < 0 ? 0 : U_OpenInvntQty;
            // Zero or less closes the recommendation. A positive remainder leaves U_Opened as it
            // was.
            if (U_OpenInvntQty <= 0) {
                U_Opened = Enumerators.RecommendationStatus.Closed;
            }
        }

        /// <summary>
        /// Writes manufacturing-relation records that tie the newly created order into its chain.
        /// In the first block, the created order is the parent of each row from the children query.
        /// In the second block, each row from the parents query becomes the parent of the created
        /// order, at childLineNum with childType.
        /// </summary>
        private void UpdateMORRelations(int createdDocEntry, int childLineNum, string childType, bool updateChilds, string sourceRecCode)
        {
            // The caller passes true only for the first link that matches, so the child rows are
            // written once per created order and not once per link.
            if (updateChilds)
            {
                using (CTRecordset recordSet = Queries.Query.MRPQueries.GetMRPMORChildsDocs(Token, Code, sourceRecCode))
                {
                    // The loop runs RecordCount times and advances with MoveNext at the end, so
                    // every row is visited once. An empty result adds nothing.
                    for (int i = 0; i < recordSet.RecordCount; i++)
                    {
                        IManufacturingRelations mr = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ManufacturingRelations) as IManufacturingRelations;

                        mr.U_ItemCode = recordSet.Fields.Item("U_ItemCode").Value;
                        mr.U_Revision = recordSet.Fields.Item("U_Revision").Value;
                        mr.U_Quantity = recordSet.Fields.Item("U_Quantity").Value;
                        // The new order is the parent here. Its line number and the child's
                        // identity come from the row's base line, base document and item type.
                        mr.U_ParentDocEntry = createdDocEntry;
                        mr.U_ParentLineNum = recordSet.Fields.Item("U_BaseLineNum").Value;
                        mr.U_ChildDocEntry = recordSet.Fields.Item("U_BaseDocEntry").Value;
                        mr.U_ChildLineNum = recordSet.Fields.Item("ChildLineNum").Value;
                        mr.U_ChildType = recordSet.Fields.Item("U_ItemType").Value;
                        // The first failed Add throws with the company's last error text.
                        // Relations already added in this call remain unless the surrounding
                        // transaction is rolled back.
                        if (mr.Add() != 0) throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                        recordSet.MoveNext();
                    }
                }
            }
            // This query always runs, whatever updateChilds says. It is filtered by this
            // recommendation's Code and the link's source recommendation code.
            using (CTRecordset recordSet = Queries.Query.MRPQueries.GetMRPMORParentsDocs(Token, Code, sourceRecCode))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    IManufacturingRelations mr = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ManufacturingRelations) as IManufacturingRelations;

                    mr.U_ItemCode = recordSet.Fields.Item("U_ItemCode").Value;
                    mr.U_Revision = recordSet.Fields.Item("U_Revision").Value;
                    mr.U_Quantity = recordSet.Fields.Item("U_Quantity").Value;
                    mr.U_ParentDocEntry = recordSet.Fields.Item("U_BaseDocEntry").Value;
                    mr.U_ParentLineNum = recordSet.Fields.Item("U_BaseLineNum").Value;
                    mr.U_ChildDocEntry = createdDocEntry;
                    mr.U_ChildLineNum = childLineNum;
                    mr.U_ChildType = childType;
                    if (mr.Add() != 0) throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                    recordSet.MoveNext();
                }
            }
        }

        /// <summary>
        /// Creates one MRP link record that ties this recommendation's Code to a created document.
        /// The quantity recorded is the current U_SelectedQty, so this must run before
        /// UpdateRecommendationQuantities changes that value. baseLine defaults to 0 and itemType
        /// defaults to "HR".
        /// </summary>
        public void CreateMRPLink(int docEntry, int docNum, string itemCode, string revision, int baseLine = 0, string itemType = "HR")
        {
            IMRPLink mrpLink = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.MRPLink) as IMRPLink;
            mrpLink.U_RecomendationCode = Code;
            mrpLink.U_BaseDocEntry = docEntry;
            mrpLink.U_BaseDocNum = docNum;
            // The link takes its document type from this recommendation, not from the created
            // document object.
            mrpLink.U_DocumentType = U_DocumentType;
            mrpLink.U_BaseDocLine = baseLine;
            mrpLink.U_ItemCode = itemCode;
            mrpLink.U_Revision = revision;
            mrpLink.U_Quantity = U_SelectedQty;
            mrpLink.U_ItemType = itemType;
            // A non-zero result from Add is treated as failure, and the company's last error
            // description is thrown.
            if (mrpLink.Add() != 0) throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());

        }
        
        /// <summary>
        /// Builds the one document that U_DocumentType names and then records links to it. The
        /// branches are separate if statements, but the constants all differ, so at most one branch
        /// runs. Every purchase-side branch adds exactly one line, for U_ItemCode and
        /// U_SelectedQty.
        /// </summary>
        private void CreateDocument()
        {
            string objectKey = "0";
            int docEntry = 0;
            // The branch is looked up once for the destination warehouse. Only the purchase order,
            // purchase request and purchase quotation branches use it. A null result means no
            // branch is assigned on the document.
            int? whsBranchId = Tools.ItemUtils.GetWarehouseBranchId(Token, U_ToWhsCode);

            if (U_DocumentType == PURCHASE_ORDER)
            {
                // This is the purchase order header. Document and tax dates come from the company
                // date, while the due date comes from the recommendation.
                SAPbobsCOM.Documents oCreated = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oPurchaseOrders);
                oCreated.CardCode = U_CardCode;
                oCreated.Series = U_DocSeries;
                oCreated.DocDate = ConnectionHolder.GetCompanyDate(Token);
                oCreated.DocDueDate = U_DueDate;
                oCreated.TaxDate = ConnectionHolder.GetCompanyDate(Token);
                oCreated.Comments = string.Empty;
                // The branch is assigned only when the destination warehouse has one. Otherwise
                // BPL_IDAssignedToInvoice is not touched.
                if (whsBranchId.HasValue)
                {
                    oCreated.BPL_IDAssignedToInvoice = whsBranchId.Value;
                }

                // Lines is the document's line cursor. The fields below fill its current line,
                // which becomes the only line of the order.
                Document_Lines rows = oCreated.Lines;

                rows.ItemCode = U_ItemCode;
                rows.InventoryQuantity = U_SelectedQty;
                rows.WarehouseCode = U_ToWhsCode;
                rows.RequiredDate = U_DueDate;
                // The custom price and currency are written only when the flag is Yes. Otherwise
                // UnitPrice and Currency are not set here.
                if (U_CustomPriceSet == Enumerators.YesNoType.Yes)
                {
                    rows.UnitPrice = U_CustomPrice;
                    rows.Currency = U_CustomCurrency;
                }
                // The discount percentage is applied only when the custom discount flag is Yes.
                if (U_CustomDiscountSet == Enumerators.YesNoType.Yes)
                {
                    rows.DiscountPercent = U_CusDiscount;
                }
                rows.UserFields.Fields.Item("U_Revision").Value = U_Revision;
                // The revision name is looked up from the item and revision, so the line carries
                // both the revision code and its name.
                rows.UserFields.Fields.Item("U_RevisionName").Value = Tools.ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
                rows.UserFields.Fields.Item("U_DelTime").Value = U_DueTime;
                rows.UserFields.Fields.Item("U_Classification").Value = U_Classification;
                rows.ProjectCode = U_Project;
                // The five distribution codes go to CostingCode through CostingCode5 on purchase
                // documents.
                rows.CostingCode = U_OcrCode;
                rows.CostingCode2 = U_OcrCode2;
                rows.CostingCode3 = U_OcrCode3;
                rows.CostingCode4 = U_OcrCode4;
                rows.CostingCode5 = U_OcrCode5;
                // LineNum is read before rows.Add(), while the cursor is still on the filled line.
                // That number becomes the base line of the MRP link.
                int baseLine = rows.LineNum;
                rows.Add();

                // If the purchase order cannot be added, the error text is thrown and no MRP link
                // is written.
                if (oCreated.Add() != 0)
                {
                    throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                }
                // GetNewObjectCode returns the new document's key as text, which is parsed to the
                // DocEntry. GetByKey then reloads the document so DocNum can be read for the link.
                ConnectionHolder.GetCompany(Token).GetNewObjectCode(out objectKey);
                docEntry = Convert.ToInt32(objectKey);
                oCreated.GetByKey(docEntry);
                int docNum = oCreated.DocNum;
                CreateMRPLink(docEntry, docNum, U_ItemCode, U_Revision, baseLine);
            }
            // The manufacturing order path. The bill of materials must exist for this exact item
            // and revision; a non-zero lookup result throws before any order is built.
            if (U_DocumentType == MANUFACTURING_ORDER)
            {
                IBillOfMaterial billOfMaterial = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.BillOfMaterial) as IBillOfMaterial;
                if (billOfMaterial.GetByItemCodeAndRevision(U_ItemCode, U_Revision) != 0)
                {
                    throw new Exception($"Bill Of Material for ItemCode {U_ItemCode} and Revision {U_Revision} don't exists");
                }

                // The order is built through the UDO factory from the recommendation's due date
                // and time, series, quantity and distribution codes. Backward scheduling is chosen
                // from the required date and time.
                IManufacturingOrder mOrder = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                mOrder.U_RequiredDate = U_DueDate;
                mOrder.U_RequiredTime = U_DueTime;
                mOrder.U_SchedulingMtd = PF_MORSchedulingMthd.Backward;
                // The order points at the bill of materials found above by its Code.
                mOrder.U_BOMCode = billOfMaterial.Code;
                mOrder.Series = U_DocSeries;
                mOrder.U_Quantity = U_SelectedQty;
                mOrder.U_Classification = U_Classification;
                mOrder.U_Project = U_Project;
                mOrder.U_OcrCode = U_OcrCode;
                mOrder.U_OcrCode2 = U_OcrCode2;
                mOrder.U_OcrCode3 = U_OcrCode3;
                mOrder.U_OcrCode4 = U_OcrCode4;
                mOrder.U_OcrCode5 = U_OcrCode5;
                // These loops copy the header project and distribution codes onto every line the
                // item, scrap and coproduct collections hold at this point. Lines added by later
                // calls are not touched by these loops.
                foreach (IManufacturingOrderItems pozycja in mOrder.Items)
                {
                    pozycja.U_Project = U_Project;
                    pozycja.U_OcrCode = U_OcrCode;
                    pozycja.U_OcrCode2 = U_OcrCode2;
                    pozycja.U_OcrCode3 = U_OcrCode3;
                    pozycja.U_OcrCode4 = U_OcrCode4;
                    pozycja.U_OcrCode5 = U_OcrCode5;
                }
                foreach (IManufacturingOrderScraps pozycja in mOrder.Scraps)
                {
                    pozycja.U_Project = U_Project;
                    pozycja.U_OcrCode = U_OcrCode;
                    pozycja.U_OcrCode2 = U_OcrCode2;
                    pozycja.U_OcrCode3 = U_OcrCode3;
                    pozycja.U_OcrCode4 = U_OcrCode4;
                    pozycja.U_OcrCode5 = U_OcrCode5;
                }
                foreach (IManufacturingOrderCoproducts pozycja in mOrder.Coproducts)
                {
                    pozycja.U_Project = U_Project;
                    pozycja.U_OcrCode = U_OcrCode;
                    pozycja.U_OcrCode2 = U_OcrCode2;
                    pozycja.U_OcrCode3 = U_OcrCode3;
                    pozycja.U_OcrCode4 = U_OcrCode4;
                    pozycja.U_OcrCode5 = U_OcrCode5;
                }


                // The destination warehouse becomes the order warehouse. The source warehouse
                // U_WhsCode is not used in this branch.
                mOrder.U_Warehouse = U_ToWhsCode;

                // Reads the recommendation's tree of source rows. Only rows whose U_DocType equals
                // "17" are attached to the order as sales-order lines; all other rows are skipped
                // but still advanced past.
                using (CTRecordset recordSet = Queries.Query.MRPQueries.CT_PF_RecommendationTree(Token, Code))
                {
                    for (int i = 0; i < recordSet.RecordCount; i++)
                    {
                        if (recordSet.Fields.Item("U_DocType").Value == "17")
                        {
                            mOrder.SalesOrders.U_DocEntry = recordSet.Fields.Item("U_BaseDocEntry").Value;
                            mOrder.SalesOrders.U_ItemCode = recordSet.Fields.Item("U_ItemCode").Value;
                            // The item name is looked up by item code rather than taken from the
                            // row.
                            mOrder.SalesOrders.U_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, mOrder.SalesOrders.U_ItemCode);
                            mOrder.SalesOrders.U_Quantity = recordSet.Fields.Item("U_InverntoryQty").Value;
                            mOrder.SalesOrders.U_LineNo = recordSet.Fields.Item("U_BaseLineNum").Value;
                            // Reads DocNum from ORDR for the row's DocEntry and stores it as text
                            // on the sales-order line.
                            mOrder.SalesOrders.U_DocNo = QueryManager.ExecuteSimpleQuery<Int32>(Token, "ORDR", "DocNum", "DocEntry", mOrder.SalesOrders.U_DocEntry).ToString();
                            mOrder.SalesOrders.U_WhsCode = U_ToWhsCode;
                            // Each attached line is marked as coming through MRP and is added
                            // before the next row is read.
                            mOrder.SalesOrders.U_IsViaMRP = Enumerators.YesNoType.Yes;
                            mOrder.SalesOrders.Add();
                        }
                        recordSet.MoveNext();
                    }
                }

                // The recommendation window runs from the release date and time to the due date
                // and time.
                mOrder.U_RecommendationStartDate = U_RecomendationDate;
                mOrder.U_RecommendationStartTime = U_RecomendationTime;
                mOrder.U_RecommendationEndDate = U_DueDate;
                mOrder.U_RecommendationEndTime = U_DueTime;

                // Formulas are recalculated only when the order reports that this is needed. Times
                // are then calculated, and semi-product orders are created, all before the order
                // is added.
                if (mOrder.RecalcRequired())
                {
                    mOrder.RecalcFormulasNew();
                }

                mOrder.CalculateManufacturingTimes(true);
                mOrder.CreateManufacturingOrdersForSemiProducts();

                // A failed Add throws with the company error. This happens before any link or
                // relation is written, so nothing here is left half-recorded for this order.
                if (mOrder.Add() != 0)
                    throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                // The new DocEntry comes from the order itself. RefreshHeaderData reloads the
                // header so that DocNum holds the number assigned on add.
                int createdDocEntry = mOrder.GetLastObjectCode();
                mOrder.RefreshHeaderData();
                int createDMORDocNum = mOrder.DocNum;

                bool updateChilds = true;
                foreach (IMRPOrderRecomendationLinks link in Links)
                {
                    if (mOrder.U_ItemCode.Equals(link.U_ItemCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CreateMRPLink(createdDocEntry, createDMORDocNum, link.U_ItemCode, mOrder.U_Revision, 0);
                        UpdateMORRelations(createdDocEntry, 0, "HR", updateChilds, link.U_SourceRecCode);
                        // After the first match, later matches write only parent relations, so the
                        // child relations of the order are not repeated.
                        updateChilds = false;
                        continue;
                    }

                    // When several coproducts share the item code, FirstOrDefault takes the first.
                    // A match with an empty item code is treated as no match.
                    IManufacturingOrderCoproducts coproducts = mOrder.Coproducts.Where(c => c.U_ItemCode.Equals(link.U_ItemCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (coproducts != null && !string.IsNullOrEmpty(coproducts.U_ItemCode))
                    {
                        CreateMRPLink(createdDocEntry, createDMORDocNum, link.U_ItemCode, coproducts.U_Revision, coproducts.U_LineNum, "CP");
                        UpdateMORRelations(createdDocEntry, coproducts.U_LineNum, "CP", updateChilds, link.U_SourceRecCode);
                        updateChilds = false;
                        continue;
                    }

                    // Scraps are checked last, so an item that is both a coproduct and a scrap is
                    // linked as a coproduct. The first matching scrap wins.
                    IManufacturingOrderScraps scrap = mOrder.Scraps.Where(c => c.U_ItemCode.Equals(link.U_ItemCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (scrap != null && !string.IsNullOrEmpty(scrap.U_ItemCode))
                    {
                        CreateMRPLink(createdDocEntry, createDMORDocNum, link.U_ItemCode, scrap.U_Revision, scrap.U_LineNum, "SC");
                        UpdateMORRelations(createdDocEntry, scrap.U_LineNum, "SC", updateChilds, link.U_SourceRecCode);
                        updateChilds = false;
                    }
                }
            }
            // The inventory transfer request moves stock from U_WhsCode to U_ToWhsCode. Unlike the
            // purchase branches, it sets no branch, price or discount, and the distribution codes
            // go to DistributionRule fields.
            if (U_DocumentType == INVENTORY_TRANSFER_REQUEST)
            {
                StockTransfer oCreated = (StockTransfer)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryTransferRequest);
                oCreated.CardCode = U_CardCode;
                oCreated.Series = U_DocSeries;
                oCreated.DocDate = ConnectionHolder.GetCompanyDate(Token);
                oCreated.DueDate = U_DueDate;
                oCreated.TaxDate = ConnectionHolder.GetCompanyDate(Token);
                // The source and destination warehouses are set both on the header and on the
                // single line.
                oCreated.FromWarehouse = U_WhsCode;
                oCreated.ToWarehouse = U_ToWhsCode;
                StockTransfer_Lines rows = oCreated.Lines;
                rows.ItemCode = U_ItemCode;
                rows.InventoryQuantity = U_SelectedQty;
                rows.FromWarehouseCode = U_WhsCode;
                rows.WarehouseCode = U_ToWhsCode;
                rows.UserFields.Fields.Item("U_Revision").Value = U_Revision;
                rows.UserFields.Fields.Item("U_RevisionName").Value = Tools.ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
                rows.UserFields.Fields.Item("U_DelTime").Value = U_DueTime;
                rows.UserFields.Fields.Item("U_Classification").Value = U_Classification;
                rows.ProjectCode = U_Project;
                rows.DistributionRule = U_OcrCode;
                rows.DistributionRule2 = U_OcrCode2;
                rows.DistributionRule3 = U_OcrCode3;
                rows.DistributionRule4 = U_OcrCode4;
                rows.DistributionRule5 = U_OcrCode5;
                // As in the purchase order branch, LineNum is read before rows.Add() so the link
                // points at the filled line.
                int baseLine = rows.LineNum;
                rows.Add();

                if (oCreated.Add() != 0)
                {
                    throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                }
                // The same sequence as the purchase order follows: the key becomes the DocEntry,
                // the document is reloaded for DocNum, and then the link is written.
                ConnectionHolder.GetCompany(Token).GetNewObjectCode(out objectKey);
                docEntry = Convert.ToInt32(objectKey);
                oCreated.GetByKey(docEntry);
                int docNum = oCreated.DocNum;
                CreateMRPLink(docEntry, docNum, U_ItemCode, U_Revision, baseLine);
            }
            // The purchase request puts the business partner on the line as LineVendor, not on the
            // header. The requester is the company user name. Its dates are read from the company
            // object's GetCompanyDate rather than from ConnectionHolder.GetCompanyDate.
            if (U_DocumentType == PURCHASE_REQUEST)
            {
                SAPbobsCOM.Documents oCreated = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oPurchaseRequest);
                oCreated.Series = U_DocSeries;
                oCreated.DocDate = ConnectionHolder.GetCompany(Token).GetCompanyDate();
                oCreated.DocDueDate = U_DueDate;
                // For requests, the due date fills DocDueDate, RequriedDate, the line RequiredDate
                // and ShipDate.
                oCreated.RequriedDate = U_DueDate;
                oCreated.Requester = ConnectionHolder.GetCompany(Token).UserName;
                oCreated.TaxDate = ConnectionHolder.GetCompany(Token).GetCompanyDate();
                // As with the purchase order, the branch is assigned only when the destination
                // warehouse has one.
                if (whsBranchId.HasValue)
                {
                    oCreated.BPL_IDAssignedToInvoice = whsBranchId.Value;
                }
                Document_Lines rows = oCreated.Lines;

                rows.ItemCode = U_ItemCode;
                rows.LineVendor = U_CardCode;
                rows.InventoryQuantity = U_SelectedQty;
                rows.WarehouseCode = U_ToWhsCode;
                rows.RequiredDate = U_DueDate;
                if (U_CustomPriceSet == Enumerators.YesNoType.Yes)
                {
                    rows.UnitPrice = U_CustomPrice;
                    rows.Currency = U_CustomCurrency;
                }
                if (U_CustomDiscountSet == Enumerators.YesNoType.Yes)
                {
                    rows.DiscountPercent = U_CusDiscount;
                }
                rows.ShipDate = U_DueDate;
                rows.UserFields.Fields.Item("U_Revision").Value = U_Revision;
                rows.UserFields.Fields.Item("U_RevisionName").Value = Tools.ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
                rows.UserFields.Fields.Item("U_DelTime").Value = U_DueTime;
                rows.UserFields.Fields.Item("U_Classification").Value = U_Classification;
                rows.ProjectCode = U_Project;
                rows.CostingCode = U_OcrCode;
                rows.CostingCode2 = U_OcrCode2;
                rows.CostingCode3 = U_OcrCode3;
                rows.CostingCode4 = U_OcrCode4;
                rows.CostingCode5 = U_OcrCode5;
                // LineNum is captured before rows.Add(), for the same reason as in the other
                // branches.
                int baseLine = rows.LineNum;
                rows.Add();

                if (oCreated.Add() != 0)
                {
                    throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                }
                ConnectionHolder.GetCompany(Token).GetNewObjectCode(out objectKey);
                docEntry = Convert.ToInt32(objectKey);
                oCreated.GetByKey(docEntry);
                int docNum = oCreated.DocNum;
                CreateMRPLink(docEntry, docNum, U_ItemCode, U_Revision, baseLine);
            }

            // The purchase quotation follows the purchase order path. It also sets the header
            // RequriedDate and the line ShipDate from the due date.
            if (U_DocumentType == PURCHASE_QUOTATION)
            {
                SAPbobsCOM.Documents oCreated = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oPurchaseQuotations);
                oCreated.CardCode = U_CardCode;
                oCreated.Series = U_DocSeries;
                oCreated.DocDate = ConnectionHolder.GetCompanyDate(Token);
                oCreated.DocDueDate = U_DueDate;
                oCreated.RequriedDate = U_DueDate;
                oCreated.TaxDate = ConnectionHolder.GetCompanyDate(Token);
                if (whsBranchId.HasValue)
                {
                    oCreated.BPL_IDAssignedToInvoice = whsBranchId.Value;
                }
                Document_Lines rows = oCreated.Lines;

                rows.ItemCode = U_ItemCode;
                rows.InventoryQuantity = U_SelectedQty;
                rows.WarehouseCode = U_ToWhsCode;
                rows.RequiredDate = U_DueDate;
                if (U_CustomPriceSet == Enumerators.YesNoType.Yes)
                {
                    rows.UnitPrice = U_CustomPrice;
                    rows.Currency = U_CustomCurrency;
                }
                if (U_CustomDiscountSet == Enumerators.YesNoType.Yes)
                {
                    rows.DiscountPercent = U_CusDiscount;
                }
                rows.ShipDate = U_DueDate;
                rows.UserFields.Fields.Item("U_Revision").Value = U_Revision;
                rows.UserFields.Fields.Item("U_RevisionName").Value = Tools.ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
                rows.UserFields.Fields.Item("U_DelTime").Value = U_DueTime;
                rows.UserFields.Fields.Item("U_Classification").Value = U_Classification;
                rows.ProjectCode = U_Project;
                rows.CostingCode = U_OcrCode;
                rows.CostingCode2 = U_OcrCode2;
                rows.CostingCode3 = U_OcrCode3;
                rows.CostingCode4 = U_OcrCode4;
                rows.CostingCode5 = U_OcrCode5;
                int baseLine = rows.LineNum;
                rows.Add();

                // A failed quotation throws before any key is read, so no MRP link points at a
                // document that does not exist.
                if (oCreated.Add() != 0)
                {
                    throw new Exception(ConnectionHolder.GetCompany(Token).GetLastErrorDescription());
                }
                ConnectionHolder.GetCompany(Token).GetNewObjectCode(out objectKey);
                docEntry = Convert.ToInt32(objectKey);
                oCreated.GetByKey(docEntry);
                int docNum = oCreated.DocNum;
                CreateMRPLink(docEntry, docNum, U_ItemCode, U_Revision, baseLine);
            }
        }

        /// <summary>
        /// Returns true when the series query returns at least one row for this document type and
        /// series number. Zero rows make BeforeUpdate throw before any transaction starts.
        /// </summary>
        private Boolean SeriesValidation()
        {
            using (CTRecordset rs = Queries.Query.MRPQueries.GetSeries(Token, U_DocumentType, U_DocSeries))
            {
                return rs.RecordCount > 0;
            }
        }

        /// <summary>
        /// Ends the transaction only when this object opened it and the update is not part of a
        /// bulk transaction. It commits on success and rolls back on failure. InTransaction is
        /// checked first, so a transaction that was already ended is not ended again.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (_isObjectOpenTransaction && !BulkTransaction) {
                if (ConnectionHolder.InTransaction(Token))
                {
                    if (sucess) ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                    else ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                // The flag is reset only inside this block. With BulkTransaction true, both the
                // open transaction and the flag are left for later.
                _isObjectOpenTransaction = false;
            }
            base.AfterUpdate(sucess);
        }

        #endregion
        #region Internal methods 
        /// <summary>
        /// Fills a new recommendation from one MRP result under the given scenario code. The result
        /// key becomes both Code and Name. All four quantity fields start from the same inventory
        /// quantity. U_Create starts as No, so saving the record later does not create a document
        /// until the flag is changed.
        /// </summary>
        internal void CreateFromResult(Tools.MRP.Data.IRecomendations item, string scenario)
        {
            Code = item.Key;
            Name = item.Key;
            U_ScenarioCode = scenario;
            U_CardCode = item.CardCode;
            U_DocumentType = item.DocType;
            U_DueDate = item.DueDate;
            // The due time is taken from the same DueDate value. The TimeType attribute on
            // U_DueTime marks it as a time field.
            U_DueTime = item.DueDate;
            // With InventoryQty = 40, U_BaseInvntQty, U_InvntQty, U_OpenInvntQty and U_SelectedQty
            // all start at 40.0.
            U_BaseInvntQty = (double)item.InventoryQty;
            U_InvntQty = (double)item.InventoryQty;
            U_OpenInvntQty = (double)item.InventoryQty;
            U_SelectedQty = (double)item.InventoryQty;
            U_Create = Enumerators.YesNoType.No;
            U_DocSeries = item.U_DocSeries;
            U_InvntUoM = item.InvUOM;
            U_InvntUoMCode = item.InvntUoMCode;
            U_InvntUoMGroupName = item.InvntUoMGroupName;
            // Only a value equal to true gives Yes; any other value gives No. The two
            // extra-recommendation flags further down follow the same rule.
            U_IsFromPlannedStock = item.IsFromPlannedStock == true ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No;
            U_ItemCode = item.ItemCode;
            // A new recommendation starts Active, not with the Draft default declared on U_Opened.
            U_Opened = Enumerators.RecommendationStatus.Active;
            U_RecomendationDate = item.ReleaseDate;
            // Both release fields take ReleaseDate, just as both due fields take DueDate.
            U_RecomendationTime = item.ReleaseDate;
            U_Remarks = item.Remarks;
            U_Revision = item.Revision;
            U_ToWhsCode = item.ToWhsCode;
            U_WhsCode = item.WhsCode;
            U_IsExtraRecommendation = item.IsExtraRecommendation == true ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No;
            U_IsExtraRecommendationBOM = item.IsExtraRecommendationBOM == true ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No;
            U_Project = item.Project;
            U_Classification = item.Classification;
            U_OcrCode = item.OcrCode;
            U_OcrCode2 = item.OcrCode2;
            U_OcrCode3 = item.OcrCode3;
            U_OcrCode4 = item.OcrCode4;
            U_OcrCode5 = item.OcrCode5;
            // For each source link, the fields are written to the current row of Links and then
            // Add() is called. There is one Add per link, and an empty link list adds no rows.
            foreach (var link in item.Links)
            {
                Links.U_SourceRecCode = link.U_SourceRecCode;
                Links.U_BaseDocEntry = link.DocEntry;
                Links.U_BaseLineNum = link.LineNum;
                Links.U_IdentifierName = link.IdentifierName;
                // The link quantity is cast to double. The column name keeps the spelling
                // U_InverntoryQty, which CreateDocument also reads from the recommendation tree.
                Links.U_InverntoryQty = (double)link.InverntoryQty;
                Links.U_DocType = link.DocType;
                Links.U_ItemCode = link.ItemCode;
                Links.U_Revision = link.RevisionCode;
                Links.U_Project = link.Project;
                Links.U_Classification = link.Classification;
                Links.U_OcrCode = link.OcrCode;
                Links.U_OcrCode2 = link.OcrCode2;
                Links.U_OcrCode3 = link.OcrCode3;
                Links.U_OcrCode4 = link.OcrCode4;
                Links.U_OcrCode5 = link.OcrCode5;
                Links.Add();
            }
        }
        #endregion

        /// <summary>
        /// Every property below uses the same pattern. It reads or writes FieldDictionary under the
        /// property's column name. The getter returns a dynamic value, so its conversion to the
        /// declared type happens at run time, and a stored value of an unconvertible type throws
        /// when read.
        /// </summary>
        public String Code
        {
            get
            {
                dynamic returnValue = FieldDictionary["Code"].Value;
                return returnValue;
            }
            set
            {
                // Code is the key used by every MRP query and link in this class, so it must be
                // set before an update creates documents.
                FieldDictionary["Code"].Value = value;
            }
        }
        /// <summary>
        /// Name holds the same result key as Code when the record is filled by CreateFromResult.
        /// </summary>
        public String Name
        {
            get
            {
                dynamic returnValue = FieldDictionary["Name"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }
        /// <summary>
        /// DocEntry, Canceled and Transfered are read-only here and offer no way to change them.
        /// </summary>
        public Int32 DocEntry => FieldDictionary["DocEntry"].Value;
        public String Canceled => FieldDictionary["Canceled"].Value;
        public String Transfered => FieldDictionary["Transfered"].Value;
        /// <summary>
        /// Object and LogInst are plain pass-throughs to their columns.
        /// </summary>
        public String Object
        {
            get
            {
                dynamic returnValue = FieldDictionary["Object"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        public Int32 LogInst
        {
            get
            {
                dynamic returnValue = FieldDictionary["LogInst"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        /// <summary>
        /// UserSign is read and written like the other columns, with no check here.
        /// </summary>
        public Int32 UserSign
        {
            get
            {
                dynamic returnValue = FieldDictionary["UserSign"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }
        /// <summary>
        /// Create Date
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                dynamic returnValue = FieldDictionary["CreateDate"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }
        /// <summary>
        /// Create Time
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime
        {
            get
            {
                dynamic returnValue = FieldDictionary["CreateTime"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }
        /// <summary>
        /// Update Date
        /// </summary>
        public DateTime UpdateDate
        {
            get
            {
                dynamic returnValue = FieldDictionary["UpdateDate"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }
        /// <summary>
        /// The DefaultValue attribute only declares Draft and does not assign it. CreateFromResult
        /// sets Active, and UpdateRecommendationQuantities sets Closed once the open quantity is
        /// used up.
        /// </summary>
        [System.ComponentModel.DefaultValue(Enumerators.RecommendationStatus.Draft)]
        public Enumerators.RecommendationStatus U_Opened
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Opened"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Opened"].Value = value;
            }
        }
        /// <summary>
        /// Update Time
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime
        {
            get
            {
                dynamic returnValue = FieldDictionary["UpdateTime"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }
        /// <summary>
        /// DataSource is passed through to its column unchanged.
        /// </summary>
        public String DataSource
        {
            get
            {
                dynamic returnValue = FieldDictionary["DataSource"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }
        /// <summary>
        /// Scenario Code
        /// </summary>
        public String U_ScenarioCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_ScenarioCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_ScenarioCode"].Value = value;
            }
        }
        /// <summary>
        /// Recomendation Token
        /// </summary>
        public String U_RecToken
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_RecToken"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_RecToken"].Value = value;
            }
        }
        /// <summary>
        /// Release date
        /// </summary>
        public DateTime U_RecomendationDate
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_RecomendationDate"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_RecomendationDate"].Value = value;
            }
        }
        /// <summary>
        /// Release Time
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_RecomendationTime
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_RecomendationTime"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_RecomendationTime"].Value = value;
            }
        }
        /// <summary>
        /// Document Type
        /// </summary>
        public String U_DocumentType
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_DocumentType"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_DocumentType"].Value = value;
            }
        }
        /// <summary>
        /// BP
        /// </summary>
        public String U_CardCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CardCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CardCode"].Value = value;
            }
        }
        /// <summary>
        /// Item No.
        /// </summary>
        public String U_ItemCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_ItemCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        /// <summary>
        /// Due date
        /// </summary>
        public DateTime U_DueDate
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_DueDate"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_DueDate"].Value = value;
            }
        }
        /// <summary>
        /// Due Time
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_DueTime
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_DueTime"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_DueTime"].Value = value;
            }
        }
        /// <summary>
        /// Revision
        /// </summary>
        public String U_Revision
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Revision"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Revision"].Value = value;
            }
        }
        /// <summary>
        /// U_BaseInvntQty and U_InvntQty are set from the result quantity and are not changed by
        /// the update path in this class.
        /// </summary>
        public Double U_BaseInvntQty
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_BaseInvntQty"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_BaseInvntQty"].Value = value;
            }
        }
        public Double U_InvntQty
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_InvntQty"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_InvntQty"].Value = value;
            }
        }
        /// <summary>
        /// Opened invntry. qty.
        /// </summary>
        public Double U_OpenInvntQty
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OpenInvntQty"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OpenInvntQty"].Value = value;
            }
        }
        /// <summary>
        /// Inventory UoM
        /// </summary>
        public String U_InvntUoM
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_InvntUoM"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_InvntUoM"].Value = value;
            }
        }
        /// <summary>
        /// Warehouse Code
        /// </summary>
        public String U_WhsCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_WhsCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }
        /// <summary>
        /// To Warehouse Code
        /// </summary>
        public String U_ToWhsCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_ToWhsCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_ToWhsCode"].Value = value;
            }
        }
        /// <summary>
        /// Remarks
        /// </summary>
        public String U_Remarks
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Remarks"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }
        /// <summary>
        /// Selected qty.
        /// </summary>
        public Double U_SelectedQty
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_SelectedQty"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_SelectedQty"].Value = value;
            }
        }
        /// <summary>
        /// Create
        /// </summary>
        public Enumerators.YesNoType U_Create
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Create"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Create"].Value = value;
            }
        }
        /// <summary>
        /// Is Extra Recommendation
        /// </summary>
        public Enumerators.YesNoType U_IsExtraRecommendation
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_IsExtraRecommendation"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_IsExtraRecommendation"].Value = value;
            }
        }
        /// <summary>
        /// Is BOM Extra Recommendation
        /// </summary>
        public Enumerators.YesNoType U_IsExtraRecommendationBOM
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_IsExtraRecommendationBOM"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_IsExtraRecommendationBOM"].Value = value;
            }
        }
        /// <summary>
        /// Series
        /// </summary>
        public Int32 U_DocSeries
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_DocSeries"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_DocSeries"].Value = value;
            }
        }
        /// <summary>
        /// Run Id
        /// </summary>
        public String U_RunId
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_RunId"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_RunId"].Value = value;
            }
        }
        /// <summary>
        /// Inventory UoM Code
        /// </summary>
        public String U_InvntUoMCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_InvntUoMCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_InvntUoMCode"].Value = value;
            }
        }
        /// <summary>
        /// Inventory UoM Group Name
        /// </summary>
        public String U_InvntUoMGroupName
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_InvntUoMGroupName"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_InvntUoMGroupName"].Value = value;
            }
        }
        /// <summary>
        /// Is from planned stock
        /// </summary>
        public Enumerators.YesNoType U_IsFromPlannedStock
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_IsFromPlannedStock"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_IsFromPlannedStock"].Value = value;
            }
        }
        /// <summary>
        /// Custom Recommendation Date set
        /// </summary>
        public Enumerators.YesNoType U_CustomRcmDateSet
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomRcmDateSet"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomRcmDateSet"].Value = value;
            }
        }
        /// <summary>
        /// Custom Recomendation Date
        /// </summary>
        public DateTime U_CustomRcmDate
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomRcmDate"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomRcmDate"].Value = value;
            }
        }
        /// <summary>
        /// Custom Recomendation Time
        /// </summary>
        public DateTime U_CustomRcmTime
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomRcmTime"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomRcmTime"].Value = value;
            }
        }
        /// <summary>
        /// Predefined price
        /// </summary>
        public Enumerators.YesNoType U_CustomPriceSet
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomPriceSet"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomPriceSet"].Value = value;
            }
        }
        /// <summary>
        /// Price
        /// </summary>
        public Double U_CustomPrice
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomPrice"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomPrice"].Value = value;
            }
        }
        /// <summary>
        /// Currency
        /// </summary>
        public String U_CustomCurrency
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomCurrency"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomCurrency"].Value = value;
            }
        }
        /// <summary>
        /// Predefined discount set
        /// </summary>
        public Enumerators.YesNoType U_CustomDiscountSet
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CustomDiscountSet"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CustomDiscountSet"].Value = value;
            }
        }
        /// <summary>
        /// Discount
        /// </summary>
        public Double U_CusDiscount
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_CusDiscount"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_CusDiscount"].Value = value;
            }
        }
        /// <summary>
        /// Is Delayed Supply
        /// </summary>
        public Enumerators.YesNoType U_IsDelayedSupply
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_IsDelayedSupply"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_IsDelayedSupply"].Value = value;
            }
        }
        /// <summary>
        /// Classification
        /// </summary>
        public String U_Classification
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Classification"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Classification"].Value = value;
            }
        }
        /// <summary>
        /// Project
        /// </summary>
        public String U_Project
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_Project"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_Project"].Value = value;
            }
        }
        /// <summary>
        /// Distribution Rule
        /// </summary>
        public String U_OcrCode
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OcrCode"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OcrCode"].Value = value;
            }
        }
        /// <summary>
        /// Cost Center 2
        /// </summary>
        public String U_OcrCode2
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OcrCode2"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OcrCode2"].Value = value;
            }
        }
        /// <summary>
        /// Cost Center 3
        /// </summary>
        public String U_OcrCode3
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OcrCode3"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OcrCode3"].Value = value;
            }
        }
        /// <summary>
        /// Cost Center 4
        /// </summary>
        public String U_OcrCode4
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OcrCode4"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OcrCode4"].Value = value;
            }
        }
        /// <summary>
        /// Cost Center 5
        /// </summary>
        public String U_OcrCode5
        {
            get
            {
                dynamic returnValue = FieldDictionary["U_OcrCode5"].Value;
                return returnValue;
            }
            set
            {
                FieldDictionary["U_OcrCode5"].Value = value;
            }
        }
    }
}
