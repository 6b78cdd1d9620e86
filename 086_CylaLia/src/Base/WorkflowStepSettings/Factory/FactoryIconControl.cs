/*
 * Icon control with type code 16 and the background string 168;178;186 in place of the base
 * 255;255;255.
 */
#region

using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Specific = CylaLia.WebAPI.Model.UI.AppDescription.Specific;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryIconControl : FactoryControl
    {
        #region methods

        #region ctor

        public FactoryIconControl(string uidName) : base(uidName)
        {
            _type = 16;
            BackgroundColor = "168;178;186";
        }

        #endregion

        #region implements

        public override bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Empty, so the built item carries only the base local databinding and any actions.
        /// </summary>
        public override void Execute()
        {
        }

        #endregion

        #endregion
    }
}
