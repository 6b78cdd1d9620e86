/*
 * Abstract base for scheduling actions: subclasses implement Action over named inputs and Undo,
 * set ActionName, and keep run state in Parameters.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Actions
{
    abstract class BaseAction : IAction
    {
        [Log("detailed")]
        protected BaseAction()
        {
        }

        public abstract void Action(Dictionary<string, object> inputParameters);

        public abstract void Undo(object parameter);

        public string ActionName { get; protected set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}
