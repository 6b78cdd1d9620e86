/*
 * Small quantity text box control with type code 13 and font color 0; Execute does nothing, so its
 * item carries only the base local databinding and any actions.
 */
#region


#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryQuantitySmallTbxControl : FactoryControl
    {
        #region methods
        #region ctor

        public FactoryQuantitySmallTbxControl(string uidName) : base(uidName)
        {
            _type = 13;
            FontColor = 0;
        }

        #endregion

        #region icommand implementation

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
