/*
 * Doubly linked history node: the two action properties hold the actions on either side of this
 * state, and the two node properties link its neighbors.
 */
namespace CylaLia.WMS.API.Base.History
{
    public class HistoryNode<T>
        where T : BaseCacheAction
    {
        public HistoryNode() { }
        /// <summary>
        /// Sets only the backward links; NextAction and NextNode stay null until a caller assigns
        /// them.
        /// </summary>
        public HistoryNode(T lastExistingAction, HistoryNode<T> lastExistingState)
        {
            PreviousAction = lastExistingAction;
            PreviousNode = lastExistingState;
        }

        public T PreviousAction { get; set; }

        public T NextAction { get; set; }

        public HistoryNode<T> PreviousNode { get; set; }

        public HistoryNode<T> NextNode { get; set; }
    }
}
