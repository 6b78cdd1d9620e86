/*
 * Describes a client-side action: the constructor fixes event code 3, type "local" and an empty
 * URL. CanExecute requires a return value. Execute copies these settings and any condition into an
 * ActionDescription named "A1" and stores it as the result.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class LocalAction : Action
    {
        public LocalAction()
        {
            _onEvent = 3;
            _type = "local";
            _url = "";
        }

        public override bool CanExecute()
        {
            return !String.IsNullOrEmpty(_return);
        }

        public override void Execute()
        {
            ActionDescription actionXml = new ActionDescription();
            actionXml.Name = "A1";
            actionXml.OnEvent = _onEvent.ToString();
            actionXml.Type = _type;
            actionXml.Return = _return;
            actionXml.Url = _url;
            if (_condition != null)
            {
                actionXml.Condition = _condition.GetCondition();
            }
            _result = actionXml;
        }
    }
}
