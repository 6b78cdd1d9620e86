/*
 * Holds the CT_PF_CMP1 name used for example batch size rows.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    public class CostsComparisonConstants
    {
        public const string ExampleBatchSizes = "CT_PF_CMP1";
    }
}
