/*
 * A data holder for one bill-of-materials revision: its revision code, a count, and the related
 * DocEntries gathered into one value.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails.Models
{
    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class BomActiveRevision
    {
        public string Revision { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// A single string rather than a list, so any consumer must split it itself.
        /// </summary>
        public string AggregatedDocEntries { get; set; }
    }
}
