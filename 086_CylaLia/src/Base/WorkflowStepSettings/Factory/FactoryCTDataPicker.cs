/*
 * Control with type code 11 and font color 0; Execute is empty, so it adds nothing beyond the base
 * local databinding and the action table.
 */
#region


#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryCTDataPicker : FactoryControl
    {
        #region methods

        #region ctor

        public FactoryCTDataPicker(string uidName) : base(uidName)
        {
            _type = 11;
            FontColor = 0;
        }

        #endregion

        #region implements

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
        }

        #endregion

        #endregion
    }
}
