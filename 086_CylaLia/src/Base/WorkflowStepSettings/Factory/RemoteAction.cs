/*
 * Describes a server-call action whose URL is given to the constructor and whose parameters are
 * collected through AddParameter before Execute runs. CanExecute requires a non-empty URL. Execute
 * builds an ActionDescription named "A1" with event code 3 and type "remote", adding the condition
 * when one is set, and stores it as the result.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class RemoteAction : Action
    {
        private List<Parameter> _listParameters { get; set; }

        public RemoteAction(string url)
        {
            _onEvent = 3;
            _type = "remote";
            _url = url;
            _listParameters = new List<Parameter>();
        }

        public void AddParameter(Parameter p)
        {
            _listParameters.Add(p);
        }

        public override bool CanExecute()
        {
            return !String.IsNullOrEmpty(_url);
        }

        public override void Execute()
        {
            ActionDescription actionXml = new ActionDescription();
            actionXml.Name = "A1";
            actionXml.OnEvent = _onEvent.ToString();
            actionXml.Type = _type;
            actionXml.Return = _return;
            actionXml.Url = _url;
            // Parameters are converted in the order they were added; with none added the array is
            // empty.
            actionXml.Parameters = PreparingActionParameters();
            if (_condition != null)
            {
                actionXml.Condition = _condition.GetCondition();
            }
            _result = actionXml;
        }

        ActionParameter[] PreparingActionParameters()
        {
            List<ActionParameter> listParameters = new List<ActionParameter>();
            foreach (var item in _listParameters)
            {
                listParameters.Add(item.GetParameterXML());
            }
            return listParameters.ToArray();
        }
    }
}
