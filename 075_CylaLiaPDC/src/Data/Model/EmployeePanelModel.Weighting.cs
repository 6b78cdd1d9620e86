using CylaLia.PDC.Data.Model.Weighting;

namespace CylaLia.PDC.Data.Model
{
    // The employee's weighing wizard (AddEntryModel's weight wizard commands set its operation, issue manager and
    // document, then open the wizard window over it; WeightingManager, Data/Model/Weighting).
    public partial class EmployeePanelModel
    {
        public WeightingManager WeightManager { get; } = new WeightingManager();
    }
}
