using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>Warehouse in SAP (OWHS), as WhsDataLoader reads it for a planning run.</summary>
    public class WhsInfo : IWhs
    {
        public string WhsCode { get; set; }

        /// <summary>
        /// The warehouse's branch; null when branches are not enabled.
        /// </summary>
        public int? BPLId { get; set; }

        public TimeSpan InternalLeadTime { get; set; }
    }
}
