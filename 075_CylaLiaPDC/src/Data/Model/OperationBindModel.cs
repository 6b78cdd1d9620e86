using System.Collections.ObjectModel;

namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// The inputs and outputs bound to a time entry's operation (OperationBind window). No route or
    /// query of the code says where an operation's binds stand, so none is read (README): both lists
    /// stay empty and the bind button stays uncoloured.
    /// </summary>
    public class OperationBindModel
    {
        public OperationBindModel(TimeRegistryEntry parent)
        {
            Parent = parent;
        }

        public TimeRegistryEntry Parent { get; }
        public ObservableCollection<object> In { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> Out { get; } = new ObservableCollection<object>();
    }
}
