/*
 * Tracks recorded actions in a History and moves through it for undo and redo. CurrentAction is
 * set only while a record, undo or redo step is in progress. RecordAction rejects nulls and
 * re-entrant calls and skips actions whose CanExecute returns false. Otherwise it appends the
 * action to the history and moves forward when the append succeeds. Undo and Redo do nothing when
 * the history cannot move, and throw if called while another action is in progress.
 */
using CylaLia.WMS.API.Base.History;
using System;

namespace CylaLia.WMS.API.Base
{
    public class BaseActionManager<T>
        where T : BaseCacheAction
    {
        public History.History<T> History { get; private set; }

        public T CurrentAction { get; private set; }

        /// <summary>
        /// Other methods check this to detect being called re-entrantly from inside a running step.
        /// </summary>
        public bool ActionIsExecuting
        {
            get { return CurrentAction != null; }
        }

        public BaseActionManager()
        {
            History = new History.History<T>();
        }

        public void RecordAction(T action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("BaseActionManager.RecordAction: the action argument is null");
            }

            // Check if not executing action!
            CheckNotRunningBeforeRecording(action);

            // Execute the action directly and keep a record.
            if (action.CanExecute())
            {
                RunActionDirectly(action);
            }
        }

        private void RunActionDirectly(T actionToRun)
        {
            CheckNotRunningBeforeRecording(actionToRun);

            CurrentAction = actionToRun;
            // The finally clears CurrentAction even if AppendAction throws, so a failed append
            // does not block later recordings.
            try
            {
                // Nothing moves when AppendAction returns false, so the cursor stays on the
                // current state.
                if (History.AppendAction(actionToRun))
                    History.MoveForward();
            }
            finally
            {
                CurrentAction = null;
            }
        }

        /// <summary>
        /// Resets the history and drops any in-progress marker; visible only within the assembly.
        /// </summary>
        internal void Clear()
        {
            History.Clear();
            CurrentAction = null;
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            if (ActionIsExecuting)
                throw new InvalidOperationException(String.Format("ActionManager is currently busy executing a transaction ({0}). This transaction has called Undo() which is not allowed until the transaction ends. Please examine the stack trace of this exception to see what part of your code called Undo.", CurrentAction));

            // CurrentAction holds the undone action only while MoveBack runs, so any RecordAction
            // reached during it is rejected.
            CurrentAction = History.CurrentState.PreviousAction;
            History.MoveBack();
            CurrentAction = null;
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            if (ActionIsExecuting)
                throw new InvalidOperationException(String.Format("ActionManager is currently busy executing a transaction ({0}). This transaction has called Redo() which is not allowed until the transaction ends. Please examine the stack trace of this exception to see what part of your code called Redo.", CurrentAction));

            // Mirrors Undo: the redone action is held only while MoveForward runs.
            CurrentAction = History.CurrentState.NextAction;
            History.MoveForward();
            CurrentAction = null;
        }

        public bool CanUndo
        {
            get { return History.CanMoveBack; }
        }

        public bool CanRedo
        {
            get { return History.CanMoveForward; }
        }

        private void CheckNotRunningBeforeRecording(T candidate)
        {
            if (CurrentAction != null)
            {
                // The candidate is used only in the message; a null candidate prints as an empty
                // string.
                var cnd = candidate != null ? candidate.ToString() : "";
                throw new InvalidOperationException(String.Format(
                    "ActionManager.RecordActionDirectly: the ActionManager is currently running or undoing an action ({0}), and this action (while being executed) attempted to recursively record another action ({1}), which is not allowed. You can examine the stack trace of this exception to see what the executing action did wrong and change this action not to influence the Undo stack during its execution. Checking if ActionManager.ActionIsExecuting == true before launching another transaction might help to avoid the problem. Thanks and sorry for the inconvenience.", CurrentAction.ToString(), cnd));
            }
        }
    }
}
