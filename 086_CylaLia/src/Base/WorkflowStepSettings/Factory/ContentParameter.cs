/*
 * Parameter whose output is an ActionParameter named P1, of type content, carrying the value given
 * to the constructor.
 */
#region

using System;
using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class ContentParameter : Parameter
    {
        #region methods

        public ContentParameter(string value)
        {
            _value = value;
            _type = "content";
            _name = "P1";
        }

        #region implementation Icommand

        /// <summary>
        /// A null or empty value makes this false, so ContentParameter("") is accepted by the
        /// constructor and only throws later, in GetParameterXML.
        /// </summary>
        public override bool CanExecute()
        {
            return !string.IsNullOrEmpty(_value);
        }

        public override void Execute()
        {
            var P1 = new ActionParameter
            {
                Name = _name,
                Type = _type,
                Value = _value
            };
            _result = P1;
        }

        #endregion

        #endregion
    }
}
