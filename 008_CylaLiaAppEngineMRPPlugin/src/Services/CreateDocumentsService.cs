/*
 * Saves edits to MRP order recommendations and reports the documents that appear linked to them
 * afterwards. For each incoming recommendation it loads the stored record by code, copies the
 * edited fields onto it and updates it. When the Create flag is set, it reads the link records for
 * that code before and after the update, and each document reached only through the new links is
 * recorded as a success. An error on one recommendation is stored as a failure for that line, and
 * the loop goes on with the next. At the end, the created documents are grouped by type and their
 * document numbers are filled in with one query per supported type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.MRPPlugin.Models;
using CylaLia.AppEngine.MRPPlugin.Models.CreatedDocuments;
using CylaLia.AppEngine.MRPPlugin.Queries.Query;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    /// <summary>
    /// Works through the session's company object and security token, both supplied through the
    /// base service.
    /// </summary>
    public class CreateDocumentsService : BaseSecureService, ICreateDocumentsService
    {
        /// <summary>
        /// These document type keys are matched against the DocType of each created document in
        /// AddDocumentNumbers. A type not listed here gets no DocNum.
        /// </summary>
        private const string PURCHASE_ORDER = "22";
        private const string PURCHASE_REQUEST = "1470000113";
        private const string PURCHASE_QUOTATION = "540000006";
        private const string INVENTORY_TRANSFER_REQUEST = "1250000001";
        private const string MANUFACTURING_ORDER = "CT_PF_ManufacOrd";

        /// <summary>
        /// Read from the session on every access, so it always reflects the current session's
        /// company.
        /// </summary>
        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();
        public CreateDocumentsService(Session session, IContainer container) : base(session, container) { }

        /// <summary>
        /// Returns one result object that holds both successes and failures. It never throws for a
        /// single bad recommendation, because each iteration catches its own exceptions.
        /// </summary>
        public DocumentsCreationResults SaveAndCreateRecommendations(MRPOrderRecommendation orderRecommendation)
        {
            DocumentsCreationResults results = new DocumentsCreationResults();

            foreach (MRPOrderRecommendationItem recommendation in orderRecommendation.Recommendations)
            {
                string recommendationCode = recommendation.Code;
                try
                {
                    // The flag is taken from the incoming data, not the stored record. So
                    // documents are looked for whenever the request asks for creation.
                    bool wasCreated = recommendation.U_Create == YesNoType.Yes;

                    // An empty set stays in place when creation is not requested. The later
                    // comparison then runs only under the same flag.
                    var linksCodes = new HashSet<string>();
                    if (wasCreated)
                    {
                        // This snapshot must be taken before Update. Otherwise links that already
                        // existed would be reported again as newly created documents.
                        linksCodes = new HashSet<string>(GetMRPLinksCodes(recommendationCode));
                    }

                    IMRPOrderRecomendations item = GetRecommendation(recommendationCode);

                    item.U_Create = recommendation.U_Create;
                    item.U_DocumentType = recommendation.U_DocumentType;
                    item.U_CardCode = recommendation.U_CardCode;
                    item.U_ItemCode = recommendation.U_ItemCode;
                    item.U_DueDate = recommendation.U_DueDate;
                    item.U_DueTime = recommendation.U_DueTime;
                    item.U_Revision = recommendation.U_Revision;
                    // The base quantity is scaled to inventory units, and a non-positive
                    // ItemsPerUnit counts as 1. For example, BaseQuantity 5 with ItemsPerUnit 12
                    // stores 60, and with ItemsPerUnit 0 it stores 5.
                    item.U_InvntQty = (double)recommendation.BaseQuantity * (recommendation.ItemsPerUnit > 0 ? recommendation.ItemsPerUnit : 1);
                    item.U_OpenInvntQty = (double)recommendation.U_OpenInvntQty;
                    // The selected quantity is scaled the same way. U_OpenInvntQty on the line
                    // above is copied without scaling.
                    item.U_SelectedQty = (double)recommendation.SelectedQuantity * (recommendation.ItemsPerUnit > 0 ? recommendation.ItemsPerUnit : 1);
                    item.U_InvntUoM = recommendation.U_InvntUoM;
                    item.U_WhsCode = recommendation.U_WhsCode;
                    item.U_ToWhsCode = recommendation.U_ToWhsCode;
                    item.U_Remarks = recommendation.U_Remarks;
                    item.U_DocSeries = recommendation.U_DocSeries;
                    // The boolean flags in the request are turned into the Yes/No enum that the
                    // stored object uses.
                    item.U_CustomRcmDateSet = recommendation.U_CustomRcmDateSet ? YesNoType.Yes : YesNoType.No;
                    item.U_CustomRcmDate = recommendation.U_CustomRcmDate;
                    item.U_CustomRcmTime = recommendation.U_CustomRcmTime;
                    item.U_CustomPriceSet = recommendation.U_CustomPriceSet ? YesNoType.Yes : YesNoType.No;
                    item.U_CustomPrice = (double)recommendation.Price;
                    item.U_CustomCurrency = recommendation.Currency;
                    item.U_CustomDiscountSet = recommendation.U_CustomDiscountSet ? YesNoType.Yes : YesNoType.No;
                    item.U_CusDiscount = (double)recommendation.Discount;
                    item.U_Classification = recommendation.Classification;
                    item.U_Project = recommendation.Project;
                    item.U_OcrCode = recommendation.OcrCode;
                    item.U_OcrCode2 = recommendation.OcrCode2;
                    item.U_OcrCode3 = recommendation.OcrCode3;
                    item.U_OcrCode4 = recommendation.OcrCode4;
                    item.U_OcrCode5 = recommendation.OcrCode5;



                    // A non-zero return means failure. The company's last error text is then added
                    // to the exception, which the catch below turns into a failure entry.
                    var updateResult = item.Update();
                    if (updateResult != 0)
                    {
                        var lastError = Company.getLastErrorDescription();
                        throw new Exception("Error occured while updating Order recommendation with Code:" + recommendationCode + ". Exception: " + lastError);
                    }


                    if (wasCreated)
                    {
                        var newLinks = new HashSet<string>(GetMRPLinksCodes(recommendationCode));
                        // Only the link codes added by this update remain. For example, {A} before
                        // and {A,B} after leaves {B}.
                        newLinks.ExceptWith(linksCodes);

                        // Distinct on the anonymous type compares DocEntry and DocType by value.
                        // Several new links to the same document therefore produce a single
                        // success entry.
                        var createdDocuments = GetMRPLinksBaseOnCodes(newLinks.ToList()).Select(cl => new { DocEntry = cl.U_BaseDocEntry, DocType = cl.U_DocumentType }).Distinct();

                        foreach (var newLink in createdDocuments)
                        {
                            // Each success records the recommendation's line number and code, so
                            // the caller can trace the document back to the line that produced it.
                            results.AddSuccess(new CreatedDocument { DocType = newLink.DocType, DocId = newLink.DocEntry, Series = recommendation.U_DocSeries, CardCode = recommendation.U_CardCode },
                                               new Dictionary<int, string> { { recommendation.LineNum, recommendationCode } });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception raised after a successful Update, for example while reading
                    // links, is still reported as a failure. By then the stored record has already
                    // been changed.
                    results.AddFailure(recommendation.LineNum, recommendation.Code, ex.Message);
                }
            }


            // This runs once for all recommendations, after the loop. Document numbers are then
            // fetched per type instead of per document.
            AddDocumentNumbers(ref results);
            return results;
        }

        /// <summary>
        /// Fills DocNum on the created documents in place. A document whose type or entry is not
        /// found keeps the DocNum it had.
        /// </summary>
        private void AddDocumentNumbers(ref DocumentsCreationResults d)
        {

            Dictionary<string, List<int>> docTypeList = new Dictionary<string, List<int>>();
            Dictionary<(string, int), string> docNumbersDictionary = new Dictionary<(string, int), string>();

            // Builds a map from each document type to the list of DocIds created with that type.
            foreach (var g in d.CreatedDocuments.GroupBy(g => new { g.DocType } ))
            {
                docTypeList.Add(g.Key.DocType, 
                    (d.CreatedDocuments.Where(cd => cd.DocType == g.Key.DocType).Select(cd => (int)cd.DocId)).ToList());
            }

            // Each supported type triggers one query for all of its entries. Unknown types fall
            // through the switch and are skipped.
            foreach (var DocumentType in docTypeList.Keys)
            {

                switch(DocumentType)
                {
                    case PURCHASE_ORDER:

                        using (var rs = Query.BaseQueries.GetDocumentNumbersForPurchaseOrders(Token, docTypeList[DocumentType]))
                        {
                            while (!rs.EoF)
                            {
                                string docNum = rs.Fields.Item("DocNum").Value.ToString();
                                // Each row is keyed by type and DocEntry, so the lookup at the end
                                // can match it to the created document with the same type and id.
                                docNumbersDictionary.Add((DocumentType, rs.Fields.Item("DocEntry").Value), docNum);
                                rs.MoveNext();
                            }
                        }
                        break;

                    case MANUFACTURING_ORDER:

                        using (var rs = Query.BaseQueries.GetDocumentNumbersForMORs(Token, docTypeList[DocumentType]))
                        {
                            while (!rs.EoF)
                            {
                                string docNum = rs.Fields.Item("DocNum").Value.ToString();
                                docNumbersDictionary.Add((DocumentType, rs.Fields.Item("DocEntry").Value), docNum);
                                rs.MoveNext();
                            }
                        }
                        break;

                    case INVENTORY_TRANSFER_REQUEST:

                        using (var rs = Query.BaseQueries.GetDocumentNumbersForInventoryTR(Token, docTypeList[DocumentType]))
                        {
                            while (!rs.EoF)
                            {
                                string docNum = rs.Fields.Item("DocNum").Value.ToString();
                                docNumbersDictionary.Add((DocumentType, rs.Fields.Item("DocEntry").Value), docNum);
                                rs.MoveNext();
                            }
                        }
                        break;

                    case PURCHASE_REQUEST:

                        using (var rs = Query.BaseQueries.GetDocumentNumbersForPurchaseRequest(Token, docTypeList[DocumentType]))
                        {
                            while (!rs.EoF)
                            {
                                string docNum = rs.Fields.Item("DocNum").Value.ToString();
                                docNumbersDictionary.Add((DocumentType, (int)rs.Fields.Item("DocEntry").Value), docNum);
                                rs.MoveNext();
                            }
                        }
                        break;

                    case PURCHASE_QUOTATION:

                        using (var rs = Query.BaseQueries.GetDocumentNumbersForPurchaseQuotation(Token, docTypeList[DocumentType]))
                        {
                            while (!rs.EoF)
                            {
                                string docNum = rs.Fields.Item("DocNum").Value.ToString();
                                docNumbersDictionary.Add((DocumentType, rs.Fields.Item("DocEntry").Value), docNum);
                                rs.MoveNext();
                            }
                        }
                        break;

                }
            }

            // Matches each created document to its queried number by the pair of type and DocId.
            d.CreatedDocuments.ForEach(document =>
            {
                if (docNumbersDictionary.TryGetValue((document.DocType, document.DocId), out string docNum))
                {
                    document.DocNum = docNum;
                }
            });
        }

        /// <summary>
        /// Returns a company object loaded with the stored recommendation. GetByKey returns 0 when
        /// the code is found, and any other result throws, which the caller records as a failure.
        /// </summary>
        private IMRPOrderRecomendations GetRecommendation(string recommendationCode)
        {
            IMRPOrderRecomendations recommendation = Company.CreatePFObject(ObjectTypes.MRPOrderRecomendation);
            var getByKeyResult = recommendation.GetByKey(recommendationCode);
            if (getByKeyResult == 0)
            {
                return recommendation;
            }
            else
            {
                throw new Exception("Order recommendation with Code:" + recommendationCode + " don't exists");
            }
        }

        /// <summary>
        /// Resolves the full link objects for a recommendation in two steps: first the codes are
        /// queried, then the objects are loaded in bulk.
        /// </summary>
        private List<IMRPLink> GetMRPLinks(string recommendationCode)
        {
            var linksCodes = GetMRPLinksCodes(recommendationCode);
            return GetMRPLinksBaseOnCodes(linksCodes);
        }

        /// <summary>
        /// Loads every link in one bulk call. Any error is rethrown with a descriptive prefix, so
        /// the caller's handler records it against the current recommendation.
        /// </summary>
        private List<IMRPLink> GetMRPLinksBaseOnCodes(List<string> linksCodes)
        {
            try
            {
                return BulkUdoConverter.GetBulkObjects<string, IMRPLink>(Token, ObjectTypes.MRPLink, linksCodes);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while getting details regarding created objects: $" + ex.Message);
            }
        }

        private List<string> GetMRPLinksCodes(string recommendationCode)
        {
            List<string> linksCodes = new List<string>();

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OLMR";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_RecomendationCode" });
            // The code is passed as a query parameter and not built into the text. The record set
            // is disposed when reading ends.
            using (var rs = qm.ExecuteSimpleParameters(Token, new object[] { recommendationCode }))
            {
                while (!rs.EoF)
                {
                    linksCodes.Add(rs.Fields.Item("Code").Value.ToString());
                    rs.MoveNext();
                }
            }
            return linksCodes;
        }
    }
}
