/*
 * Remote combo that always uses type code 17, overwriting the 2 set by the FactoryCTCombo
 * constructor it calls.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryCTComboPicker : FactoryCTCombo
    {
        public FactoryCTComboPicker(string uidName) : base(uidName)
        {
            _type = 17;
            FontColor = 0;
        }
    }
}
