/*
 * Turns one manufacturing-order record into a graph of entities held in a shared scheduling
 * container. The constructor registers the order in the container, then builds operation entities
 * and their task entities. It next links operations within the order and, if enabled, links the
 * order to its predecessor and successor orders. Operation links that cross into other orders come
 * after that, and then all operations and tasks are flattened into Childs. Neighbouring orders not
 * yet in the container are built on the spot, each running this same sequence.
 */
using CylaLia.ProcessForce.Scheduling.Task.Entities;
using CylaLia.ProcessForce.Scheduling.Task.Notifier;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    partial class ManufacturingOrderEntity : BaseEntity, IManufacturingEntity, INotifier
    {
        /// <summary>
        /// Read by InitializeData to decide whether order-level predecessors and successors are
        /// resolved.
        /// </summary>
        bool _buildPredacessorsAndSucessors = true;

        public ManufacturingOrderEntity(IManufacturingOrderTask exchangeData, ISchedulingContainer container, bool buildPredacessorsAndSucessors = true) : base(exchangeData, container)
        {
            // Registering before InitializeData lets orders built recursively as neighbours find
            // this one in the container instead of building it again.
            container.ManufacturingOrders.Add(this);

            this.Predacessors = new Relation();
            this.Successors = new Relation();
            // Assigned before InitializeData, which reads it.
            _buildPredacessorsAndSucessors = buildPredacessorsAndSucessors;
            InitializeData(exchangeData);
        }
        void InitializeData(IManufacturingOrderTask exchangeData)
        {
            Operations = new List<IOperationEntity>();
            foreach (var op in exchangeData.Operations)
            {
                var operation = new OperationEntity(op, Container);

                operation.Parent = this;

                Operations.Add(operation);

                // Each operation's child records become task entities attached to that operation.
                foreach (var rtask in operation.Data.Childs)
                {
                    var task = new TaskEntity(rtask, Container);
                    task.Operation = operation;
                    task.Initialize();
                    operation.Tasks.Add(task);
                }
            }
            // Links between operations of this order are set before those that cross into other
            // orders.
            RebuildRelationsInMor();
            if (_buildPredacessorsAndSucessors)
            {
                RebuildSuccessorsAndPredacessors();
            }

            ReBuildRelationsFromOutOfMor();
            RebuildChilds();
        }
        /// <summary>
        /// Both relations are replaced, not merged. A predecessor or successor record is matched to
        /// an order already in the container by comparing BaseData with the record. If there is no
        /// match, a new order is built with the default flag, so it resolves its own neighbours
        /// recursively.
        /// </summary>
        void RebuildSuccessorsAndPredacessors()
        {
            Predacessors = new Relation();
            if (this.BaseData != null && (this.BaseData as IManufacturingOrderTask).Predacessor != null)
            {
                foreach (var predacessor in (this.BaseData as IManufacturingOrderTask).Predacessor)
                {
                    var predMor = Container.ManufacturingOrders.FirstOrDefault(a => a.BaseData == predacessor);
                    if (predMor == null)
                    {
                        predMor = new ManufacturingOrderEntity(predacessor, Container);
                    }

                    // The entry runs from the predecessor order to this order.
                    this.Predacessors.Add(new RelationEntry(predMor,this));
                }
            }

            Successors = new Relation();
            if (this.BaseData != null && (this.BaseData as IManufacturingOrderTask).Sucessors != null)
            {
                foreach (var successor in (this.BaseData as IManufacturingOrderTask).Sucessors)
                {
                    var succMor = Container.ManufacturingOrders.FirstOrDefault(a => a.BaseData == successor);
                    if (succMor == null)
                    {
                        succMor = new ManufacturingOrderEntity(successor, Container);
                    }
                    // The entry runs from this order to the successor order.
                    this.Successors.Add(new RelationEntry(this, succMor));
                }
            }
        }
        void ReBuildRelationsFromOutOfMor()
        {
            // Predecessors of every operation are refreshed before any successors.
            foreach (var operation in this.Operations)
            {
                operation.RefreshPredacessorsFromOtherMors();
            }
            foreach (var operation in this.Operations)
            {
                operation.RefreshSucessorsFromOtherMors();
            }
           
        }
        protected void RebuildRelationsInMor()
        {
            foreach (var operation in this.Operations)
            {
                operation.RefreshPredacessors();
            }

            foreach (var operation in this.Operations)
            {
                operation.RefreshSucessors();
            }

           
        }
        /// <summary>
        /// The list holds each operation followed by its tasks. For example, operations with two
        /// and one tasks give op1, t1, t2, op2, t3. The order itself is not included.
        /// </summary>
        protected void RebuildChilds()
        {
            Childs = new List<IBaseEntity>();

            foreach (var operation in this.Operations)
            {
                Childs.Add(operation);
                Childs.AddRange(operation.Tasks.OfType<IBaseEntity>());
            }
        }
        public List<IBaseEntity> Childs { get; set; }
        public List<IOperationEntity> Operations { get; set; }
        public Relation Predacessors { get; set; }
        public Relation Successors { get; set; }

        public override void Initialize()
        {
        }
        /// <summary>
        /// Resets the Visited flag on operations and tasks only. It depends on Childs, which the
        /// constructor fills through RebuildChilds.
        /// </summary>
        public void ClearVisited()
        {
            foreach (var child in Childs)
            {
                child.Visited = false;
            }
        }
        public void CopyToData()
        {
        }
    }
}
