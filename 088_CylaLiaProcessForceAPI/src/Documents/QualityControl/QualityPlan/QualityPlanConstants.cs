/*
 * Holds one string constant, "QPLinesMtx", reachable as QualityPlanConstants.Lines.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan
{
    class QualityPlanConstants
    {
        public const string Lines = "QPLinesMtx";
    }
}
