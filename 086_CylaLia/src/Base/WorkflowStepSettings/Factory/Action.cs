/*
 * Base for commands that build an ActionDescription: GetAction runs the derived Execute only when
 * the derived CanExecute agrees, then returns _result. SetReturn and SetCondition only store
 * values in protected fields, and nothing in this class reads them.
 */
#region

using System;
using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public abstract class Action : ICommand
    {
        #region Properties

        protected ActionDescription _result;
        protected ConditionClass _condition;
        protected int _onEvent { get; set; }
        protected string _type { get; set; }
        protected string _return { get; set; }
        protected string _url { get; set; }

        #endregion

        #region methods

        public void SetReturn(string text)
        {
            _return = text;
        }

        public void SetCondition(ConditionClass c)
        {
            _condition = c;
        }

        /// <summary>
        /// When CanExecute is false, whatever _result already holds is returned, which is null
        /// unless something has set it.
        /// </summary>
        public ActionDescription GetAction()
        {
            if (CanExecute()) Execute();
            return _result;
        }

        #region ICommand implementation

        public abstract bool CanExecute();
        public abstract void Execute();

        #endregion

        #endregion
    }
}
