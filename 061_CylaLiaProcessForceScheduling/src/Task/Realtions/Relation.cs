/*
 * Holds an ordered list of relation entries plus a quantity and a relation type, and reports
 * changes in two ways. Adding, removing or clearing entries through this class raises
 * CollectionChanged. Assigning Quantity, Relations or TypeOfRelation goes through the inherited
 * Changing/Changed pair instead. Edits made directly on the list returned by Relations raise no
 * collection event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.Task.Notifier;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Task.Realtions
{
    [Log(ProfileName = "extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    internal class Relation : Notifier.Notifier, IRelation
    {
        private double _Quantity;
        private List<IRelationEntry> _Relations;
        private RelationType _TypeOfRelation;

        /// <summary>
        /// Each entry goes through Add, so listeners get one Add event per entry rather than a
        /// single batch event.
        /// </summary>
        public void AddRange(IEnumerable<IRelationEntry> listOfRelation)
        {
            foreach (var relationEntry in listOfRelation)
                Add(relationEntry);
        }

        public void Add(IRelationEntry relation)
        {
            Relations.Add(relation);
            CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, relation));
        }

        public void Remove(IRelationEntry relation)
        {
            // The index is read before removal because the Remove event arguments carry the old
            // position. For an absent entry, IndexOf gives -1 and Remove returns false, so no
            // event is raised.
            int index = Relations.IndexOf(relation);
            if (Relations.Remove(relation) && CollectionChanged != null)
                CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, relation, index));
        }

        public void Clear()
        {
            Relations.Clear();
            // A Reset event carries no items, so listeners must re-read the whole list.
            CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }


        /// <summary>
        /// Initial values are assigned through the property setters, so they also pass through
        /// Changing and Changed.
        /// </summary>
        public Relation()
        {
            Relations = new List<IRelationEntry>();
            Quantity = 0.0;
            TypeOfRelation = RelationType.Standard;
        }

        public double Quantity
        {
            get => _Quantity;
            set
            {
                dynamic refValue = 0.0;
                // Changing receives the old and proposed values and hands back refValue as the
                // value to store. When it returns false, the field keeps its value and Changed is
                // not called.
                if (Changing(nameof(Quantity), _Quantity, value, out refValue, CurrentChangeOptions))
                {
                    // The old value is captured before the field is overwritten, so Changed can
                    // receive both the old and new values.
                    dynamic oldValue = _Quantity;

                    _Quantity = refValue;
                    Changed(nameof(Quantity), oldValue, refValue, CurrentChangeOptions);
                }
            }
        }

        public List<IRelationEntry> Relations
        {
            get => _Relations;
            set
            {
                dynamic refValue = null;
                if (Changing(nameof(Relations), _Relations, value, out refValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _Relations;

                    _Relations = refValue;
                    Changed(nameof(Relations), oldValue, refValue, CurrentChangeOptions);
                }
            }
        }

        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        public RelationType TypeOfRelation
        {
            get => _TypeOfRelation;
            set
            {
                dynamic refValue = RelationType.Standard;
                if (Changing(nameof(TypeOfRelation), _TypeOfRelation, value, out refValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _TypeOfRelation;

                    _TypeOfRelation = refValue;
                    Changed(nameof(TypeOfRelation), oldValue, refValue, CurrentChangeOptions);
                }
            }
        }

        /// <summary>
        /// Sets Visited to false on every entry currently in the list.
        /// </summary>
        public void ResetVisided()
        {
            foreach (IRelationEntry relation in Relations)
                relation.Visited = false;
        }

        /// <summary>
        /// Returns the underlying list's enumerator, so adding or removing entries during a foreach
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerator<IRelationEntry> GetEnumerator()
        {
            return Relations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Relations.GetEnumerator();
        }
    }
}
