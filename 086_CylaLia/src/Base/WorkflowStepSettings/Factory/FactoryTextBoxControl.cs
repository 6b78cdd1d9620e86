/*
 * Text box control with type code 0 and font color 0; building it gives the base local databinding
 * on BindField plus any actions, since Execute adds nothing.
 */
#region

using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryTextBoxControl : FactoryControl
    {
        #region methods

        #region ctor

        public FactoryTextBoxControl(string uidName) : base(uidName)
        {
            _type = 0;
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
