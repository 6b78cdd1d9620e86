/*
 * Relations between entities. A relation is an enumerable list of entries that raises
 * collection-changed events and carries a type and a quantity. Each entry links a from entity to a
 * to entity and has a settable visited mark.
 */
using System.Collections.Generic;
using System.Collections.Specialized;



namespace CylaLia.ProcessForce.Scheduling.Task.Realtions {

        internal interface IRelation : IEnumerable<IRelationEntry>, INotifyCollectionChanged {
            List<IRelationEntry> Relations { get; }
            RelationType TypeOfRelation { get; }
            double Quantity { get; }
            void ResetVisided();
        }

    
        internal interface IRelationEntry {
            IBaseEntity FromEntity { get; }
            IBaseEntity ToEntity { get; }
            bool Visited { get; set; }
        }

        public enum RelationType
        {
            Standard,
            FirstFinish,
            LastFinish,
            Overload,
            Other
            
        }

    
}
