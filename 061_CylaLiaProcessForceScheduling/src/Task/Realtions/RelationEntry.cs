/*
 * Links a from-entity to a to-entity and carries a visited flag. Every property assignment goes
 * through the Notifier base: Changing may reject the assignment or supply the value actually
 * stored, then Changed gets the old and new values. The constructor writes the fields directly, so
 * building an entry raises no notifications.
 */
using CylaLia.ProcessForce.Scheduling.Task.Notifier;

namespace CylaLia.ProcessForce.Scheduling.Task.Realtions
{
    internal class RelationEntry : Notifier.Notifier, IRelationEntry
    {
        private IBaseEntity _FromEntity;
        private IBaseEntity _ToEntity;
        private bool _Visited;

        public RelationEntry(IBaseEntity from, IBaseEntity to)
        {
            _FromEntity = from;
            _ToEntity = to;
            _Visited = false;
        }

        public IBaseEntity FromEntity
        {
            get => _FromEntity;
            set
            {
                dynamic newValue = null;
                // The stored value is newValue from Changing, not the incoming value. When
                // Changing returns false, the field stays unchanged and Changed is never called.
                if (Changing(nameof(FromEntity), _FromEntity, value, out newValue, CurrentChangeOptions))
                {
                    // The old value is captured before the field is overwritten, so Changed
                    // receives the prior entity.
                    dynamic old = _FromEntity; _FromEntity = newValue;
                    Changed(nameof(FromEntity), old, newValue, CurrentChangeOptions);
                }
            }
        }
        public IBaseEntity ToEntity
        {
            get => _ToEntity;
            set
            {
                dynamic newValue = null;
                if (Changing(nameof(ToEntity), _ToEntity, value, out newValue, CurrentChangeOptions))
                {
                    // The same sequence as FromEntity: the value approved by Changing is stored,
                    // then the old and new entities are reported.
                    dynamic old = _ToEntity; _ToEntity = newValue;
                    Changed(nameof(ToEntity), old, newValue, CurrentChangeOptions);
                }
            }
        }
        public bool Visited
        {
            get => _Visited;
            set
            {
                dynamic newValue = false;
                if (Changing(nameof(Visited), _Visited, value, out newValue, CurrentChangeOptions))
                {
                    // For the flag, old holds the previous bool, so Changed can report a change
                    // such as false to true.
                    dynamic old = _Visited; _Visited = newValue;
                    Changed(nameof(Visited), old, newValue, CurrentChangeOptions);
                }
            }
        }
    }
}
