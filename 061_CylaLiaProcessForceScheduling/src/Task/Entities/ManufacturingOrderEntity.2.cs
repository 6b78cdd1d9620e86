using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    /// <summary>
    /// Manufacturing Order Entity, it´s a Base Entity Extension 
    /// </summary>
    internal class ManufacturingOrderEntity : BaseEntity, IManufacturingEntity
    {

        private PostSharp.Patterns.Diagnostics.LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Entities.ManufacturingOrderEntity));
        private Realtions.Relation _predacessors = null;
        private Realtions.Relation _sucessors = null;

        /// <summary>
        /// A given data object is used; otherwise a default order is created only when isDefault is
        /// true, else BaseData stays null.
        /// </summary>
        public ManufacturingOrderEntity(IBaseTask BaseData, bool isDefault, ISchedulingContainer parent)
        {
            if (BaseData != null)
                this.BaseData = BaseData;
            else if (isDefault && BaseData == null)
                this.BaseData = new Impl.StandardManufacturingOrder(null);
            else
                this.BaseData = null;

            this.Container = parent;
            this.Operations = new List<IOperationEntity>();

        }

        /// <summary>
        /// Predcessor manufacturing orders
        /// </summary>
        public Realtions.Relation Predacessors {
            get {
                // The relation is created lazily with this entity as owner through an
                // IOperationEntity cast; a manufacturing entity that is not an operation gets a
                // null owner, and Add, Remove or Clear on it then dereferences null.
                if (_predacessors == null)
                    _predacessors = new Relation(this as IOperationEntity);

                return _predacessors;
            }
            set { _predacessors = value; }
        }
        /// <summary>
        /// Sucessor manufacturing orders
        /// </summary>
        public Realtions.Relation Successors {
            get {
                if (_sucessors == null)
                    _sucessors = new Relation(this as IOperationEntity);

                return _sucessors;
            }
            set { _sucessors = value; }
        }

        /// <summary>
        /// Clears the Visitd Flag in the Operations and MORs
        /// </summary>
        public void ClearVisited()
        {
            Visited = false;
            foreach (IOperationEntity o in Operations)
                o.Visited = false;

            foreach (IBaseEntity i in Childs.Where(v => v is IManufacturingEntity))
            {
                IManufacturingEntity ime = i as IManufacturingEntity;
                ime.Visited = false;
                ime.ClearVisited();
                foreach (IOperationEntity o in ime.Operations)
                    o.Visited = false;
            }
        }

        /// <summary>
        /// Retruns Operations in the MOR
        /// </summary>
        public List<IOperationEntity> Operations { get; set; }

    }


}
