/*
 * Holds a document's state and lets PropertyChanging subscribers veto a change before it is stored
 * and announced through PropertyChanged.
 */
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.PickAndPack.StateModel
{
    public class DocumentStateManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Empty is 0, so a new manager starts in Empty through the field's default value.
        /// </summary>
        public enum State
        {
            Empty = 0,
            Add = 1,
            Loaded = 2,
            Update = 3
        }

        private State _DocumentState;
        public State DocumentState
        {
            get { return _DocumentState; }
            set
            {
                // Assigning the current state again raises neither event.
                if (_DocumentState != value)
                {
                    // A true result means a subscriber cancelled, and the old state is kept
                    // without notification.
                    if (!OnPropertyChanging("DocumentState", value))
                    {
                        _DocumentState = value;
                        OnPropertyChanged("DocumentState");
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event DocumentChangeingStateEventHandler PropertyChanging;

        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Returns false when nobody subscribes. All handlers share one args object, so the Cancel
        /// value left by the last handler decides.
        /// </summary>
        public bool OnPropertyChanging(string name, State newstate)
        {
            var cancel = false;
            var handler = PropertyChanging;

            if (handler != null)
            {
                var eventargs = new DocumentStateChangingEventArgs(name, newstate);
                handler(this, eventargs);
                cancel = eventargs.Cancel;
            }
            return cancel;
        }
    }
}
