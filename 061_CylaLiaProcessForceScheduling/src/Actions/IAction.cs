/*
 * Declares an undoable action: Action runs with named inputs, Undo reverses it, and each action
 * exposes its name and parameter dictionary.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Actions
{
    public interface IAction
    {
        void Undo(object parameter);

        void Action(Dictionary<string, object> inputParameters);

        Dictionary<string, object> Parameters { get;  }

        string ActionName { get;  }

    }

}
