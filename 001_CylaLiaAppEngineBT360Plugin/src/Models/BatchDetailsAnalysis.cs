/*
 * Merges the batch trees of several BatchDetailsPosition entries into one BatchTreeModel.
 * createTree copies the first position's lists in full, appends the items of later positions that
 * are not already present and gathers database errors from every position. It then fills link
 * details and computes derived links on the merged tree. Tree is null until a createTree call
 * finds at least one node.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.AppEngine.BT360Plugin.Resources;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class BatchDetailsAnalysis
    {
        private BatchTreeModel _tree;

        public List<BatchDetailsPosition> Positions { get; set; } = new List<BatchDetailsPosition>();

        public void createTree()
        {            
            // If no position has a batch node, nothing is built and any earlier tree stays.
            if(!Positions.Any( p => p.TreeResults?.BatchNodes?.Count >0))
            {
                return;
            }
            _tree = new BatchTreeModel();
            _tree.DatabaseErrors = Positions
                    .Where(p => p.TreeResults?.DatabaseErrors?.Count > 0)
                    .SelectMany(p => p?.TreeResults.DatabaseErrors).ToList();
            _tree.BatchNodes = new List<BatchTreeModel.BatchNode>();
            _tree.BatchLinks = new List<BatchTreeModel.BatchLink>();
            _tree.DocumentData = new List<BatchTreeModel.BatchNode>();
            _tree.TransactionData = new List<BatchTreeModel.BatchTransactions>();

            // The first position is copied as is, repeats included; a missing list adds nothing.
            _tree.BatchNodes.AddRange(Positions.FirstOrDefault()?.TreeResults?.BatchNodes ?? new List<BatchTreeModel.BatchNode>());
            _tree.BatchLinks.AddRange(Positions.FirstOrDefault()?.TreeResults?.BatchLinks ?? new List<BatchTreeModel.BatchLink>());
            _tree.DocumentData.AddRange(Positions.FirstOrDefault()?.TreeResults?.DocumentData ?? new List<BatchTreeModel.BatchNode>());
            _tree.TransactionData.AddRange(Positions.FirstOrDefault()?.TreeResults?.TransactionData ?? new List<BatchTreeModel.BatchTransactions>());

            // Later positions merge by key: nodes and document rows by AbsEntry, links by source
            // and destination pair, and transactions by AbsEntry, DocType, DocEntry, Direction and
            // MorDocEntry. The merged lists share the positions' objects, so link details set
            // below also appear on the positions' links.
            Positions.Skip(1).Where(p => p.TreeResults != null).ToList().ForEach(p =>
            {
                p.TreeResults.BatchNodes.ForEach(bn =>
                {
                    if(_tree.BatchNodes.FirstOrDefault(n => n.AbsEntry==bn.AbsEntry)==null)
                    {
                        _tree.BatchNodes.Add(bn);
                    }
                });
                p.TreeResults.BatchLinks.ForEach(bl =>
                {
                    if (_tree.BatchLinks.FirstOrDefault(el => el.SourceAbsEntry == bl.SourceAbsEntry 
                    && el.DestinationAbsEntry == bl.DestinationAbsEntry) == null)
                    {
                        _tree.BatchLinks.Add(bl);
                    }
                });
                p.TreeResults.DocumentData.ForEach(dd =>
                {
                    if (_tree.DocumentData.FirstOrDefault(ed => ed.AbsEntry == dd.AbsEntry) == null)
                    {
                        _tree.DocumentData.Add(dd);
                    }
                });
                p.TreeResults.TransactionData.ForEach(td =>
                {
                    if (_tree.TransactionData.FirstOrDefault(et => et.AbsEntry == td.AbsEntry 
                    && et.DocType == td.DocType 
                    && et.DocEntry == td.DocEntry
                    && et.Direction == td.Direction
                    && et.MorDocEntry == td.MorDocEntry) == null)
                    {
                        _tree.TransactionData.Add(td);
                    }
                });
            });

            // Runs before CalculateDerivedData because the derived links copy the source details
            // set here. It throws if a merged link names an AbsEntry with no merged node.
            _tree.SetDetailsOnLinks();
            _tree.CalculateDerivedData();
        }

        public BatchTreeModel Tree { get { return _tree; } }
    }
}
