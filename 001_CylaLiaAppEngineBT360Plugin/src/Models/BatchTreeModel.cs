/*
 * Holds a graph of batches: nodes for batches, links from a source batch to a destination batch,
 * document rows and inventory transactions per batch. SetDetailsOnLinks copies item code and batch
 * number from nodes onto links. CalculateDerivedData then pairs links with their destination's
 * transactions and walks links onward, so each source batch is also tied to batches reached
 * further along the chain. BatchDetailsAnalysis calls them in that order; because derived links
 * copy source details, running them the other way round leaves those null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.AppEngine.BT360Plugin.Resources;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class BatchTreeModel
    {
        public class BatchNode
        {
            public int? AbsEntry { get; set; }
            public String ItemCode { get; set; }
            public String ItemName { get; set; }
            public String ItemType { get; set; }
            public int? SysNum { get; set; }
            public string BatchNumber { get; set; }
            public string BatchStatus { get; set; }
            public DateTime? AdmissionDate { get; set; }
            public DateTime? ExpiryDate { get; set; }
            public DateTime? ManufacturingDate { get; set; }
            public string InvntryUom { get; set; }
            public decimal? SpentQty { get; set; }
            public decimal? ObtainedQty { get; set; }
            public decimal? ExistingQty { get; set; }
            public int? DocEntry { get; set; }

            public int? level { get; set; }
            public int? level2 { get; set; }
        }

        public class BatchLink
        {
            public int? SourceAbsEntry { get; set; }
            public int? DestinationAbsEntry { get; set; }
            public String SourceItemCode { get; set; }
            public String SourceBatchNumber { get; set; }
            public String DestinationItemCode { get; set; }
            public String DestinationBatchNumber { get; set; }
        }

        /// <summary>
        /// Pairs a batch link with one transaction of its destination batch. Source values are
        /// stored separately so that a link reached further along a chain can keep the chain's
        /// first source. Destination values are read live from BatchLink, and document values are
        /// read from BatchTransaction, which must not be null for those getters.
        /// </summary>
        public class DerivedBatchLink
        {
            public BatchTransactions BatchTransaction { get; set; }
            public BatchLink BatchLink { get; set; }
            public int? SourceAbsEntry { get; set; }
            public string SourceItemCode { get; set; }
            public string SourceBatchNumber { get; set; }
            public int? DestinationAbsEntry { get { return BatchLink?.DestinationAbsEntry; } }
            public string DestinationItemCode { get { return BatchLink?.DestinationItemCode; } }
            public string DestinationBatchNumber { get { return BatchLink?.DestinationBatchNumber; } }
            public int? TransId { get { return BatchTransaction.TransId; } }
            public int? LogEntry { get { return BatchTransaction.LogEntry; } }
            public string DocType { get { return BatchTransaction.DocType; } }
            public int? DocEntry { get { return BatchTransaction.DocEntry; } }
            public int? DocNum { get { return BatchTransaction.DocNum; } }
            public int? DocLine { get { return BatchTransaction.DocLine; } }
            public bool Calculated { get; set; }

            /// <summary>
            /// Copies the link's own source values at construction, so later changes to the link's
            /// source item code or batch number are not reflected.
            /// </summary>
            public DerivedBatchLink(BatchLink bl, BatchTransactions tr) : this(bl, tr, bl.SourceAbsEntry, bl.SourceItemCode, bl.SourceBatchNumber) { }

            public DerivedBatchLink(BatchLink bl, BatchTransactions tr, int? SourceAbsEntry, string SourceItemCode, string SourceBatchNumber)
            {
                this.SourceAbsEntry = SourceAbsEntry;
                this.SourceItemCode = SourceItemCode;
                this.SourceBatchNumber = SourceBatchNumber;
                this.BatchTransaction = tr;
                this.BatchLink = bl;
            }
        }

        public class BatchTransactions
        {
            public int? AbsEntry { get; set; }
            public String ItemCode { get; set; }
            public String ItemName { get; set; }
            public string Revision { get; set; }
            public string RevisionDesc { get; set; }
            public string SupNumber { get; set; }
            public int? SysNumber { get; set; }
            public string BatchNumber { get; set; }
            public int? TransId { get; set; }
            public int? LogEntry { get; set; }
            public string DocType { get; set; }
            public int? DocEntry { get; set; }
            public int? DocNum { get; set; }
            public int? DocLine { get; set; }
            public DateTime? DocDate { get; set; }
            public string Whs { get; set; }
            public decimal? Quantity { get; set; }
            public string Direction { get; set; }
            public string CardCode { get; set; }
            public int? MorDocEntry { get; set; }
            public int? MorDocNum { get; set; }
            public string QcStatus { get; set; }
        }

        //From Database
        public List<ExError> DatabaseErrors { get; set; }

        public List<BatchNode> BatchNodes { get; set; }
        public List<BatchLink> BatchLinks { get; set; }
        public List<BatchNode> DocumentData { get; set; }
        public List<BatchTransactions> TransactionData { get; set; }

        //Derived 
        public List<DerivedBatchLink> DerivedBatchLinks { get; set; }

        /// <summary>
        /// For each link, finds its source and destination nodes by AbsEntry and copies their item
        /// code and batch number onto the link. It throws on the first link whose endpoint has no
        /// node, and links handled before that one keep their new values.
        /// </summary>
        public void SetDetailsOnLinks()
        {
            BatchLinks.ForEach(bl =>
            {
                var sourceNode = BatchNodes.FirstOrDefault(n => n.AbsEntry == bl.SourceAbsEntry);
                var destinationNode = BatchNodes.FirstOrDefault(n => n.AbsEntry == bl.DestinationAbsEntry);

                if (sourceNode == null) { throw new Exception($"Source Node for link not found. Source AbsEntry: {bl.SourceAbsEntry}"); }
                if (destinationNode == null) { throw new Exception($"Destination Node for link not found. Destination AbsEntry: {bl.DestinationAbsEntry}"); }

                bl.SourceItemCode = sourceNode.ItemCode;
                bl.SourceBatchNumber = sourceNode.BatchNumber;

                bl.DestinationItemCode = destinationNode.ItemCode;
                bl.DestinationBatchNumber = destinationNode.BatchNumber;
            });
        }

        public void CalculateDerivedData()
        {
            // Used as a set of (source, destination) pairs already expanded; the bool value is
            // always true.
            Dictionary<(int, int), bool> Checklist = new Dictionary<(int, int), bool>();
            DerivedBatchLinks = new List<DerivedBatchLink>();
            // Seeds the derived list with one entry per link and per transaction on its
            // destination. A link whose destination has no transaction gets no entry, so it is not
            // followed further below.
            BatchLinks.ForEach(bl =>
            {
                TransactionData.Where(tr => tr.AbsEntry == bl.DestinationAbsEntry)
                    .ToList()
                    .ForEach(tr =>
                    {
                        DerivedBatchLinks.Add(new DerivedBatchLink(bl, tr));
                    });
            });

            // Main Calculations:
            //  Find more links AND transactions for the selected batch
            //  Example:
            //       Source       -> Destination
            //      Batch 1AA    -> Batch 2BB
            //      Batch 2BB    -> Batch 3AA

            Queue<DerivedBatchLink> Links = new Queue<DerivedBatchLink>(DerivedBatchLinks);
            // Breadth-first walk: each dequeued link whose pair is new is extended by every link
            // starting at its destination, paired with each transaction of that next destination,
            // and keeps the original source. Example: with links 1AA->2BB and 2BB->3AA,
            // transaction T1 on 2BB and T2 on 3AA, the seed holds (1AA,2BB,T1) and (2BB,3AA,T2).
            // Expanding (1AA,2BB) adds (1AA,3AA,T2), and the other two find no outgoing link,
            // giving three derived links.
            while (Links.Any())
            {
                var link = Links.Dequeue();
                // Value throws if either AbsEntry is null.
                var key = (link.SourceAbsEntry.Value, link.DestinationAbsEntry.Value);

                // Each pair is expanded only once, so a cycle such as A->B, B->A ends once its
                // pairs repeat. A later derived link with an already seen pair, for another
                // transaction, stays in the list but is not expanded.
                if (!Checklist.ContainsKey(key))
                {
                    Checklist.Add(key, true);

                    BatchLinks.Where(bl => bl.SourceAbsEntry == link.DestinationAbsEntry).ToList().ForEach(bl =>
                    {
                        TransactionData.Where(tr => tr.AbsEntry == bl.DestinationAbsEntry).ToList().ForEach(tr =>
                        {
                            var derivedLink = new DerivedBatchLink(bl, tr,link.SourceAbsEntry,link.SourceItemCode, link.SourceBatchNumber);
                             DerivedBatchLinks.Add(derivedLink);
                            Links.Enqueue(derivedLink);
                        });
                    });
                }
            }
        }
    }
}
