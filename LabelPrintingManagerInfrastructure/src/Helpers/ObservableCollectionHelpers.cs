using System.Collections.Generic;
using System.Collections.ObjectModel;
using Force.DeepCloner;

namespace CylaLia.LabelPrinting.Manager.Infrastructure.Helpers
{
    /// <summary>
    /// Deep copies of the lists a screen loads, kept as the baseline its save compares the edited rows with.
    /// </summary>
    public static class ObservableCollectionHelpers
    {
        public static List<T> DeepCopyList<T>(this List<T> list)
        {
            return list.DeepClone();
        }

        public static ObservableCollection<T> DeepCopy<T>(List<T> list)
        {
            return new ObservableCollection<T>(list.DeepClone());
        }
    }
}
