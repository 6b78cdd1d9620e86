/*
 * Answers an HTTP POST that searches one kind of business document and returns the matching
 * document headers. Post reads the document type from the posted Conditions and builds a SELECT
 * DISTINCT over that type's header table, using the header columns and aliases that GetColumns
 * lists. GetWhereStatement turns the filters into SQL text: ColumnName maps each logical filter to
 * the physical column for that document type, and the small *WhereStatement helpers,
 * getWarehousesStatement and getWhereStmtForWarehousesForLines render the pieces that
 * AddWhereCondition joins with AND. When warehouse or item filters need line data,
 * GetWhereStatement also returns a lines JOIN through its out parameter, and Post places that JOIN
 * before the WHERE text. The finished SQL runs through QueryManager under the session token, and
 * the recordset comes back as XML converted to an object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.Core.DI.Database;
using CylaLia.AppEngine.MRPPlugin.Tools;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using System.Text;

namespace CylaLia.AppEngine.MRPPlugin.Controllers.Api
{

    /// <summary>
    /// Secured Web API controller. It keeps no fields, so each request builds its SQL entirely from
    /// the posted model.
    /// </summary>
    public class MRPDocumentsController : AppEngineSecureController
    {
        /// <summary>
        /// Logical filter and column keys, resolved per document type by ColumnName. From MORStatus
        /// on the values are implicit and continue after PaidSum, so MORStatus is 20 and
        /// LineQuantity is 31. DeliveryDate, PostingDate and DueDate all resolve to the same
        /// DocDueDate column.
        /// </summary>
        public enum Parameters
        {
            RequesterType = 0,
            DocNum = 1,
            Requester = 2,
            BPCode = 3,
            RequiredDate = 4,
            DeliveryDate = 5,
            Project = 6,
            PostingDate = 7,

            DocumentDate = 8,
            StartDate = 9,
            EndDate = 10,
            DueDate = 11,
            TotalAmount = 12,
            BalanceDue = 13,
            PlannedQuantity = 14,
            FromWarehouse = 15,
            ToWarehouse = 16,
            ApprovedOrdersOnly = 17,
            ReleasedOnly = 18,
            PaidSum = 19,

            MORStatus,
            DocStatus,
            BpType,
            HeaderItemCode,
            HeaderWarehouse,
            HeaderRevision,


            LinesItemCode,
            LinesRevision,
            LinesWarehouse,
            LinesFromWarehouse,
            LinesStatus,
            LineQuantity
        }

        /// <summary>
        /// Request body for Post. Each From/To pair is an inclusive range, and a missing bound
        /// leaves that side open. When AllWarehouses is false, SupplyWarehouses and
        /// DemandWarehouses must both be non-null, because GetWhereStatement reads their Count
        /// without a null check. Items is only read when AllItems is false.
        /// </summary>
        public class Conditions
        {
            public DocumentType DocumentType { get; set; }

            public int? RequesterType { get; set; }
            public int? DocNumFrom { get; set; }
            public int? DocNumTo { get; set; }
            public string RequesterFrom { get; set; }
            public string RequesterTo { get; set; }
            public string BPCodeFrom { get; set; }
            public string BPCodeTo { get; set; }
            public DateTime? RequiredDateFrom { get; set; }
            public DateTime? RequiredDateTo { get; set; }
            public DateTime? DeliveryDateFrom { get; set; }
            public DateTime? DeliveryDateTo { get; set; }
            public string ProjectFrom { get; set; }
            public string ProjectTo { get; set; }
            public DateTime? PostingDateFrom { get; set; }
            public DateTime? PostingDateTo { get; set; }
            public DateTime? DocumentDateFrom { get; set; }
            public DateTime? DocumentDateTo { get; set; }
            public DateTime? StartDateFrom { get; set; }
            public DateTime? StartDateTo { get; set; }
            public DateTime? EndDateFrom { get; set; }
            public DateTime? EndDateTo { get; set; }
            public DateTime? DueDateFrom { get; set; }
            public DateTime? DueDateTo { get; set; }
            public decimal? TotalAmountFrom { get; set; }
            public decimal? TotalAmountTo { get; set; }
            public decimal? BalanceDueFrom { get; set; }
            public decimal? BalanceDueTo { get; set; }
            public decimal? PlannedQuantityFrom { get; set; }
            public decimal? PlannedQuantityTo { get; set; }
            public string FromWarehouseFrom { get; set; }
            public string FromWarehouseTo { get; set; }
            public string ToWarehouseFrom { get; set; }
            public string ToWarehouseTo { get; set; }
            public bool ApprovedOrdersOnly { get; set; }
            public bool ReleasedOnly { get; set; }
            public bool AllItems { get; set; }
            public bool AllWarehouses { get; set; }
            public List<ConditionItem> Items { get; set; }

            public List<string> SupplyWarehouses { get; set; }
            public List<string> DemandWarehouses { get; set; }

        }



        /// <summary>
        /// One item/revision pair to match on document lines. A null Revision is concatenated as an
        /// empty string, so it matches lines whose revision is the empty string.
        /// </summary>
        public class ConditionItem
        {
            public string ItemCode { get; set; }
            public string Revision { get; set; }
        }

        /// <summary>
        /// Document kinds that can be searched. The numeric order matters: ColumnName uses range
        /// comparisons for LinesStatus and LinesRevision, so inserting or renumbering members
        /// changes which types those columns apply to.
        /// </summary>
        public enum DocumentType
        {
            purchaseRequest = 0,
            purchaseQuotation = 1,
            purchaseOrders = 2,
            blanketPurchaseAgreements = 3,
            salesQuotations = 4,
            salesOrders = 5,
            blanketSalesAgreements = 6,
            manufacturingOrders = 7,
            inventoryTransferRequests = 8,
            reserveInvoices = 9,
        }
        /// <summary>
        /// Builds the SQL as SELECT DISTINCT, then the aliased header columns, then FROM with the
        /// quoted header table and alias H, then the optional lines JOIN, then the optional WHERE.
        /// For example, for salesOrders it starts with SELECT DISTINCT H."DocEntry" AS
        /// "U_DocEntry",H."DocNum" AS "DocumentNumber",... FROM "ORDR" H. Any exception, including
        /// one thrown for an unknown DocumentType, surfaces as an AppEngineException carrying only
        /// the message.
        /// </summary>
        [HttpPost]
        public IHttpActionResult Post([FromBody]Conditions model)
        {
            try
            {
                QueryManager qm = new QueryManager();

                var d = model.DocumentType;
                // The table name is wrapped in double quotes so that identifiers containing '@',
                // such as the manufacturing-order table, stay valid. H is the alias that every
                // header column reference uses.
                var header = string.Format(" \"{0}\" H ", ObjectTableName(d));
                // GetColumns returns null for a DocumentType value outside the switch, and the
                // foreach below then throws. The catch block converts that into an
                // AppEngineException.
                var Columns = GetColumns(d);
                // DISTINCT matters because the lines JOIN can produce one row per matching line,
                // while only H columns are selected. Without it, a document with several matching
                // lines would appear several times.
                StringBuilder sb = new StringBuilder("SELECT DISTINCT ");
                foreach (var column in Columns)
                {
                    sb.Append("H.\"" + column.Key + "\" AS \"" + column.Value + "\",");
                }
                // Drops the trailing comma left by the loop. This relies on GetColumns returning
                // at least one column, which holds for every document type it handles.
                sb.Remove(sb.Length - 1, 1);

                sb.Append(" FROM " + header + " ");

                string join;
                // GetWhereStatement returns the WHERE text, or null, and sets join to a JOIN
                // clause or null. The JOIN must be appended before the WHERE for the SQL to be
                // valid, which is why this order is kept.
                var whereStm = GetWhereStatement(d, model, out join);
                if (!string.IsNullOrWhiteSpace(join))
                    sb.Append(" " + join + " ");
                if (!string.IsNullOrWhiteSpace(whereStm))
                    sb.Append(whereStm);

                var company = Session.GetCompany<IProcessForceCompany>();
                qm.CommandText = sb.ToString();

                object retValue = null;


                // The using block disposes the recordset once its XML has been read.
                using (CylaLia.Core.DI.Database.CTRecordset rs = qm.Execute(Session.Token))
                {
                    retValue = retValue = Tools.Tools.CommonTools.XmlToObject(rs.GetAsXML());

                }

                // The converted object becomes the body of a 200 OK response.
                return Ok(retValue);
            }
            catch (Exception ex)
            {
                // Only the message text is kept. The original exception type, stack trace and
                // inner exception are not passed on.
                throw new AppEngineException(ex.Message);
            }

        }

        /// <summary>
        /// Maps a document type to its header table. Both blanket agreement types share one table
        /// and are told apart by the BpType filter in GetWhereStatement. Types outside the switch
        /// yield null.
        /// </summary>
        private string ObjectTableName(DocumentType objectCode)
        {
            switch (objectCode)
            {
                case DocumentType.purchaseRequest:
                    return "OPRQ";
                case DocumentType.purchaseQuotation:
                    return "OPQT";
                case DocumentType.purchaseOrders:
                    return "OPOR";
                case DocumentType.blanketPurchaseAgreements:
                    return "OOAT";
                case DocumentType.blanketSalesAgreements:
                    return "OOAT";
                case DocumentType.salesQuotations:
                    return "OQUT";
                case DocumentType.salesOrders:
                    return "ORDR";
                case DocumentType.manufacturingOrders:
                    return "@CT_PF_OMOR";
                case DocumentType.inventoryTransferRequests:
                    return "OWTQ";
                case DocumentType.reserveInvoices:
                    return "OINV";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the JOIN that exposes document lines under alias L. Standard documents join on
        /// DocEntry, and blanket agreements join agreement lines on AgrNo = AbsID. Manufacturing
        /// orders inner-join one line table as L and left-join two more as L2 and L3, so an order
        /// without L rows is excluded whenever this JOIN is used, while missing L2 or L3 rows still
        /// leave the order in the result.
        /// </summary>
        private string ObjectLinesJOINStatement(DocumentType objectCode)
        {
            switch (objectCode)
            {
                case DocumentType.purchaseRequest:
                    return " INNER JOIN PRQ1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.purchaseQuotation:
                    return " INNER JOIN PQT1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.purchaseOrders:
                    return " INNER JOIN POR1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.blanketPurchaseAgreements:
                case DocumentType.blanketSalesAgreements:
                    return " INNER JOIN OAT1 L ON L.\"AgrNo\" = H.\"AbsID\" ";
                case DocumentType.salesQuotations:
                    return " INNER JOIN QUT1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.salesOrders:
                    return " INNER JOIN RDR1 L ON L.\"DocEntry\" = H.\"DocEntry\"";
                case DocumentType.manufacturingOrders:
                    return " INNER JOIN \"@CT_PF_MOR3\" L ON L.\"DocEntry\" = H.\"DocEntry\" LEFT OUTER JOIN \"@CT_PF_MOR1\" L2 ON L2.\"DocEntry\" = H.\"DocEntry\" LEFT OUTER JOIN \"@CT_PF_MOR4\" L3 ON L3.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.inventoryTransferRequests:
                    return " INNER JOIN WTQ1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                case DocumentType.reserveInvoices:
                    return " INNER JOIN INV1 L ON L.\"DocEntry\" = H.\"DocEntry\" ";
                default:
                    return null;
            }

        }

        /// <summary>
        /// Resolves a logical parameter to a qualified column for the given document type, such as
        /// (salesOrders, LinesWarehouse, "L") giving L."WhsCode". The result is null when the type
        /// has no such column. Callers pass "L", "L2" or "L3" to target the joined line tables, and
        /// the default "H" targets the header.
        /// </summary>
        private string ColumnName(DocumentType dt, Parameters prm, string prefix = "H")
        {
            string ret = null;
            switch (prm)
            {
                // The Confirmed flag exists only for sales and purchase orders. Other types get
                // null here.
                case Parameters.ApprovedOrdersOnly:
                    if (dt == DocumentType.salesOrders || dt == DocumentType.purchaseOrders)
                        ret = "Confirmed";
                    break;
                case Parameters.BPCode:
                    if (dt == DocumentType.blanketPurchaseAgreements || dt == DocumentType.blanketSalesAgreements)
                        ret = "BpCode";
                    else if (dt != DocumentType.manufacturingOrders)
                        ret = "CardCode";
                    break;
                case Parameters.DeliveryDate:
                // Delivery, posting and due date filters all map to DocDueDate. Manufacturing
                // orders and blanket agreements get null.
                case Parameters.PostingDate:
                case Parameters.DueDate:
                    if (dt != DocumentType.manufacturingOrders && dt != DocumentType.blanketPurchaseAgreements && dt != DocumentType.blanketSalesAgreements)
                        ret = "DocDueDate";
                    break;
                // Blanket agreements number their documents in Number, and every other type uses
                // DocNum.
                case Parameters.DocNum:
                    if (dt == DocumentType.blanketSalesAgreements || dt == DocumentType.blanketPurchaseAgreements)
                        ret = "Number";
                    else
                        ret = "DocNum";
                    break;
                case Parameters.DocumentDate:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "TaxDate";
                            break;
                    }
                    break;
                // The two ifs do not overlap: blanket agreements use StartDate and manufacturing
                // orders use U_PlannedStartDate. Any other type gets null.
                case Parameters.StartDate:
                    if (dt == DocumentType.blanketPurchaseAgreements || dt == DocumentType.blanketSalesAgreements)
                        ret = "StartDate";
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_PlannedStartDate";
                    break;
                case Parameters.EndDate:
                    if (dt == DocumentType.blanketPurchaseAgreements || dt == DocumentType.blanketSalesAgreements)
                        ret = "EndDate";
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_PlannedEndDate";
                    break;
                case Parameters.HeaderWarehouse:
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_Warehouse";
                    break;
                // Only inventory transfer requests have header from/to warehouses: Filler for the
                // source and ToWhsCode for the destination.
                case Parameters.FromWarehouse:
                    if (dt == DocumentType.inventoryTransferRequests)
                        ret = "Filler";
                    break;
                case Parameters.ToWarehouse:
                    if (dt == DocumentType.inventoryTransferRequests)
                        ret = "ToWhsCode";
                    break;
                case Parameters.PaidSum:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "PaidSum";
                            break;
                    }
                    break;
                // The line quantity column feeds the sign tests in
                // getWhereStmtForWarehousesForLines. It is Quantity on standard lines, U_Result on
                // manufacturing-order lines and PlanQty on blanket-agreement lines.
                case Parameters.LineQuantity:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "Quantity";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_Result";
                            break;
                        case DocumentType.blanketPurchaseAgreements:
                        case DocumentType.blanketSalesAgreements:
                            ret = "PlanQty";
                            break;

                    }
                    break;
                case Parameters.PlannedQuantity:
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_Quantity";
                    break;

                case Parameters.Project:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "Project";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_Project";
                            break;
                    }
                    break;
                // ReleasedOnly and MORStatus both map to the manufacturing-order status column.
                // For every other type ReleasedOnly yields null, and GetWhereStatement then skips
                // that filter.
                case Parameters.ReleasedOnly:
                case Parameters.MORStatus:
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_Status";
                    break;
                case Parameters.RequiredDate:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "ReqDate";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_RequiredDate";
                            break;

                    }
                    break;
                case Parameters.Requester:
                    if (dt == DocumentType.purchaseRequest)
                        ret = "Requester";
                    break;
                case Parameters.RequesterType:
                    if (dt == DocumentType.purchaseRequest)
                        ret = "ReqType";
                    break;
                case Parameters.TotalAmount:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "DocTotal";
                            break;

                    }
                    break;
                // Header status is DocStatus on standard documents, Status on blanket agreements
                // and U_Status on manufacturing orders. GetWhereStatement compares these with
                // different code lists.
                case Parameters.DocStatus:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "DocStatus";
                            break;
                        case DocumentType.blanketPurchaseAgreements:
                        case DocumentType.blanketSalesAgreements:
                            ret = "Status";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_Status";
                            break;
                    }
                    break;
                case Parameters.BpType:
                    if (dt == DocumentType.blanketPurchaseAgreements || dt == DocumentType.blanketSalesAgreements)
                        ret = "BpType";
                    break;
                case Parameters.HeaderItemCode:
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_ItemCode";
                    break;
                case Parameters.HeaderRevision:
                    if (dt == DocumentType.manufacturingOrders)
                        ret = "U_Revision";
                    break;

                case Parameters.LinesItemCode:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.blanketPurchaseAgreements:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.blanketSalesAgreements:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "ItemCode";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_ItemCode";
                            break;

                    }

                    break;
                case Parameters.LinesStatus:
                    // The two ranges cover every type except manufacturingOrders (7), which has no
                    // line status column here.
                    if ((dt >= DocumentType.purchaseRequest && dt <= DocumentType.blanketSalesAgreements) || (dt >= DocumentType.inventoryTransferRequests && dt <= DocumentType.reserveInvoices))
                        ret = "LineStatus";
                    break;
                case Parameters.LinesRevision:
                    // The range spans every DocumentType, so every type gets U_Revision as the
                    // line revision column.
                    if (dt >= DocumentType.purchaseRequest && dt <= DocumentType.reserveInvoices)
                        ret = "U_Revision";
                    break;
                case Parameters.LinesWarehouse:
                    switch (dt)
                    {
                        case DocumentType.purchaseRequest:
                        case DocumentType.purchaseQuotation:
                        case DocumentType.purchaseOrders:
                        case DocumentType.salesQuotations:
                        case DocumentType.salesOrders:
                        case DocumentType.inventoryTransferRequests:
                        case DocumentType.reserveInvoices:
                            ret = "WhsCode";
                            break;
                        case DocumentType.manufacturingOrders:
                            ret = "U_WhsCode";
                            break;

                    }

                    break;
                // Only inventory transfer request lines have a separate source warehouse column,
                // FromWhsCod.
                case Parameters.LinesFromWarehouse:
                    if (dt == DocumentType.inventoryTransferRequests)
                        ret = "FromWhsCod";
                    break;
            }

            // The prefix and quotes are added only when a column was found, so an unsupported
            // combination stays null rather than becoming something like H."".
            if (!string.IsNullOrEmpty(ret))
                ret = prefix + ".\"" + ret + "\"";

            return ret;
        }

        /// <summary>
        /// Builds the WHERE clause from the model and outputs any lines JOIN through join. Header
        /// filters come first and are ANDed. After them, a warehouse filter and either an
        /// open-status filter or a per-item filter are required. If warehouse or item input is
        /// missing, or AllWarehouses is true, the method returns WHERE 1=0, so the query returns no
        /// rows.
        /// </summary>
        private string GetWhereStatement(DocumentType document, Conditions cm, out string join)
        {
            // whereBuffer already holds WHERE, and noConditions stays true until AddWhereCondition
            // appends the first non-blank condition. From then on, each later condition is
            // prefixed with AND.
            StringBuilder whereBuffer = new StringBuilder(" WHERE ");
            bool noConditions = true;
            // Adds a Confirmed = 'Y' test. The column comes from ColumnName, which resolves it
            // only for sales and purchase orders.
            if (cm.ApprovedOrdersOnly)
            {
                whereBuffer.Append(" " + ColumnName(document, Parameters.ApprovedOrdersOnly) + " = 'Y' ");
                noConditions = false;
            }



            // The balance due is computed as document total minus paid sum, since neither table
            // has a column for it. An empty string means no balance filter, and AddWhereCondition
            // then ignores it.
            var balStament = string.Empty;
            if (cm.BalanceDueTo.HasValue)
            {
                if (cm.BalanceDueFrom.HasValue)
                {
                    // Example: From=10 and To=50 gives "((H."DocTotal" - H."PaidSum") >= 10 AND
                    // (H."DocTotal" - H."PaidSum") <= 50)". Decimals are formatted with the
                    // invariant culture.
                    balStament = string.Format(CultureInfo.InvariantCulture, " (({0} - {1}) >= {2} ", ColumnName(document, Parameters.TotalAmount), ColumnName(document, Parameters.PaidSum), cm.BalanceDueFrom);
                    balStament += string.Format(CultureInfo.InvariantCulture, " AND ({0} - {1}) <= {2}) ", ColumnName(document, Parameters.TotalAmount), ColumnName(document, Parameters.PaidSum), cm.BalanceDueTo);

                }
                else
                {
                    // With only an upper bound, for example To=50, the condition is (H."DocTotal"
                    // - H."PaidSum") <= 50.
                    balStament = string.Format(CultureInfo.InvariantCulture, " ({0} - {1}) <= {2} ", ColumnName(document, Parameters.TotalAmount), ColumnName(document, Parameters.PaidSum), cm.BalanceDueTo);
                }
            }
            else if (cm.BalanceDueFrom.HasValue)
            {
                // With only a lower bound, for example From=10, the condition is (H."DocTotal" -
                // H."PaidSum") >= 10.
                balStament = string.Format(CultureInfo.InvariantCulture, " ({0} - {1}) >= {2} ", ColumnName(document, Parameters.TotalAmount), ColumnName(document, Parameters.PaidSum), cm.BalanceDueFrom);

            }


            AddWhereCondition(ref whereBuffer, ref noConditions, balStament);

            // Both blanket agreement types read the same table, so the business partner type
            // separates them: 'S' for purchase agreements and 'C' for sales agreements.
            if (document == DocumentType.blanketPurchaseAgreements)
                AddWhereCondition(ref whereBuffer, ref noConditions, " " + ColumnName(document, Parameters.BpType) + " = 'S' ");

            if (document == DocumentType.blanketSalesAgreements)
                AddWhereCondition(ref whereBuffer, ref noConditions, " " + ColumnName(document, Parameters.BpType) + " = 'C' ");

            // Each range helper returns an empty string when both bounds are unset, and
            // AddWhereCondition skips it. A filter left empty in the model therefore adds nothing.
            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.BPCode), cm.BPCodeFrom, cm.BPCodeTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.DeliveryDate), cm.DeliveryDateFrom, cm.DeliveryDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, IntWhereStatement(ColumnName(document, Parameters.DocNum), cm.DocNumFrom, cm.DocNumTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.DocumentDate), cm.DocumentDateFrom, cm.DocumentDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.PostingDate), cm.PostingDateFrom, cm.PostingDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.StartDate), cm.StartDateFrom, cm.StartDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.EndDate), cm.EndDateFrom, cm.EndDateTo));

            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.DueDate), cm.DueDateFrom, cm.DueDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DateWhereStatement(ColumnName(document, Parameters.RequiredDate), cm.RequiredDateFrom, cm.RequiredDateTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.Project), cm.ProjectFrom, cm.ProjectTo));

            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.FromWarehouse), cm.FromWarehouseFrom, cm.FromWarehouseTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.ToWarehouse), cm.ToWarehouseFrom, cm.ToWarehouseTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.ToWarehouse), cm.ToWarehouseFrom, cm.ToWarehouseTo));

            // Release filtering applies only when the type has a status column, which here means
            // manufacturing orders. For those it requires the status 'RL'.
            if (cm.ReleasedOnly)
            {
                var relColName = ColumnName(document, Parameters.ReleasedOnly);
                if (!string.IsNullOrWhiteSpace(relColName))
                    AddWhereCondition(ref whereBuffer, ref noConditions, " " + relColName + " = 'RL' ");
            }

            //Decimal type conditions
            AddWhereCondition(ref whereBuffer, ref noConditions, DecimalWhereStatement(ColumnName(document, Parameters.TotalAmount), cm.TotalAmountFrom, cm.TotalAmountTo));
            AddWhereCondition(ref whereBuffer, ref noConditions, DecimalWhereStatement(ColumnName(document, Parameters.PlannedQuantity), cm.PlannedQuantityFrom, cm.PlannedQuantityTo));

            //Other
            AddWhereCondition(ref whereBuffer, ref noConditions, StringWhereStatement(ColumnName(document, Parameters.Requester), cm.RequesterFrom, cm.RequesterTo));

            // The nullable int is formatted into the SQL directly, for example ReqType = 12, where
            // 12 is an arbitrary value.
            if (cm.RequesterType.HasValue)
                AddWhereCondition(ref whereBuffer, ref noConditions, string.Format(" {0} = {1} ", ColumnName(document, Parameters.RequesterType), cm.RequesterType));

            // The warehouse section sets these strings. linesWhs is the condition on alias L, the
            // two ManOrder strings cover L2 and L3, whsHeader covers the header warehouse, and
            // warehousesStatement holds the demand-warehouse list.
            join = null;
            string linesWhs = null;
            string linesWhsFromManOrder = null;
            string linesWhsToManOrder = null;
            string whsHeader = null;
            string warehousesStatement = null;

            if (!cm.AllWarehouses)
            {
                // At least one supply or demand warehouse is required. Otherwise the else branch
                // returns WHERE 1=0.
                if (cm.SupplyWarehouses.Count > 0 || cm.DemandWarehouses.Count > 0)
                {
                    // The lines JOIN is needed here because every warehouse test below reads
                    // columns of alias L, L2 or L3.
                    if (join == null)
                        join = ObjectLinesJOINStatement(document);

                    // colWhsNameDemand holds the line warehouse column and colWhsNameMan the
                    // manufacturing header warehouse. Despite their names, colQuantity holds the
                    // line source-warehouse column and colWhsNameSupply holds the line quantity
                    // column.
                    var colWhsNameDemand = ColumnName(document, Parameters.LinesWarehouse, "L");
                    var colWhsNameMan = ColumnName(document, Parameters.HeaderWarehouse, "H");
                    var colQuantity = ColumnName(document, Parameters.LinesFromWarehouse, "L");
                    var colWhsNameSupply = ColumnName(document, Parameters.LineQuantity, "L");

                    if (cm.DemandWarehouses.Count > 0)
                    {
                        // For transfer requests, demand warehouses are matched against the line
                        // source warehouse. Every other type uses the line warehouse.
                        if (document == DocumentType.inventoryTransferRequests)
                            warehousesStatement = getWarehousesStatement(cm.DemandWarehouses, colQuantity);
                        else
                            warehousesStatement = getWarehousesStatement(cm.DemandWarehouses, colWhsNameDemand);
                    }

                    if (cm.SupplyWarehouses.Count > 0)
                    {
                        // For manufacturing orders, supply warehouses are also matched against the
                        // header warehouse. That match is stored separately in whsHeader.
                        if (document == DocumentType.manufacturingOrders)
                            whsHeader = getWarehousesStatement(cm.SupplyWarehouses, colWhsNameMan);

                        linesWhs = getWarehousesStatement(cm.SupplyWarehouses, colWhsNameDemand);
                    }

                    // Transfer request lines match on warehouse alone, with no quantity sign.
                    // Either the demand (source) match or the supply (line warehouse) match is
                    // enough.
                    if (document == DocumentType.inventoryTransferRequests)
                    {
                        // When there is no demand statement, linesWhs keeps the supply statement
                        // built above.
                        if (string.IsNullOrEmpty(warehousesStatement))
                        {
                            linesWhs = linesWhs;
                        }
                        else if (string.IsNullOrEmpty(linesWhs))
                        {
                            linesWhs = warehousesStatement;
                        }
                        else
                        {
                            // With both lists, for example demand W1 and supply W2, this gives a
                            // condition where either L."FromWhsCod"='W1' or L."WhsCode"='W2' is
                            // true.
                            linesWhs = "(  " + warehousesStatement + "   OR " + linesWhs + " )";
                        }
                    }
                    else if (document == DocumentType.blanketPurchaseAgreements || document == DocumentType.blanketSalesAgreements)
                    {
                        // For blanket agreements the warehouse lists only open this branch. The
                        // condition just requires a positive planned quantity on the line, and
                        // neither list is matched against any column.
                        linesWhs = "(  ( " + colWhsNameSupply + " > 0 ) )";
                    }
                    else if (document == DocumentType.manufacturingOrders)
                    {
                        // Manufacturing orders test L2 and L3 with their own warehouse and
                        // quantity columns. Both lists are rendered for each alias.
                        var loWhsNameMan1 = ColumnName(document, Parameters.LinesWarehouse, "L2");
                        var loWhsNameMan2 = ColumnName(document, Parameters.LinesWarehouse, "L3");
                        var qtyColMan1 = ColumnName(document, Parameters.LineQuantity, "L2");
                        var qtyColMan2 = ColumnName(document, Parameters.LineQuantity, "L3");

                        string whsLoSuppStmt1 = null;

                        string whsLoSuppStmt2 = null;

                        string whsLoDemStmt1 = null;

                        string whsLoDemStmt2 = null;

                        if (cm.SupplyWarehouses.Count > 0)
                        {
                            whsLoSuppStmt1 = getWarehousesStatement(cm.SupplyWarehouses, loWhsNameMan1);
                            whsLoSuppStmt2 = getWarehousesStatement(cm.SupplyWarehouses, loWhsNameMan2);
                        }
                        if (cm.DemandWarehouses.Count > 0)
                        {
                            whsLoDemStmt1 = getWarehousesStatement(cm.DemandWarehouses, loWhsNameMan1);
                            whsLoDemStmt2 = getWarehousesStatement(cm.DemandWarehouses, loWhsNameMan2);
                        }

                        // The L lines are evaluated as non-supply: positive U_Result matches
                        // demand warehouses and negative matches supply warehouses. L2 and L3 are
                        // evaluated as supply, which reverses those signs.
                        linesWhs = getWhereStmtForWarehousesForLines(false, warehousesStatement, linesWhs, colWhsNameSupply);
                        linesWhsFromManOrder = getWhereStmtForWarehousesForLines(true, whsLoDemStmt1, whsLoSuppStmt1, qtyColMan1);
                        linesWhsToManOrder = getWhereStmtForWarehousesForLines(true, whsLoDemStmt2, whsLoSuppStmt2, qtyColMan2);

                    }
                    else
                    {
                        // Purchase documents count as supply, and sales quotations, sales orders
                        // and reserve invoices do not. For example, a purchase order with supply
                        // warehouse W1 gives ( L."Quantity" > 0 AND ( L."WhsCode"='W1' ) ).
                        linesWhs = getWhereStmtForWarehousesForLines(IsSupply(document), warehousesStatement, linesWhs, colWhsNameSupply);
                    }
                }

                else
                {
                    // An early return drops the header conditions gathered so far. WHERE 1=0
                    // matches nothing, so the response contains no rows.
                    return " WHERE 1=0 ";
                }


            }
            else
            {
                // Setting AllWarehouses to true also leads to WHERE 1=0, so the query returns no
                // rows.
                return " WHERE 1=0 ";
            }


            // With AllItems set, any open document passes, subject to the warehouse condition.
            // Open means status 'A' for blanket agreements, one of OP, ST, SC or RL for
            // manufacturing orders, and 'O' for everything else.
            if (cm.AllItems)
            {
                string[] docStatus;

                switch (document)
                {
                    case DocumentType.blanketPurchaseAgreements:
                    case DocumentType.blanketSalesAgreements:
                        docStatus = new string[] { "A" };
                        break;
                    case DocumentType.manufacturingOrders:
                        docStatus = new string[] { "OP", "ST", "SC", "RL" };
                        break;
                    default:
                        docStatus = new string[] { "O" };
                        break;
                }

                StringBuilder statusStatement = new StringBuilder();
                // Several statuses become an IN list. For manufacturing orders this gives
                // H."U_Status" IN  ( 'OP', 'ST', 'SC', 'RL') . A single status becomes an equality
                // such as H."DocStatus" = 'O'.
                if (docStatus.Length > 1)
                {
                    statusStatement.Append(" ( ");
                    for (int i = 0; i < docStatus.Length; i++)
                    {
                        statusStatement.Append("'" + docStatus[i] + "'");
                        if (i < docStatus.Length - 1)
                            statusStatement.Append(", ");
                        else
                            statusStatement.Append(") ");
                    }

                    AddWhereCondition(ref whereBuffer, ref noConditions, " " + ColumnName(document, Parameters.DocStatus) + " IN " + statusStatement.ToString() + " ");
                }
                else
                {
                    AddWhereCondition(ref whereBuffer, ref noConditions, " " + ColumnName(document, Parameters.DocStatus) + " = '" + docStatus[0] + "' ");
                }

                if (!string.IsNullOrWhiteSpace(linesWhs))
                {
                    if (document == DocumentType.manufacturingOrders)
                    {

                        // For manufacturing orders the warehouse match can come from any source:
                        // the header, L, L2 or L3. These are ORed inside one parenthesised group,
                        // for example (whsHeader OR linesWhs OR L2 test OR L3 test).
                        string str = "(" + linesWhs + " ";
                        if (!string.IsNullOrEmpty(whsHeader))
                            str = "(" + whsHeader + " OR " + linesWhs + " ";


                        if (!string.IsNullOrEmpty(linesWhsFromManOrder))
                            str = str + " OR " + linesWhsFromManOrder;


                        if (!string.IsNullOrEmpty(linesWhsToManOrder))
                            str = str + " OR " + linesWhsToManOrder;
                        str += ")";
                        AddWhereCondition(ref whereBuffer, ref noConditions, str);
                    }
                    else
                        AddWhereCondition(ref whereBuffer, ref noConditions, linesWhs);
                }
            }
            else
            {
                // Without AllItems, at least one item must be given. Otherwise no rows are
                // returned.
                if (cm.Items == null || cm.Items.Count == 0)
                    return " WHERE 1=0 ";

                // join is already set at this point, because execution only reaches here after the
                // warehouse branch has assigned it.
                if (join == null)
                    join = ObjectLinesJOINStatement(document);

                string[] docStatus;
                // This branch uses line status 'O' for every type except manufacturing orders,
                // including blanket agreements, which the AllItems branch matches on header status
                // 'A'.
                if (document == DocumentType.manufacturingOrders)
                    docStatus = new string[] { "OP", "ST", "SC", "RL" };
                else
                    docStatus = new string[] { "O" };
                // The status text always takes the IN form, for example IN ( 'O') for one status.
                // It is appended after a status column name below.
                StringBuilder statusStatement = new StringBuilder();
                if (docStatus.Length != 0)
                {
                    statusStatement.Append(" IN ( ");
                    for (int i = 0; i < docStatus.Length; i++)
                    {
                        statusStatement.Append("'" + docStatus[i] + "'");
                        if (i < docStatus.Length - 1)
                            statusStatement.Append(", ");
                        else
                            statusStatement.Append(") ");
                    }
                }
                else
                {
                    statusStatement.Append(" = '" + docStatus[0] + "'");
                }

                // Line columns use alias L, and manufacturing header columns use the default H.
                // The header status is resolved through MORStatus, so it exists only for
                // manufacturing orders.
                var colItemCodeLns = ColumnName(document, Parameters.LinesItemCode, "L");
                var colRevLns = ColumnName(document, Parameters.LinesRevision, "L");
                var colStatusLns = ColumnName(document, Parameters.LinesStatus, "L");

                var colItemCodeHdr = ColumnName(document, Parameters.HeaderItemCode);
                var colRevHdr = ColumnName(document, Parameters.HeaderRevision);
                var colStatusHdr = ColumnName(document, Parameters.MORStatus);


                // Each item contributes one parenthesised alternative. The alternatives are ORed
                // inside an outer pair of parentheses, so the whole list acts as a single ANDed
                // condition.
                StringBuilder conditionsStatement = new StringBuilder(" ( ");

                var itemsCount = cm.Items.Count;
                int counter = 1;

                foreach (var item in cm.Items)
                {
                    // Item code and revision are embedded in quoted SQL literals, so their single
                    // quotes are doubled first.
                    var itemCode = SqlEscape(item.ItemCode);
                    var revision = SqlEscape(item.Revision);
                    conditionsStatement.Append(" ( ");
                    if (document == DocumentType.manufacturingOrders)
                    {
                        // The L alternative for a manufacturing order matches item, revision and
                        // linesWhs. It does not test line status, because ColumnName gives
                        // manufacturing-order lines no status column.
                        conditionsStatement.Append(" (" + colItemCodeLns + "='" + itemCode + "' AND " + colRevLns + "='" + revision + "' ");
                        if (!string.IsNullOrWhiteSpace(linesWhs))
                            conditionsStatement.Append(" AND " + linesWhs + " ");
                        conditionsStatement.Append(" ) ");

                        // The L2 alternative matches the same item and revision on L2, restricted
                        // by the L2 warehouse and quantity condition.
                        if (!string.IsNullOrEmpty(linesWhsFromManOrder))
                        {
                            conditionsStatement.Append(" OR ( ");
                            var colItemCodeLns2 = ColumnName(document, Parameters.LinesItemCode, "L2");
                            var colRevLns2 = ColumnName(document, Parameters.LinesRevision, "L2");
                            conditionsStatement.Append(" " + colItemCodeLns2 + "='" + itemCode + "' AND " + colRevLns2 + "='" + revision + "'");
                            conditionsStatement.Append(" AND " + linesWhsFromManOrder + " ");
                            conditionsStatement.Append(" ) ");
                        }
                        // The L3 alternative matches the same item and revision on L3, restricted
                        // by the L3 warehouse and quantity condition.
                        if (!string.IsNullOrEmpty(linesWhsToManOrder))
                        {
                            conditionsStatement.Append(" OR ( ");
                            var colItemCodeLns2 = ColumnName(document, Parameters.LinesItemCode, "L3");
                            var colRevLns2 = ColumnName(document, Parameters.LinesRevision, "L3");
                            conditionsStatement.Append(colItemCodeLns2 + "='" + itemCode + "' AND " + colRevLns2 + "='" + revision + "'");
                            conditionsStatement.Append(" AND " + linesWhsToManOrder + " ");
                            conditionsStatement.Append(" ) ");
                        }



                        // The header alternative matches the order's own item and revision
                        // together with an open header status and a header supply-warehouse match.
                        // It exists only when supply warehouses were given.
                        if (!string.IsNullOrWhiteSpace(whsHeader))
                        {
                            conditionsStatement.Append(" OR ( " + colItemCodeHdr + "='" + itemCode + "' AND " + colRevHdr + "='" + revision + "' AND " + colStatusHdr + " " + statusStatement.ToString());
                            conditionsStatement.Append(" AND " + whsHeader + " )");
                        }

                    }
                    else
                    {
                        // For other types the item must be on an open line. For example, item X
                        // with revision R gives (L."ItemCode"='X' AND L."U_Revision"='R' AND
                        // L."LineStatus"  IN ( 'O') ), followed by AND linesWhs when that
                        // condition is set.
                        conditionsStatement.Append(" (" + colItemCodeLns + "='" + itemCode + "' AND " + colRevLns + "='" + revision + "' AND " + colStatusLns + " " + statusStatement.ToString() + ") ");
                        if (!string.IsNullOrWhiteSpace(linesWhs))
                            conditionsStatement.Append(" AND " + linesWhs + " ");
                    }
                    conditionsStatement.Append(" ) ");

                    // OR goes between alternatives only, so the last item is not followed by a
                    // dangling OR.
                    if (counter < itemsCount)
                        conditionsStatement.Append(" OR ");
                    counter++;
                }

                conditionsStatement.Append(" ) ");
                AddWhereCondition(ref whereBuffer, ref noConditions, conditionsStatement.ToString());


            }




            // Returns null when nothing was appended, so that Post adds no WHERE text.
            if (noConditions)
                return null;

            return whereBuffer.ToString();
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL literal, for example O'Hara
        /// becomes O''Hara. Null passes through unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Renders a list as column equality tests joined by OR inside parentheses. For example, W1
        /// and W2 give ( col='W1'  OR  col='W2' ). An empty list returns null, and callers treat
        /// that as no restriction.
        /// </summary>
        private string getWarehousesStatement(List<string> warehouses, string whsCodeColumn)
        {
            StringBuilder wareHousesStatement = new StringBuilder(" ( ");
            if (warehouses.Count > 0)
            {
                var whsCount = warehouses.Count;
                int counter1 = 1;

                foreach (var warehouse in warehouses)
                {
                    wareHousesStatement.Append(" " + whsCodeColumn + "='" + SqlEscape(warehouse) + "' ");

                    if (counter1 < whsCount)
                        wareHousesStatement.Append(" OR ");

                    counter1++;
                }

            }
            else
                return null;

            wareHousesStatement.Append(" ) ");
            return wareHousesStatement.ToString();
        }

        /// <summary>
        /// Chooses warehouse tests by quantity sign. With bSupply true, positive quantity lines
        /// must be in a supply warehouse and negative ones in a demand warehouse. With bSupply
        /// false the signs swap. When only one list was rendered, only that sign is tested. For
        /// example, bSupply false with demand W1 gives ( q &gt; 0 AND ( col='W1' ) ).
        /// </summary>
        private string getWhereStmtForWarehousesForLines(bool bSupply, string whsDemandStmt, string whsSupplyStmt, string qtyColName)
        {
            string mainDemandStmt = string.Empty;
            if (bSupply)
            {
                if (string.IsNullOrEmpty(whsDemandStmt))
                    mainDemandStmt = "( " + qtyColName + " > 0 AND " + whsSupplyStmt + " )";
                else if (string.IsNullOrEmpty(whsSupplyStmt))
                    mainDemandStmt = "( " + qtyColName + " < 0 AND " + whsDemandStmt + " )";
                else
                    mainDemandStmt = "(  ( " + qtyColName + " < 0 AND " + whsDemandStmt + " ) OR ( " + qtyColName + " > 0 AND " + whsSupplyStmt + " ) )";
            }
            else
            {
                if (string.IsNullOrEmpty(whsDemandStmt))
                    mainDemandStmt = "( " + qtyColName + " < 0 AND " + whsSupplyStmt + " )";
                else if (string.IsNullOrEmpty(whsSupplyStmt))
                    mainDemandStmt = "( " + qtyColName + " > 0 AND " + whsDemandStmt + " )";
                else
                    mainDemandStmt = "(  ( " + qtyColName + " > 0 AND " + whsDemandStmt + " ) OR ( " + qtyColName + " < 0 AND " + whsSupplyStmt + " ) )";

            }
            return mainDemandStmt;
        }

        /// <summary>
        /// Appends a condition, putting AND before it when something is already present. Null or
        /// whitespace-only conditions leave both the buffer and the flag untouched, which lets
        /// callers pass empty helper results without checking them.
        /// </summary>
        private void AddWhereCondition(ref StringBuilder whereBuffer, ref bool noConditions, string condition)
        {
            if (!string.IsNullOrWhiteSpace(condition))
            {
                if (!noConditions)
                    whereBuffer.Append(" AND ");

                noConditions = false;
                whereBuffer.Append(condition);
            }

        }

        /// <summary>
        /// Builds an inclusive date range on the column, with dates rendered as yyyy-MM-dd literals
        /// and the time of day dropped. Either bound may be missing, and with both missing the
        /// result is an empty string.
        /// </summary>
        private string DateWhereStatement(string fieldName, DateTime? d1, DateTime? d2)
        {
            string ret = string.Empty;

            if (d2.HasValue)
            {
                if (d1.HasValue)
                    ret = " (" + fieldName + " >= '" + d1.Value.ToString("yyyy-MM-dd") + "' AND " + fieldName + " <= '" + d2.Value.ToString("yyyy-MM-dd") + "' ) ";
                else
                    ret = " " + fieldName + " <= '" + d2.Value.ToString("yyyy-MM-dd") + "' ";
            }
            else if (d1.HasValue)
                ret = " " + fieldName + " >= '" + d1.Value.ToString("yyyy-MM-dd") + "' ";

            return ret;
        }

        /// <summary>
        /// Same pattern for text. The bounds compare as strings in the database, and a
        /// whitespace-only bound counts as unset.
        /// </summary>
        private string StringWhereStatement(string fieldName, string s1, string s2)
        {
            string ret = string.Empty;

            if (!string.IsNullOrWhiteSpace(s2))
            {
                if (!string.IsNullOrWhiteSpace(s1))
                    ret = " (" + fieldName + " >= '" + SqlEscape(s1) + "' AND " + fieldName + " <= '" + SqlEscape(s2) + "' ) ";
                else
                    ret = " " + fieldName + " <= '" + SqlEscape(s2) + "' ";
            }
            else if (!string.IsNullOrWhiteSpace(s1))
                ret = " " + fieldName + " >= '" + SqlEscape(s1) + "' ";

            return ret;
        }

        /// <summary>
        /// Same pattern for integers. With From=5 and To=9 it yields (col &gt;= 5 AND col &lt;= 9
        /// ).
        /// </summary>
        private string IntWhereStatement(string fieldName, int? s1, int? s2)
        {
            string ret = string.Empty;

            if (s2.HasValue)
            {
                if (s1.HasValue)
                    ret = string.Format(" ({0} >= {1} AND {2} <= {3} ) ", fieldName, s1, fieldName, s2);
                else
                    ret = string.Format(" {0} <= {1} ", fieldName, s2);
            }
            else if (s1.HasValue)
                ret = string.Format(" {0} >= {1} ", fieldName, s1);

            return ret;
        }

        /// <summary>
        /// Same pattern for decimals, formatted with the invariant culture so the decimal separator
        /// is always a dot, for example 1234.5.
        /// </summary>
        private string DecimalWhereStatement(string fieldName, decimal? s1, decimal? s2)
        {
            string ret = string.Empty;

            if (s2.HasValue)
            {
                if (s1.HasValue)
                    ret = string.Format(CultureInfo.InvariantCulture, " ({0} >= {1} AND {2} <= {3} ) ", fieldName, s1, fieldName, s2);
                else
                    ret = string.Format(CultureInfo.InvariantCulture, " {0} <= {1} ", fieldName, s2);
            }
            else if (s1.HasValue)
                ret = string.Format(CultureInfo.InvariantCulture, " {0} >= {1} ", fieldName, s1);

            return ret;
        }

        /// <summary>
        /// Returns true for sales quotations, sales orders, blanket sales agreements, manufacturing
        /// orders, transfer requests and reserve invoices. Manufacturing orders and transfer
        /// requests count as both demand and supply.
        /// </summary>
        private bool IsDemand(DocumentType documentType)
        {
            var ret = false;

            switch (documentType)
            {
                case DocumentType.salesQuotations:
                    ret = true;
                    break;
                case DocumentType.salesOrders:
                    ret = true;
                    break;
                case DocumentType.blanketSalesAgreements:
                    ret = true;
                    break;
                case DocumentType.manufacturingOrders:
                    ret = true;
                    break;
                case DocumentType.inventoryTransferRequests:
                    ret = true;
                    break;
                case DocumentType.reserveInvoices:
                    ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns true for the purchase types, manufacturing orders and transfer requests. The
        /// default warehouse branch of GetWhereStatement passes this result as bSupply.
        /// </summary>
        private bool IsSupply(DocumentType documentType)
        {
            var ret = false;
            switch (documentType)
            {
                case DocumentType.purchaseRequest:
                    ret = true;
                    break;
                case DocumentType.purchaseQuotation:
                    ret = true;
                    break;
                case DocumentType.purchaseOrders:
                    ret = true;
                    break;
                case DocumentType.blanketPurchaseAgreements:
                    ret = true;
                    break;
                case DocumentType.manufacturingOrders:
                    ret = true;
                    break;
                case DocumentType.inventoryTransferRequests:
                    ret = true;
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Lists the header columns to select. Each key is the column on alias H, and each value is
        /// the alias it gets in the result. Every type maps its key to U_DocEntry and its document
        /// number to DocumentNumber. Blanket agreements take these from AbsID and Number, and
        /// manufacturing orders expose CreateDate as OrderDate. Unknown types yield null.
        /// </summary>
        private Dictionary<string, string> GetColumns(DocumentType documentType)
        {
            Dictionary<string, string> Columns = null;
            switch (documentType)
            {
                case DocumentType.purchaseRequest:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"Requester","Requester"},
            {"ReqName","ReqName"},
            {"ReqDate","RequiredDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"}
                    };
                    break;
                case DocumentType.purchaseQuotation:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"ReqDate","RequiredDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"}
                    };
                    break;
                case DocumentType.purchaseOrders:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"ReqDate","RequiredDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"},
            {"DocDueDate","DocDueDate"},
                    };
                    break;
                case DocumentType.blanketPurchaseAgreements:
                    Columns = new Dictionary<string, string> {
            {"AbsID","U_DocEntry"},
            {"Number","DocumentNumber"},
            {"BpCode","CardCode"},
            {"StartDate","StartDate"},
            {"EndDate","EndDate"},
            {"BpType","U_BpType"}
                    };
                    break;
                case DocumentType.salesQuotations:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"ReqDate","RequiredDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"}
                    };
                    break;
                case DocumentType.salesOrders:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"DocDueDate","DocDueDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"}
                    };
                    break;
                case DocumentType.blanketSalesAgreements:
                    Columns = new Dictionary<string, string> {
            {"AbsID","U_DocEntry"},
            {"Number","DocumentNumber"},
            {"BpCode","CardCode"},
            {"StartDate","StartDate"},
            {"EndDate","EndDate"},
            {"BpType","U_BpType"}
                    };
                    break;
                case DocumentType.manufacturingOrders:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"U_PlannedStartDate","StartDate"},
            {"U_PlannedEndDate","EndDate"},
            {"U_RequiredDate","DocDueDate"},
            {"CreateDate","OrderDate"}
                    };
                    break;
                case DocumentType.inventoryTransferRequests:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"ReqDate","RequiredDate"},
            {"DocDueDate","DocDueDate"},
            {"TaxDate","DocumentDate"}
                    };
                    break;
                case DocumentType.reserveInvoices:
                    Columns = new Dictionary<string, string> {
            {"DocEntry","U_DocEntry"},
            {"DocNum","DocumentNumber"},
            {"CardCode","CardCode"},
            {"ReqDate","RequiredDate"},
            {"TaxDate","DocumentDate"},
            {"DocDate","DocDate"},
            {"DocDueDate","DocDueDate"},
                    };
                    break;
            }
            return Columns;

        }
    }
}
