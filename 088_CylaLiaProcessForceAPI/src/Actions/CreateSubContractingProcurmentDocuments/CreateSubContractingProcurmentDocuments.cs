/*
 * Keeps a manufacturing order's subcontracting resource lines in step with purchase order or
 * purchase request lines in SAP Business One, through the DI API. DoAction(ref
 * IManufacturingOrder) reads the order's subcontractor resources and the procurement lines already
 * linked to the order. It pairs them by resource line number, then updates ship dates, adds
 * missing lines and deletes orphaned ones, in that order. Failures become Error entries in the
 * returned Result, and processing goes on after them. The helpers share
 * SubContractingLineReference objects, whose DocumentEntry and ShipDate they read and overwrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using SAPbobsCOM;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Aspects;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Actions.CreateSubContractingProcurmentDocuments
{
    internal class CreateSubContractingProcurmentDocuments : CylaLia.ProcessForce.API.Core.PFAction, ICreateSubContractingProcurmentDocuments
    {
        /// <summary>
        /// Working record for one subcontractor resource line. It starts from the routing data and
        /// is filled in with the matching procurement line, if one exists.
        /// </summary>
        private class SubContractingLineReference
        {          
            /// <summary>
            /// Key of the linked procurement document. 0 means no line was found, and this value
            /// alone routes the item to the add path.
            /// </summary>
            public int DocumentEntry { get; set; }
            public int DocumentLine { get; set; }
            public string RscCode { get; set; }
            public string OprCode { get; set; }
            public int RscLineNum { get; set; }
            /// <summary>
            /// Routing operation code, copied from the resource line.
            /// </summary>
            public int RtgOprCode { get; set; }

            /// <summary>
            /// Ship date read from the existing procurement line. UpdateProcurmentDocuments sets it
            /// to PlanDate after it changes the line.
            /// </summary>
            public DateTime ShipDate { get; set; }

            /// <summary>
            /// Queue start date of the resource, used as the wanted ship date for new and updated
            /// lines.
            /// </summary>
            public DateTime PlanDate { get; set; }                       

            public string LineStatus { get; set; }

            /// <summary>
            /// Vendor from the resource master. It is set only on the add path and decides which
            /// purchase document the line joins.
            /// </summary>
            public string CardCode { get; set; }

            public string ItemCode { get; set; }

        }

        /// <summary>
        /// Key of the manufacturing order, checked by the parameterless DoAction.
        /// </summary>
        public int ManufacturingDocEntry { get; set; }

     

        /// <summary>
        /// Does no work. It returns true only when ManufacturingDocEntry is non-zero, and
        /// documentNumer is always 0.
        /// </summary>
        public override bool DoAction(out object documentNumer)
        {
            documentNumer = 0;
            if (ManufacturingDocEntry == 0) 
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reconciles one order and returns every error collected on the way.
        /// </summary>
        internal Result DoAction(ref IManufacturingOrder mor)
        {
            Result results = new Result();

            // Only subcontractor-type resources with a non-empty resource code take part. Each
            // starts with DocumentEntry 0, meaning "not yet linked".
            List<SubContractingLineReference> subContractingLines = mor.RoutingOperationResources.Where(p=>p.U_RscType==ResourceType.Subcontractor && !string.IsNullOrEmpty(p.U_RscCode))
                .Select(k => new SubContractingLineReference() { RscCode = k.U_RscCode, RscLineNum = k.U_LineNum, RtgOprCode = k.U_RtgOprCode, OprCode = k.U_OprCode, PlanDate = k.U_QueueStartDate, DocumentEntry = 0 })
                .ToList();

            QueryManager qm = new QueryManager();
            var procDocumentType = SubContracting.GetProcurmentDocumentType(Token);
            // The procurement setting picks both the line table here and the business object type
            // in each helper. Order gives POR1 and oPurchaseOrders; anything else gives PRQ1 and
            // oPurchaseRequest.
            qm.SimpleTableName =  procDocumentType == SubContracting.ProcurmentDocumentType.Order ? "POR1" : "PRQ1";
            qm.SetSimpleResultFields("ItemCode","ShipDate","DocEntry", "LineNum","LineStatus", "U_LineNum");
            qm.SetSimpleWhereFields("U_DocEntry", "U_ItemType");

            // Pairs of (document entry, line number) for procurement lines that no longer match
            // any resource line.
            var itemsToRemove = new List<Tuple<int, int>>();

            // Parameters bind in the order of the where fields: order entry, then item type "RS".
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token,mor.DocEntry, "RS"))
            {
                while (!rs.EoF) 
                { 
                    int documentEntry = rs.Fields.Item("DocEntry").Value;
                    int documentLine = rs.Fields.Item("LineNum").Value;
                    int rscLineNum = rs.Fields.Item("U_LineNum").Value;
                    var shipDate = rs.Fields.Item("ShipDate").Value;
                    string itemCode = rs.Fields.Item("ItemCode").Value;
                    string lineStatus = rs.Fields.Item("LineStatus").Value;

                    SubContractingLineReference subLineReference = null;

                    // Matches on the resource line number stored in U_LineNum, and the first
                    // resource with that number wins. If two procurement lines carry the same
                    // number, the later row overwrites the reference.
                    foreach (var subLine in subContractingLines)
                    {
                        if (subLine.RscLineNum == rscLineNum)
                        {
                            subLineReference = subLine;
                            break;
                        }
                    }

                    if (subLineReference != null)
                    {
                        subLineReference.DocumentEntry = documentEntry;
                        subLineReference.DocumentLine = documentLine;
                        subLineReference.ShipDate = shipDate;
                        subLineReference.ItemCode = itemCode;
                        subLineReference.LineStatus = lineStatus;
                    }

                    else
                    {
                        // A procurement line tagged "RS" for this order with no matching resource
                        // is queued for deletion.
                        itemsToRemove.Add(new Tuple<int, int>(documentEntry, documentLine));
                    }




                    rs.MoveNext();
                }
            }

           // Both queries are deferred, so they are evaluated only when the helpers enumerate
           // them. toAdd still holds the same items after the update pass, because that pass only
           // touches items with DocumentEntry > 0.
           var toAdd = subContractingLines.Where(p => p.DocumentEntry == 0);
           // Only linked lines whose date differs are updated. A line shipped on 5 March for a
           // resource planned for 7 March is updated; one already on 7 March is left alone.
           var toUpdate = subContractingLines.Where(p => p.DocumentEntry > 0 && p.ShipDate != p.PlanDate);

            UpdateProcurmentDocuments(results,procDocumentType, toUpdate);
            AddProcurmentDocuments(results, procDocumentType, toAdd,mor.DocEntry,mor.DocNum);
            RemoveProcurmentDocuments(results, procDocumentType, itemsToRemove);
            return results;
        }

        /// <summary>
        /// Looks up vendor and item for each new resource code, then creates one procurement
        /// document per vendor.
        /// </summary>
        private void AddProcurmentDocuments(Result results, SubContracting.ProcurmentDocumentType procMthd, IEnumerable<SubContractingLineReference> itemsToAdd, int Docentry, int docnNum)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleWhereFields("U_RscCode");
            qm.SetSimpleResultFields("U_RscCode", "U_VendorCode", "U_ItemCode");

            // One query with an IN list covers every resource code. Codes with no master row keep
            // a null CardCode and ItemCode and are grouped together under a null vendor.
            using (CTRecordset codes = qm.ExecuteSimpleParameters(Token,QueryManager.GenerateSqlInStatment(itemsToAdd.Select(p => p.RscCode))))
            {
                while (!codes.EoF)
                {
                    var rscCode = codes.Fields.Item("U_RscCode").Value;
                    var vendor = codes.Fields.Item("U_VendorCode").Value;
                    var itemCode = codes.Fields.Item("U_ItemCode").Value;

                    foreach (var toRet in itemsToAdd.Where(p => p.RscCode == rscCode))
                    {
                        toRet.ItemCode = itemCode;
                        toRet.CardCode = vendor;
                    }

                    codes.MoveNext();
                }
            }
           

            // Grouping by vendor is required because a purchase document has a single CardCode.
            var groupedItems = itemsToAdd.GroupBy(p => p.CardCode).Select(p => new { Key = p.Key, List = p });

            foreach (var g in groupedItems)
            {
                // A new business object is created for each vendor group, so one failed Add does
                // not affect the other groups.
                SAPbobsCOM.Documents doc = ConnectionHolder.GetCompany(Token).GetBusinessObject( procMthd == SubContracting.ProcurmentDocumentType.Order ? BoObjectTypes.oPurchaseOrders : BoObjectTypes.oPurchaseRequest);
                doc.CardCode = g.Key;
                var line = doc.Lines;

                foreach (var itemSubit in g.List)
                {
                    line.ItemCode = itemSubit.ItemCode;
                    line.ShipDate = itemSubit.PlanDate;  
                    // Each resource line is ordered as a quantity of one.
                    line.Quantity = 1;
                    line.UserFields.Fields.Item("U_LineNum").Value = itemSubit.RscLineNum;
                    // U_DocEntry, U_LineNum and U_ItemType "RS" are the fields DoAction queries
                    // and matches on. Without them, the next run would not find these lines and
                    // would add them again.
                    line.UserFields.Fields.Item("U_DocEntry").Value = Docentry;
                    line.UserFields.Fields.Item("U_DocNum").Value = docnNum;
                    line.UserFields.Fields.Item("U_ItemType").Value = "RS";
                    // LineNum is read before Add() moves on to the next line.
                    itemSubit.DocumentLine = line.LineNum;


                    line.Add();
                }

                // A non-zero return from Add means failure. The DI API's last error text goes into
                // the Result, and the group's items keep DocumentEntry 0.
                if (doc.Add() != 0) results.Add(new Error($"Cannot Add Procurment Document for vendor {g.Key} - {ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));
                else
                {
                    string documentEntryStr;
                    // On success the key of the created document is fetched and stored on every
                    // item in the group.
                    ConnectionHolder.GetCompany(Token).GetNewObjectCode(out documentEntryStr);
                    int DocEntry = Convert.ToInt32(documentEntryStr);
                    foreach (var itemSubit in g.List)
                    {
                        itemSubit.DocumentEntry = DocEntry;
                    }
                    
                }
            }
        }


        /// <summary>
        /// Sets new ship dates one document at a time, so each document is loaded and saved once
        /// however many of its lines change.
        /// </summary>
        private void UpdateProcurmentDocuments(Result results, SubContracting.ProcurmentDocumentType procMthd, IEnumerable<SubContractingLineReference> itemsToUpdate)
        {

            var groupedItems = itemsToUpdate.GroupBy(p => p.DocumentEntry).Select(p => new { Key = p.Key, List = p });

            foreach (var g in groupedItems)
            {
                SAPbobsCOM.Documents doc = ConnectionHolder.GetCompany(Token).GetBusinessObject(procMthd == SubContracting.ProcurmentDocumentType.Order ? BoObjectTypes.oPurchaseOrders : BoObjectTypes.oPurchaseRequest);
                bool update = false;
                if (!doc.GetByKey(g.Key))
                {
                    results.Add(new Error($"Cannot Load Procurment Document no {g.Key} - {ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));
                }
                else
                {
                    var line = doc.Lines;

                    foreach (var itemSubit in g.List)
                    {
                        // Lines are found by LineNum, not by position, because the stored
                        // DocumentLine is a LineNum value.
                        for (int i = 0; i < line.Count; i++)
                        {
                            line.SetCurrentLine(i);
                            if (line.LineNum == itemSubit.DocumentLine)
                            {
                                update = true;
                                line.ShipDate = itemSubit.PlanDate;
                                itemSubit.ShipDate = itemSubit.PlanDate;                               
                                break;
                            }
                        }
                    }

                    // Update is called only when at least one line was changed.
                    if (update && doc.Update() != 0) results.Add(new Error($"Cannot Update Procurment Document no {g.Key} - {ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));                    
                }
            }
        }


        /// <summary>
        /// Deletes orphaned lines, grouped by document so each document is saved once.
        /// </summary>
        private void RemoveProcurmentDocuments(Result results, SubContracting.ProcurmentDocumentType procMthd, List<Tuple<int,int>> itemsToremove)
        {

            var groupedItems = itemsToremove.GroupBy(p => p.Item1).Select(p => new { Key = p.Key, List = p });

            foreach (var g in groupedItems)
            {
                SAPbobsCOM.Documents doc = ConnectionHolder.GetCompany(Token).GetBusinessObject(procMthd == SubContracting.ProcurmentDocumentType.Order ? BoObjectTypes.oPurchaseOrders : BoObjectTypes.oPurchaseRequest);
                bool update = false;
                if (!doc.GetByKey(g.Key))
                {
                    results.Add(new Error($"Cannot Load Procurment Document no {g.Key} - {ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));
                }
                else
                {
                    var line = doc.Lines;

                    foreach (var itemSubit in g.List)
                    {
                        // The scan restarts at index 0 and re-reads Count for every target line,
                        // so positions that shift after a Delete do not matter.
                        for (int i = 0; i < line.Count; i++)
                        {
                            line.SetCurrentLine(i);
                            if (line.LineNum == itemSubit.Item2)
                            {                                
                                line.Delete();                                
                                update = true;
                                break;
                            }
                        }
                    }

                    // The document is saved only if a line was deleted. A failed save is reported,
                    // and the remaining documents are still processed.
                    if (update && doc.Update() != 0) results.Add(new Error($"Cannot Update ( for remove Purposes )Procurment Document no {g.Key} - {ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));
                }
            }
        }
    }
}
