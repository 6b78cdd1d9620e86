/*
 * Holds the child table name that keys the finding's classes collection.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding
{
    internal class FindingChild
    {
        public const string Classes = "CT_PF_IFN1";
    }
}
