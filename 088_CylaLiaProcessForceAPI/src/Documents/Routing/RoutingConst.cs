/*
 * Holds shared string constants for routing documents, naming the operation, property, resource
 * and relation collections.
 */
namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal class RoutingConst
    {
        public const string Operations = "rtgOprMtx";
        public const string OperationProperties = "rtgOprPrp";
        public const string OperationResources = "rtgOprRsc";
        public const string OperationResourceProperties = "rtgOprRPr";
        /// <summary>
        /// Unlike the other keys, this value is the same as its constant name.
        /// </summary>
        public const string Relations = "Relations";
    }
}
