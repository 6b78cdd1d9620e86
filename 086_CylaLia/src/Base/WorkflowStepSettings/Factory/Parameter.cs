/*
 * Base for commands that produce an ActionParameter from protected name, type and value fields.
 */
#region

using System;
using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public abstract class Parameter : ICommand
    {
        protected ActionParameter _result;

        protected string _name { get; set; }
        protected string _type { get; set; }
        protected string _value { get; set; }

        #region methods

        /// <summary>
        /// Unlike Action.GetAction, a false CanExecute here throws instead of returning an old or
        /// null result, so callers get either a built parameter or an exception.
        /// </summary>
        public ActionParameter GetParameterXML()
        {
            if (CanExecute())
                Execute();
            else
                throw new Exception("Value nie moze być puste");

            return _result;
        }

        #region implements

        public abstract bool CanExecute();
        public abstract void Execute();

        #endregion

        #endregion
    }
}
