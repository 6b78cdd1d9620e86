/*
 * Wraps the proposed bill of materials changes with a RunInOneTransaction flag and an overall
 * update status and message. The list starts empty.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange
{
    public class ProposedChanges
    {
        public List<BCBillOfMaterials> BillOfMaterials { get; set; }
        public bool RunInOneTransaction { get; set; }
        public UpdateStatus UpdateStatus { get; set; }
        public string UpdateMessage { get; set; }

        public ProposedChanges()
        {
            BillOfMaterials = new List<BCBillOfMaterials>();
        }
    }
}
