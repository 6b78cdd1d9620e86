/*
 * Turns the subcontracting parts of a manufacturing order into purchasing documents in the company
 * database. GetSubontractingData collects the order's subcontractor routing resources and looks up
 * the vendor and item set up for each. CreateSubcontractingProcurmentDocument then groups them by
 * vendor and writes either one document per vendor or one shared request that names a vendor on
 * each line. For external production it also adds the order's flagged item lines under the
 * subcontractor, with GetDeliveryDate picking their ship dates from a configuration setting. Every
 * line carries user fields pointing back to the order, and failures are collected as messages
 * rather than stopping the run.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Returns the entries of the documents that were added, while errorList gets one message
        /// for each failed add or caught exception. isDraft and type choose the document kind
        /// through GetProcurmentDocument. When not a draft, the kind is read again from the
        /// subcontracting setting before a document is built, so the passed type mainly decides
        /// between one shared document (Request) and one per vendor.
        /// </summary>
        private List<int> CreateSubcontractingProcurmentDocument(out List<string> errorList, bool isDraft = false,
            ProcurmentDocumentType type = ProcurmentDocumentType.Order)
        {
            errorList = new List<string>();
            var docEntries = new List<int>();
            var subcontractingData = GetSubontractingData();
            // Headers are the distinct vendor codes of the subcontracting resources, and a
            // resource with no configuration row adds an empty vendor code. External production
            // also adds the order's subcontractor so its item lines get a document even when no
            // resource names that vendor. Example: R1 and R2 with vendor V1, R3 with V2, external
            // with subcontractor S gives V1, V2, S.
            var docHeaders = U_ProdType == ProductionType.Internal
                ? subcontractingData.Select(p => p.Value.Item1).Distinct()
                : subcontractingData.Select(p => p.Value.Item1).Union(new[] {U_SubcontractorCode}).Distinct();

            var result = new Result();

            // Only internal production with no subcontractor resources gets here, and an empty
            // list returns before any document object is created.
            if (docHeaders.Count() == 0)
            {
                return docEntries;
            }

            // In request mode one document is built up front, lines for every vendor are written
            // into it, and it is added once after the loop. In order mode a fresh document is
            // created for each vendor inside the loop.
            bool isSingleRequest = type == ProcurmentDocumentType.Request;
            SAPbobsCOM.Documents document = null;

            if (isSingleRequest)
            {
                if (!isDraft)
                    type = CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.GetProcurmentDocumentType(this.Token) ==
                           CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.ProcurmentDocumentType.Request
                        ? ProcurmentDocumentType.Request
                        : ProcurmentDocumentType.Order;
                document = GetProcurmentDocument(type, isDraft);
                document.Series = GetProcurmentDocumentSeries(type);
                // The number reserved from the series is set on the document and also appears in
                // any failure message.
                document.DocNum = CylaLia.ProcessForce.API.Tools.SeriesConfiguration.SeriesTools.GetNextDocumentNumber(
                    "1470000113", document.Series, this.Token);
                document.BPL_IDAssignedToInvoice = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(this.Token, U_Warehouse);
            }

            foreach (string documentHeader in docHeaders)
            {
                var newDocumentCreated = false;

                try
                {
                    if (!isSingleRequest)
                    {
                        if (!isDraft)
                            type = CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.GetProcurmentDocumentType(this.Token) ==
                                   CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.ProcurmentDocumentType.Request
                                ? ProcurmentDocumentType.Request
                                : ProcurmentDocumentType.Order;
                        // Each vendor gets its own document object, numbered from the series of
                        // the chosen kind. CardCode is set only for orders, since requests carry
                        // the vendor on each line instead.
                        document = GetProcurmentDocument(type, isDraft);
                        document.Series = GetProcurmentDocumentSeries(type);
                        document.DocNum = CylaLia.ProcessForce.API.Tools.SeriesConfiguration.SeriesTools.GetNextDocumentNumber(
                            "22", document.Series, this.Token);
                        document.BPL_IDAssignedToInvoice = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(this.Token, U_Warehouse);

                        if (type == ProcurmentDocumentType.Order)
                        {
                            document.CardCode = documentHeader;
                        }
                    }

                    // Item lines go only into the subcontractor's document, and only for external
                    // production.
                    if (U_ProdType == ProductionType.External && documentHeader == U_SubcontractorCode)
                    {
                        var poItems = Items.Where(P =>
                            P.U_SubRecepitItem == Enumerators.YesNoType.Yes && !string.IsNullOrEmpty(P.U_ItemCode))
                            .ToList();

                        // Unless ForceCreateProcurmentDocumentsForItems is set, the list is
                        // emptied, so the loop below writes no item lines.
                        if (!ForceCreateProcurmentDocumentsForItems)
                        {
                            poItems.Clear();
                        }

                        for (int i = 0; i < poItems.Count; i++)
                        {
                            var itemLine = poItems[i];

                            // A null entry stops this vendor's document with a translated error,
                            // which the catch below records.
                            if (itemLine == null)
                                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_SubCntrItemVal"), UdoName);

                            // Each pass fills the current line and then calls Lines.Add so the
                            // next pass writes a new row. newDocumentCreated records that the
                            // document now has at least one line.
                            document.Lines.ItemCode = itemLine.U_ItemCode;

                            // In the shared request every line names its vendor, because the
                            // header has no single vendor.
                            if (isSingleRequest)
                                document.Lines.LineVendor = documentHeader;

                            document.Lines.ShipDate = GetDeliveryDate(itemLine);
                            document.Lines.Quantity = itemLine.U_Result;
                            document.Lines.ProjectCode = itemLine.U_Project;
                            document.Lines.CostingCode = itemLine.U_OcrCode;
                            document.Lines.CostingCode2 = itemLine.U_OcrCode2;
                            document.Lines.CostingCode3 = itemLine.U_OcrCode3;
                            document.Lines.CostingCode4 = itemLine.U_OcrCode4;
                            document.Lines.CostingCode5 = itemLine.U_OcrCode5;

                            // Requests also need a required date and a vendor on each line, and
                            // the ship date is reused as the required date.
                            if (type == ProcurmentDocumentType.Request)
                            {
                                document.Lines.RequiredDate = document.Lines.ShipDate;
                                document.Lines.VendorNum = documentHeader;
                            }

                            // These user fields tie the line back to this manufacturing order and
                            // its source row. "IT" marks an item line, while resource lines below
                            // use "RS".
                            document.Lines.UserFields.Fields.Item("U_LineNum")
                                .Value = itemLine.U_LineNum;
                            document.Lines.UserFields.Fields.Item("U_DocEntry")
                                .Value = DocEntry.ToString();
                            document.Lines.UserFields.Fields.Item("U_DocNum").Value = DocNum.ToString();
                            document.Lines.UserFields.Fields.Item("U_ItemType").Value = "IT";
                            document.Lines.UserFields.Fields.Item("U_Revision")
                                .Value = itemLine.U_Revision;
                            document.Lines.UserFields.Fields.Item("U_RevisionName")
                                .Value = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(itemLine.U_ItemCode,
                                itemLine.U_Revision, this.Token);
                            document.Lines.Add();
                            newDocumentCreated = true;
                        }
                    }

                    // Read from configuration once per vendor. When it is "Y" in any case,
                    // resource lines take the routing quantity; otherwise each resource line
                    // orders 1.
                    bool handleQuantityOfResources = QueryManager
                        .ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_SubOprQty")
                        .Equals("Y", StringComparison.CurrentCultureIgnoreCase);

                    // Takes the resource codes mapped to this vendor, then every routing resource
                    // row with one of those codes, so a resource used on several operations yields
                    // one line per row.
                    var resources = subcontractingData.Where(p => p.Value.Item1 == documentHeader)
                        .Select(k => k.Key);
                    var resourceLists = RoutingOperationResources.Where(p => resources.Contains(p.U_RscCode));

                    if (ForceCreateProcurmentDocumentsForResources)
                    {
                        foreach (IManufacturingOrderRoutingOperationResources resource in resourceLists)
                        {
                            // The purchased item is the one set up for the resource in
                            // GetSubontractingData, and the line takes that item's default
                            // revision.
                            string itemCode = subcontractingData[resource.U_RscCode].Item2;

                            document.Lines.ItemCode = itemCode;

                            if (isSingleRequest)
                                document.Lines.LineVendor = documentHeader;

                            // The line ships on the resource's queue start date.
                            document.Lines.ShipDate = resource.U_QueueStartDate;
                            document.Lines.Quantity = handleQuantityOfResources ? resource.U_Qty : 1;

                            if (type == ProcurmentDocumentType.Request)
                            {
                                document.Lines.RequiredDate = document.Lines.ShipDate;
                                document.Lines.VendorNum = documentHeader;
                            }

                            document.Lines.UserFields.Fields.Item("U_LineNum")
                                .Value = resource.U_LineNum;
                            document.Lines.UserFields.Fields.Item("U_DocEntry")
                                .Value = DocEntry.ToString();
                            document.Lines.UserFields.Fields.Item("U_DocNum").Value = DocNum.ToString();
                            document.Lines.UserFields.Fields.Item("U_ItemType").Value = "RS";
                            CodeDescriptionContainer revision =
                                CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevision(Token, itemCode);
                            document.Lines.UserFields.Fields.Item("U_Revision")
                                .Value = revision.Code;
                            document.Lines.UserFields.Fields.Item("U_RevisionName")
                                .Value = revision.Description;
                            document.Lines.Add();
                            newDocumentCreated = true;
                        }
                    }

                    // For internal production the header dates are the earliest queue start among
                    // this vendor's resource rows. For external production they are the earliest
                    // of those starts and the order's required date, or just the required date
                    // when the vendor has no resource rows. Example: starts on days 5 and 9 with
                    // required day 7 give day 5.
                    if (U_ProdType == ProductionType.Internal)
                    {
                        var dueDate = resourceLists.Min(p => p.U_QueueStartDate);
                        document.RequriedDate = dueDate;
                        document.DocDueDate = dueDate;
                    }
                    else if (resourceLists.Any())
                    {
                        var dueDate = resourceLists.Select(p => p.U_QueueStartDate).Union(new[] {U_RequiredDate})
                            .Min();
                        document.DocDueDate = dueDate;
                        document.RequriedDate = dueDate;
                    }
                    else
                    {
                        document.DocDueDate = U_RequiredDate;
                        document.RequriedDate = U_RequiredDate;
                    }

                    // A per-vendor document is added only if it received a line, so a vendor whose
                    // lines were all suppressed produces neither a document nor an error.
                    if (!isSingleRequest && newDocumentCreated)
                    {
                        var addResult = document.Add();
                        // A nonzero result means failure. The company's last error text is joined
                        // with the reserved DocNum and the series name from NNM1 to form the
                        // message.
                        if (addResult != 0)
                        {
                            string errorDesc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetLastErrorDescription();
                            string seriesName = QueryManager.ExecuteSimpleQuery<string>(this.Token, "NNM1", "SeriesName",
                                "Series", document.Series);
                            errorList.Add(string.Format("{0}, DocNum: {1}, Series: {2} ({3})", errorDesc, document.DocNum,
                                seriesName,
                                document.Series));
                        }
                        else
                        {
                            // The key of the document just added is its entry, which is returned
                            // to the caller.
                            int documentEntry =
                                Convert.ToInt32(CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetNewObjectKey());
                            docEntries.Add(documentEntry);

                            // The status message is shown only for non-draft documents when the
                            // add-on runs in the client (UI and DI).
                            if (CylaLia.Core.Connection.ConnectionHolder.ConType ==
                                CylaLia.Core.Connection.ConnectionType.UIDI && !isDraft)
                            {
                                var documentType = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetNewObjectType();
                                string docNum = string.Empty;
                                // Object type "22" is looked up in OPOR and any other type in OPRQ
                                // to get the document number shown to the user.
                                if (documentType == "22")
                                {
                                    docNum = QueryManager
                                        .ExecuteSimpleQuery<int>(this.Token, "OPOR", "DocNum", "DocEntry", documentEntry)
                                        .ToString();
                                }
                                else
                                {
                                    docNum = QueryManager
                                        .ExecuteSimpleQuery<int>(this.Token, "OPRQ", "DocNum", "DocEntry", documentEntry)
                                        .ToString();
                                }

                                CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.SetText(
                                    CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_SubcontractingDocCreated", docNum), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Success);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception for one vendor is recorded and reported, and the loop continues
                    // with the next vendor. In request mode, lines already written for that vendor
                    // stay in the shared document.
                    errorList.Add(e.Message);
                    ExceptionHandler.RegisterError(
                        string.Format("Create subcontracting Document Failed: {0}"
                            , e.Message), true, e);
                }
            }

            // The shared request is added once after all vendors, whether or not any lines were
            // written, and it reports success or failure in the same way as the per-vendor
            // documents.
            if (isSingleRequest)
            {
                var addResult = document.Add();
                
                if (addResult != 0)
                {
                    string errorDesc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetLastErrorDescription();
                    string seriesName = QueryManager.ExecuteSimpleQuery<string>(this.Token, "NNM1", "SeriesName",
                        "Series", document.Series);
                    errorList.Add(string.Format("{0}, DocNum: {1}, Series: {2} ({3})", errorDesc, document.DocNum,
                        seriesName,
                        document.Series));
                }
                else
                {
                    int documentEntry = Convert.ToInt32(CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetNewObjectKey());
                    docEntries.Add(documentEntry);
                    
                    if (CylaLia.Core.Connection.ConnectionHolder.ConType ==
                        CylaLia.Core.Connection.ConnectionType.UIDI && !isDraft)
                    {
                        var documentType = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetNewObjectType();
                        string docNum = string.Empty;
                        if (documentType == "22")
                        {
                            docNum = QueryManager
                                .ExecuteSimpleQuery<int>(this.Token, "OPOR", "DocNum", "DocEntry", documentEntry)
                                .ToString();
                        }
                        else
                        {
                            docNum = QueryManager
                                .ExecuteSimpleQuery<int>(this.Token, "OPRQ", "DocNum", "DocEntry", documentEntry)
                                .ToString();
                        }

                        CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.SetText(
                            CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_SubcontractingDocCreated", docNum), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Success);
                    }
                }
            }

            return docEntries;
        }


        /// <summary>
        /// Picks the ship date for an item line from the U_PoExMoDlDt setting, which is read on
        /// every call. "PS" uses the item's start date, "PE" its end date, and any other value,
        /// unset included, the order's required date.
        /// </summary>
        private DateTime GetDeliveryDate(IManufacturingOrderItems itemLine)
        {
            string setting = QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_PoExMoDlDt");
            switch (setting)
            {
                case "PS":
                    return itemLine.U_StartDate;
                case "PE":
                    return itemLine.U_EndDate;
                default:
                    return U_RequiredDate;
            }
        }


        /// <summary>
        /// Maps each resource code to a tuple of vendor code, item code and quantity. Only filled
        /// rows of subcontractor type are used, and when a code appears on several rows the first
        /// row's quantity is kept.
        /// </summary>
        private Dictionary<string, Tuple<string, string, double>> GetSubontractingData()
        {
            var resources = new Dictionary<string, Tuple<string, string, double>>();

            foreach (var row in RoutingOperationResources.Where(p =>
                    ((ManufacturingOrderRoutingOperationResources) p).IsRowFilled() &&
                    p.U_RscType == Enumerators.ResourceType.Subcontractor))
            {
                if (!resources.ContainsKey(row.U_RscCode))
                {
                    resources.Add(row.U_RscCode, new Tuple<string, string, double>(string.Empty, string.Empty, row.U_Qty));
                }
            }

            // With no subcontractor resources the lookup query is skipped.
            if (resources.Count == 0)
            {
                return resources;
            }

            // One query reads the vendor and item for all collected codes at once through an IN
            // list. Codes without a row in that table keep empty vendor and item codes and so fall
            // under an empty vendor header.
            var qm = new QueryManager
            {
                SimpleTableName = "@CT_PF_ORSC"
            };
            qm.SetSimpleWhereFields("U_RscCode");
            qm.SetSimpleResultFields("U_RscCode", "U_VendorCode", "U_ItemCode");

            using (var resultSet = qm.ExecuteSimpleParameters(this.Token, QueryManager.GenerateSqlInStatment(resources.Keys)))
            {
                while (!resultSet.EoF)
                {
                    var resource = resultSet.Fields.Item("U_RscCode").Value;
                    var vendorCode = resultSet.Fields.Item("U_VendorCode").Value;
                    var itemCode = resultSet.Fields.Item("U_ItemCode").Value;
                    // The quantity from the routing row is carried over, since only the vendor and
                    // item come from the table.
                    double qty = resources[resource].Item3;

                    resources[resource] = new Tuple<string, string, double>(vendorCode, itemCode, qty);
                    resultSet.MoveNext();
                }
            }

            return resources;
        }

        /// <summary>
        /// Throws a translated UDOException when the yield is zero; any other value, negative
        /// included, passes.
        /// </summary>
        private void ValidateYield()
        {
            if (U_Yield == 0)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_YieldCannotBeZero"), UDOCode);
            }
        }
    }
}
