/*
 * Groups the string identifiers for the resource document's properties, attachments, linked tools
 * and planning information.
 */
namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal class ResourceConst
    {
        public const string Properties = "rscPrpMtx";
        public const string Attachments = "rscAttMtx";
        public const string LinkedTools = "rscLToMtx";
        public const string PlanningInformation = "CT_PF_RSC3";
    }
}
