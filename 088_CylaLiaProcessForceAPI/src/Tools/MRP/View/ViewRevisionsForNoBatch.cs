/*
 * Gathers an item's revision rows into one revisions view for the no-batch case. Rows that share a
 * Revision value are merged by appending their warehouses, while all-warehouse rows are appended
 * without merging. AddRevisions may be called repeatedly to fold in more items.
 */
using System; 
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;


namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewRevisionsForNoBatch : BaseView
    {
        public List<ViewRevision> Revisions { get; set; } = new List<ViewRevision>();
        public List<ViewRevisionAllWarehouses> RevisionsAllWarehouses { get; set; } = new List<ViewRevisionAllWarehouses>();

        public DateTime? StartLeadTime { get; set; }
        public DateTime? EndLeadTime { get; set; }

        public ViewRevisionsForNoBatch(ViewItem item)
        {
            Name = "Revisions";
            Type = ResultsViewRowType.Revision;
            if (item != null)            
                AddRevisions(item);            
        }
        public void AddRevisions(ViewItem item)
        {
            AddRevisionsInternal(item.Revisions);
            AddRevisionsAllWarehousesInternal(item.RevisionsAllWarehouses);
            // Each call overwrites both lead-time bounds, so after several calls they hold only
            // the latest item's values.
            StartLeadTime = item.StartLeadTime;
            EndLeadTime = item.EndLeadTime;

        }
    
        protected void AddRevisionsInternal(List<ViewRevision> revisions)
        {
            foreach (var newRevision in revisions)
            {
                // The first stored entry is kept, so its Warehouses list, on the caller's original
                // object, grows with each later match.
                var rev = Revisions.Find(r => r.Revision == newRevision.Revision);
                if (rev != null)
                    rev.Warehouses.AddRange(newRevision.Warehouses);
                else
                    Revisions.Add(newRevision);
            }
        }

        protected void AddRevisionsAllWarehousesInternal(List<ViewRevisionAllWarehouses> revisions)
        {
            RevisionsAllWarehouses.AddRange(revisions);
        }
    }
}
