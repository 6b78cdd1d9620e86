namespace CylaLia.ProcessForce.Scheduling.Task.Notifier
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Implementation of notification.
    /// </summary>
    internal class Notifier : INotifier, INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// The current change options.
        /// </summary>
        internal ChangeOprions CurrentChangeOptions = ChangeOprions.All;

        public Notifier()
        {
            // Starts empty so the loops below run without a null check; assigning null to
            // Resolvers later would make them throw.
            Resolvers = new List<INotifyChangeResolver>();
        }

        /// <summary>
        /// The list of change resolvers.
        /// </summary>
        public List<INotifyChangeResolver> Resolvers { get; set; }

        /// <summary>
        /// The occurs when a property value change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The occurs when a property value is changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when value changes.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="neValue">The new value.</param>
        /// <param name="options">The options.</param>
        public void Changed(string propertyName, dynamic currentValue, dynamic neValue, ChangeOprions options = ChangeOprions.Notify)
        {
            if (this.ContainsOption(options, ChangeOprions.ResolverChange))
            {
                foreach (var resolver in Resolvers)
                {
                    // Passes null when this instance does not implement IBaseEntity, so resolvers
                    // must accept a null entity.
                    resolver.Changed(propertyName, currentValue, neValue, this as IBaseEntity);
                }
            }

            if (this.ContainsOption(options, ChangeOprions.Notify))
            {
                // Copies the handler first so a subscriber removed on another thread between the
                // null check and the call cannot cause a null invocation.
                var ev = this.PropertyChanged;
                if (ev != null)
                {
                    ev(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Occurs when a value is changing.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="neValue">The new value.</param>
        /// <param name="_outValue">The changed/corrected/validated value in case of <paramref name="neValue"/> is not valid value for property.</param>
        /// <param name="options">The options.</param>
        /// <returns>If value valid.</returns>
        public bool Changing(string propertyName, dynamic currentValue, dynamic neValue, out object _outValue, ChangeOprions options = ChangeOprions.Notify)
        {
            bool result = true;

            if (this.ContainsOption(options, ChangeOprions.Resolverormalize))
            {
                foreach (var resolver in Resolvers)
                {
                    // Each resolver receives the value returned by the previous one, so resolver
                    // order in the list decides the final normalised value.
                    neValue = resolver.Normalize(propertyName, currentValue, neValue, this as IBaseEntity);
                }
            }

            if (this.ContainsOption(options, ChangeOprions.ResolverValidate))
            {
                foreach (var resolver in Resolvers)
                {
                    var rVal = resolver.Validate(propertyName, currentValue, neValue, this as IBaseEntity);

                    if (!rVal)
                    {
                        result = false;
                        // The first resolver that rejects the value stops validation; later
                        // resolvers are not asked and the changing event is not raised.
                        break;
                    }
                }
            }

            // The comparison is dynamic, so it uses the runtime operator of the value types; with
            // reference types lacking an overload it compares references, so an equal but distinct
            // object still raises the event.
            var conditionCurrentNotEqualsNew = ContainsOption(options, ChangeOprions.Notify) && currentValue != neValue;

            if (conditionCurrentNotEqualsNew && result)
            {
                var ev = this.PropertyChanging;
                if (ev != null)
                {
                    ev(this, new PropertyChangingEventArgs(propertyName));
                }
            }

            // The normalised value is returned even when validation fails, so callers must check
            // the result before assigning it.
            _outValue = neValue;

            return result;
        }

        /// <summary>
        /// Determines whether [contains option] [the specified what].
        /// </summary>
        /// <param name="where">The where.</param>
        /// <param name="what">Ia witch field to search.</param>
        /// <returns>
        ///   <c>true</c> if [contains option] [the specified what]; otherwise, <c>false</c>.
        /// </returns>
        private bool ContainsOption(ChangeOprions where, ChangeOprions what)
        {
            // Every flag in what must be set in where; a combined what such as All is matched only
            // when all its bits are present.
            return (where & what) == what;
        }
    }
}
