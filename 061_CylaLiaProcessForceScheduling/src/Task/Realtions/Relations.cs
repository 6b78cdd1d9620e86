using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.Scheduling.Task.Entities;

namespace CylaLia.ProcessForce.Scheduling.Task.Realtions
{
    /// <summary>
    /// Relaiton
    /// </summary>
    public enum RelationType
    {
        CLOSE = 0,
        PALRA = 1,
        PLRA = 2
    }

    /// <summary>
    /// Relation
    /// </summary>
    internal class Relation : IRelation
    {
        /// <summary>
        /// Holds the related operations; the list is replaced rather than mutated by Remove, so
        /// references taken from Predacessors before a removal keep the old contents.
        /// </summary>
        List<IOperationEntity> _realations = null;

        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Realtions.Relation));


        /// <summary>
        /// The owner is refreshed on every change, so it must not be null before Add, Remove or
        /// Clear is called.
        /// </summary>
        internal Relation(IOperationEntity owner)
        {
            this.Owner = owner;
            _realations = new List<IOperationEntity>();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public Relation Clone()
        {
            // The copy gets its own list but shares the same operation objects and the same owner.
            Relation ret = new Relation(this.Owner);
            ret.Realtion = this.Realtion;
            ret._realations = this._realations.Select(v => v).ToList();
            return ret;
        }


        /// <summary>
        /// Defines Relation Type
        /// </summary>
        public RelationType Realtion { get; set; }

        /// <summary>
        /// Defines Operation which this objet is relation
        /// </summary>
        public IOperationEntity Owner { get; set; }
    
        /// <summary>
        /// Tells if Predecessors are equal
        /// </summary>
        /// <param name="other">predecessors to compare</param>
        public bool Equals(IRelation other)
        {
            // Matching is by DocNumber only and ignores order; equal counts plus every other item
            // being found counts as equal, even when this list holds duplicate DocNumbers.
            bool ret = true;
            if (_realations.Count != other.Count)
                return false;

            foreach (IOperationEntity o in other.Predacessors)
            {
                if (!_realations.Exists(p => p.BaseData.DocNumber == o.BaseData.DocNumber))
                    return false;
            }

            return ret;
        }

        /// <summary>
        /// Number of Task in the Predcessor
        /// </summary>
        public int Count => _realations.Count;
      
        /// <summary>
        /// Predcessor Operation Tasks
        /// </summary>
        public IEnumerable<IOperationEntity> Predacessors => _realations;

        /// <summary>
        /// Add task to the Predcessor
        /// </summary>
        public void Add(IOperationEntity operation)
        {
            // Duplicates are rejected by DocEntry, while Contains and Remove match by DocNumber,
            // so these two keys must identify the same operation.
            if (!_realations.Exists(v => v.BaseData.DocEntry == operation.BaseData.DocEntry))
            {
                _realations.Add(operation);
                // Adding invalidates the owner's cached local predecessor list so it is rebuilt on
                // next access.
                Owner.RefreshPredacessors();
                Owner.RefreshPredacessorsFromOtherMors();
            }
        }

        /// <summary>
        /// Checks if task is in the predcessors
        /// </summary>
        /// <param name="operation">Operation task to check</param>
        /// <returns>True if exists</returns>
        public bool Contains(IOperationEntity operation)
        {
            return _realations.Exists(v => v.BaseData.DocNumber == operation.BaseData.DocNumber);
        }

        /// <summary>
        /// Removec Task from the Predcessors
        /// </summary>
        public void Remove(IOperationEntity operation)
        {
            // Removes every entry with the same DocNumber, not just the first.
            _realations = _realations.Where(v => v.BaseData.DocNumber != operation.BaseData.DocNumber).ToList();
            Owner.RefreshPredacessors();
            Owner.RefreshPredacessorsFromOtherMors();
        }
        /// <summary>
        /// Clear the List or predcessors
        /// </summary>
        public void Clear()
        {
            _realations.Clear();
            Owner.RefreshPredacessors();
            Owner.RefreshPredacessorsFromOtherMors();
        }
    }

 
}
