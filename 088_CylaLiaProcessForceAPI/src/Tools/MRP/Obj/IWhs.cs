/*
 * Warehouse contract giving a code, an optional branch id and a settable internal lead time.
 */
using System;
namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public interface IWhs
    {
        string WhsCode { get; }

        /// <summary>
        /// Nullable, so it may hold no value and callers must check HasValue.
        /// </summary>
        int? BPLId { get; }

        TimeSpan InternalLeadTime { get; set; }
    }
}
