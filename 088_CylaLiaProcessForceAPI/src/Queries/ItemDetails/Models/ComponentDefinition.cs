/*
 * A plain data model that pairs a parent item and revision with one component item and revision,
 * describing a single parent-to-component link.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails.Models
{
    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class ComponentDefinition
    {
        /// <summary>
        /// These are unvalidated strings, so any of the four stays null until it is set.
        /// </summary>
        public string ParentItemCode { get; set; }
        public string ParentRevision { get; set; }
        public string ComponentItemCode { get; set; }
        public string ComponentRevision { get; set; }
    }
}
