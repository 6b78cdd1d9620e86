using CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange;

namespace CylaLia.AppEngine.BulkChangePlugin.Services
{
    /// <summary>
    /// Bulk changes of bills of materials by scenario code: the proposed changes calculated and stored, read back,
    /// and executed.
    /// </summary>
    public interface IBulkChangeService
    {
        void ExecuteBulkChangeProposedChanges(string ScenarioCode);

        ProposedChanges GetProposedChanges(string ScenarioCode);

        void CalculateBulkChangeProposedChanges(string ScenarioCode);
    }
}
