/*
 * Per-property change resolver with three hooks: validate, normalize and changed. Each hook gets
 * the property name, the old and new values, and the entity.
 */
using CylaLia.ProcessForce.Scheduling.Task.Notifier;

namespace CylaLia.ProcessForce.Scheduling.Task.Notifier {


    internal interface INotifyChangeResolver {

        bool Validate(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object);

        object Normalize(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object);

        void Changed(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object);
    }
}
