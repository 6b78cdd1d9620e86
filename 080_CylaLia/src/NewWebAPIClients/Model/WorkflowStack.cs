/*
 * Keeps an ordered list of workflows with a cursor, CurrentPosition, that marks the active entry.
 * Push drops every entry after the cursor before appending, so the list behaves like a navigation
 * history. Push and Pop both move the cursor to the last index. Current reads the entry at the
 * cursor, while Top, the indexer and enumeration read the list directly.
 */
using CylaLia.WebAPI.Model.UI.Workflows;
using System.Collections.Generic;

namespace NewWebAPIClients.Model
{
    public class WorkflowStack : IEnumerable<Workflow>
    {
        List<Workflow> Stack { get; set; }
        
        /// <summary>
        /// Not range-checked when set; Current will index with whatever value is stored here.
        /// </summary>
        public int CurrentPosition { get; set; }
        
        public WorkflowStack()
        {
            Stack = new List<Workflow>();
        }
        public void Push(Workflow w)
        {
            // With Count 5 and CurrentPosition 2, RemoveRange(3, 2) drops indices 3 and 4; after
            // the Add, Count is 4 and the cursor is 3.
            if(CurrentPosition<Stack.Count-1)
            {
                Stack.RemoveRange(CurrentPosition+1, Count - CurrentPosition-1);

            }
            Stack.Add(w);
            CurrentPosition = Count-1;
        }

        public Workflow Pop()
        {
            Workflow value = Stack[Count - 1];
            Stack.RemoveAt(Count - 1);
            // The cursor moves to the new last index wherever it was; popping the only entry
            // leaves it at -1, so Current returns null.
            CurrentPosition = Count - 1;
            return value;
        }
        public Workflow Top
        {
            get { return Stack[Count - 1]; }
        }

        public Workflow Current
        {
            get {
                if(CurrentPosition<0)
                {
                    return null;
                }
                return Stack[CurrentPosition];
            }

        }
        #region IEnumerable<Workflow> Members

        public IEnumerator<Workflow> GetEnumerator()
        {
          return (IEnumerator<Workflow>)Stack.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)Stack.GetEnumerator();
        }

        #endregion

        public int Count
        {
            get
            {
                return Stack.Count;
            }
        }
        public Workflow this[int index]
        {
            get
            {
                return Stack[index];
            }
        }


    }
}
