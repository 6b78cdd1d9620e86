/*
 * Models one operation inside a manufacturing entity: its parent, predecessor and successor
 * relations, a visited flag and the tasks registered to it. Each property setter passes the
 * proposed value through Changing, stores whatever value Changing returns, and then reports the
 * old and new values to Changed. RefreshPredacessors links this operation to sibling operations
 * named in its exchange data. RefreshSucessors inverts the siblings' predecessor entries, so the
 * siblings' predecessors need refreshing first. The FromOtherMors variants then append links to
 * operations of the parent's neighbouring entities, adding to relations the plain refresh methods
 * have already assigned.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    internal partial class OperationEntity : BaseEntity, IOperationEntity
    {
        private IManufacturingEntity _parent;
        private CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation _Predacessors;
        private CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation _Sucessors;
        private bool _Visited;
        private List<ITaskEntity> _Tasks;

        public OperationEntity(IOperationTask exchangeData, ISchedulingContainer container)
            : base(exchangeData, container)
        {
            // Assigned through the setter, so even the initial empty list goes through Changing
            // and Changed; RegisterTask relies on it being non-null.
            this.Tasks = new List<ITaskEntity>();
        }

        public IOperationTask Data { get { return this.BaseData as IOperationTask; } }

        public IManufacturingEntity Parent
        {
            get { return this._parent; }
            set
            {
                object newVal;
                // Changing can substitute the value through newVal; the field takes newVal rather
                // than value, and nothing changes or is reported when Changing returns false.
                if (Changing("Parent", this._parent, value, out newVal, CurrentChangeOptions))
                {
                    object oldVal = this._parent;
                    this._parent = (IManufacturingEntity)newVal;
                    Changed("Parent", oldVal, newVal, CurrentChangeOptions);
                }
            }
        }

        public CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation Predacessors
        {
            get { return this._Predacessors; }
            set
            {
                object newVal;
                if (Changing("Predacessors", this._Predacessors, value, out newVal, CurrentChangeOptions))
                {
                    object oldVal = this._Predacessors;
                    this._Predacessors = (CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation)newVal;
                    Changed("Predacessors", oldVal, newVal, CurrentChangeOptions);
                }
            }
        }

        public CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation Sucessors
        {
            get { return this._Sucessors; }
            set
            {
                object newVal;
                if (Changing("Sucessors", this._Sucessors, value, out newVal, CurrentChangeOptions))
                {
                    object oldVal = this._Sucessors;
                    this._Sucessors = (CylaLia.ProcessForce.Scheduling.Task.Realtions.IRelation)newVal;
                    Changed("Sucessors", oldVal, newVal, CurrentChangeOptions);
                }
            }
        }
        public bool Visited
        {
            get { return this._Visited; }
            set
            {
                object newVal;
                if (Changing("Visited", this._Visited, value, out newVal, CurrentChangeOptions))
                {
                    object oldVal = this._Visited;
                    this._Visited = (bool)newVal;
                    Changed("Visited", oldVal, newVal, CurrentChangeOptions);
                }
            }
        }

        public List<ITaskEntity> Tasks
        {
            get { return this._Tasks; }
            set
            {
                object newVal;
                if (Changing("Tasks", this._Tasks, value, out newVal, CurrentChangeOptions))
                {
                    object oldVal = this._Tasks;
                    this._Tasks = (List<ITaskEntity>)newVal;
                    Changed("Tasks", oldVal, newVal, CurrentChangeOptions);
                }
            }
        }

        public override void Initialize()
        {
        }

        /// <summary>
        /// Puts the task in both this operation's list and the parent's Childs, so Parent must
        /// already be set.
        /// </summary>
        public void RegisterTask(ITaskEntity task)
        {
            this.Tasks.Add(task);
            this.Parent.Childs.Add(task);
        }

        public void RefreshPredacessors()
        {
            // A new relation replaces the old one on every call; with no Data, an empty relation
            // of default type is assigned.
            var relation = new Realtions.Relation();
            if (this.Data != null)
            {
                foreach (IOperationTask item in this.Data.Predacessors)
                {
                    // Siblings are matched by reference on Data. If the data lists predecessors A
                    // and B but only A's task belongs to a sibling, only one entry (A to this) is
                    // created.
                    var rel = this.Parent.Operations.FirstOrDefault(p => p.Data == item);
                    if (rel != null)
                    {
                        Realtions.RelationEntry relationEntry = new Realtions.RelationEntry(rel, this);
                        relation.Add(relationEntry);
                    }
                }
                relation.TypeOfRelation = this.Data.RelationType;
            }
            this.Predacessors = relation;
        }

        public void RefreshPredacessorsFromOtherMors()
        {
            if (this.Data != null)
            {
                // Cross-entity predecessors are considered only when the exchange data lists none.
                if (this.Data.Predacessors == null || !this.Data.Predacessors.Any())
                {
                    if (this.Parent.Predacessors != null && this.Parent.Predacessors.Any() && this.Container.Settings.TakeIntoAccountRelations)
                    {
                        foreach (var mor in this.Parent.Predacessors)
                        {
                            // From each predecessor entity, this takes the operations that have no
                            // successor inside that same entity, which are its final operations.
                            // Each one becomes an entry into this operation, appended to the
                            // existing relation.
                            this.Predacessors.Relations.AddRange((mor.FromEntity as IManufacturingEntity).Operations.Where(a => a.Sucessors == null || !a.Sucessors.Any(b => b.ToEntity.BaseData.Parent == mor.FromEntity.BaseData)).Select(p => new Realtions.RelationEntry(p, this)));
                        }
                        (this.Predacessors as Realtions.Relation).TypeOfRelation = Realtions.RelationType.Standard;
                    }
                }

            }
        }

        public void RefreshSucessors()
        {
            var relation = new Realtions.Relation();
            if (this.Data != null)
            {
                // For every other operation in the parent, each of its predecessor entries that
                // starts at this operation is mirrored as a successor entry from this operation to
                // that sibling.
                var succloperations = this.Parent.Operations.Where(p => p != this);
                foreach (var item in succloperations)
                {
                    // ToArray takes a snapshot of the matching entries before they are read.
                    foreach (Realtions.IRelationEntry pred in item.Predacessors.Where(p=>p.FromEntity==this).ToArray())
                    {
                        var relationEntry = new Realtions.RelationEntry(this, pred.ToEntity);
                        relation.Add(relationEntry);
                    }
                }
                // Sibling-derived successors are typed Other, while cross-entity links are typed
                // Standard.
                relation.TypeOfRelation = Realtions.RelationType.Other;

            }
            this.Sucessors = relation;
        }

        public void RefreshSucessorsFromOtherMors()
        {
            if (this.Data != null)
            {
                // Only runs when RefreshSucessors found no sibling successors.
                if (this.Sucessors == null || !this.Sucessors.Any())
                {
                    if (this.Parent.Successors != null && this.Parent.Successors.Any() && this.Container.Settings.TakeIntoAccountRelations)
                    {
                        foreach (var mor in this.Parent.Successors)
                        {
                            // This mirrors the predecessor case. From each successor entity, it
                            // takes the operations that have no predecessor inside that entity,
                            // which are its first operations, and links this operation to each of
                            // them.
                            this.Sucessors.Relations.AddRange((mor.ToEntity as IManufacturingEntity).Operations.Where(a => a.Predacessors == null || !a.Predacessors.Any(b => b.FromEntity.BaseData.Parent == mor.ToEntity.BaseData)).Select(p => new Realtions.RelationEntry(this, p)));
                        }
                        (this.Sucessors as Realtions.Relation).TypeOfRelation = Realtions.RelationType.Standard;
                    }
                }

            }
        }
    }
}
