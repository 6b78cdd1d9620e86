namespace CylaLia.WMS.API.Base.History
{
    /// <summary>
    /// The undo/redo chain of an action manager: CurrentState is the node between the last action done
    /// (PreviousAction) and the next one to redo (NextAction).
    /// </summary>
    public class History<T>
        where T : BaseCacheAction
    {
        public History()
        {
            Clear();
        }

        public HistoryNode<T> CurrentState { get; private set; }

        public bool CanMoveBack => CurrentState.PreviousAction != null && CurrentState.PreviousNode != null;

        public bool CanMoveForward => CurrentState.NextAction != null && CurrentState.NextNode != null;

        /// <summary>
        /// Appends the action after the current state; whatever could have been redone from there is dropped.
        /// </summary>
        public bool AppendAction(T newAction)
        {
            CurrentState.NextAction = newAction;
            CurrentState.NextNode = new HistoryNode<T>(newAction, CurrentState);
            return true;
        }

        /// <summary>Runs the next action and moves after it.</summary>
        public void MoveForward()
        {
            if (!CanMoveForward)
                throw new System.InvalidOperationException("History.MoveForward cannot execute because CanMoveForward returned false (the current state is the last state in the undo buffer).");
            CurrentState.NextAction.Execute();
            CurrentState = CurrentState.NextNode;
        }

        /// <summary>Undoes the previous action and moves before it.</summary>
        public void MoveBack()
        {
            if (!CanMoveBack)
                throw new System.InvalidOperationException("History.MoveBack cannot execute because CanMoveBack returned false (the current state is the first state in the undo buffer).");
            CurrentState.PreviousAction.Undo();
            CurrentState = CurrentState.PreviousNode;
        }

        public void Clear()
        {
            CurrentState = new HistoryNode<T>();
        }
    }
}
