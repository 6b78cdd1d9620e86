/*
 * Holds one shared string constant, "Lines", for this namespace's code.
 */
namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate
{
    internal class OrderlessProductionTemplateConst
    {
        public const string Lines = "Lines";
    }
}
