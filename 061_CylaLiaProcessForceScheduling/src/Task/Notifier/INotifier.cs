/*
 * Change-notification contract for entities: a flags enum selects the steps to run, and the
 * notifier raises the standard changing and changed events and keeps a list of resolvers.
 */
using CylaLia.ProcessForce.Scheduling.Task.Notifier;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.Scheduling.Task.Notifier {

[Flags] public enum ChangeOprions
{
    None = 0,
    Notify = 1 << 0,
    ResolverValidate = 1 << 1,
    Resolverormalize = 1 << 2,    
    ResolverChange = 1 << 3,
    /// <summary>
    /// All combines the four single-bit flags, so 1 + 2 + 4 + 8 = 15.
    /// </summary>
    All = Notify | ResolverValidate | Resolverormalize | ResolverChange
}
    internal interface INotifier: INotifyPropertyChanged, INotifyPropertyChanging {
        List<INotifyChangeResolver> Resolvers { get; set; }

        /// <summary>
        /// The out parameter can return a different value from the one proposed.
        /// </summary>
        bool Changing(string propertyName, object currentValue, object neValue, out object _outValue,ChangeOprions options= ChangeOprions.Notify);
        void Changed(string propertyName, object currentValue, object neValue, ChangeOprions options = ChangeOprions.Notify);
    }
}
