using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// An action of an item or a workflow: "remote" (an HTTP call to Url with its parameters),
    /// "local" or "filter"; Return names what the client does with the answer
    /// (e.g. "workflow.next", "Workflow.Object"); OnEvent is the control event that starts it.
    /// </summary>
    public class ActionDescription : ICloneable
    {
        public ActionDescription()
        {
            Id = "";
            Name = "";
            Type = "";
            Url = "";
            Return = "";
        }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("onEvent")]
        public string OnEvent { get; set; }

        /// <summary>
        /// A relative server URL; [{Field}] parts are filled from the bound business item.
        /// </summary>
        [XmlAttribute("url")]
        public string Url { get; set; }

        [XmlAttribute("return")]
        public string Return { get; set; }

        /// <summary>
        /// Id of the action this one is inserted before (customised workflows).
        /// </summary>
        [XmlAttribute("before")]
        public string BeforId { get; set; }

        /// <summary>
        /// Id of the action this one is inserted after (customised workflows).
        /// </summary>
        [XmlAttribute("after")]
        public string AfterId { get; set; }

        /// <summary>
        /// Id under which the client caches the workflow this action returns.
        /// </summary>
        [XmlAttribute("constWorkflowId")]
        public string ConstWorkflowId { get; set; }

        public Condition Condition { get; set; }

        [XmlArray("parameters")]
        [XmlArrayItem("parameter")]
        public ActionParameter[] Parameters { get; set; }

        public object Clone()
        {
            var action = MemberwiseClone() as ActionDescription;
            if (Condition != null)
                action.Condition = Condition.Clone() as Condition;
            if (Parameters != null)
                action.Parameters = Parameters.Select(p => p.Clone() as ActionParameter).ToArray();
            return action;
        }
    }
}
