/*
 * Builds a workflow Condition from Field and Value, with CompareValue always set to true.
 */
#region

using CylaLia.WebAPI.Model.UI.Workflows;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class ConditionClass : ICommand
    {
        protected Condition _result;

        #region Properties

        public string Field { get; set; }
        public string Value { get; set; }

        #endregion

        #region ICommand implementation

        /// <summary>
        /// CanExecute is always true, so each call creates a new Condition from Field and Value as
        /// they are at that moment; later edits to this object do not change a Condition already
        /// returned.
        /// </summary>
        public Condition GetCondition()
        {
            if (CanExecute()) Execute();
            return _result;
        }

        public bool CanExecute()
        {
            return true;
        }

        public void Execute()
        {
            _result = new Condition();
            _result.Field = Field;
            _result.Value = Value;
            _result.CompareValue = true;
        }

        #endregion
    }
}
