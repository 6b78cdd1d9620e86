using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Class represents most important data. It caontains set of relations and information what to do with them.
    /// </summary>
    public class ManufacturingAdvancedRelationsModel
    {
        /// <summary>
        /// List of relation with child and parent
        /// </summary>
        public List<RelationPackage> relationsToBeCreated { get; set; }
        /// <summary>
        /// Data with information about how relation should be updated
        /// Dictionary with key as DocEntry of Advanced Manufacturing Order and value as Proportion that child should have for this parent
        /// </summary>
        public Dictionary<string, double> relationsToBeUpdated { get; set; }
        /// <summary>
        /// List of relation DocEntries that should be deleted
        /// </summary>
        public List<string> relationsToBeDeleted { get; set; }
        #region constructors
        /// <summary>
        /// After construction all three collections are non-null, which IsSomethingToBeUpdated
        /// relies on. The public setters can still replace them with null.
        /// </summary>
        public ManufacturingAdvancedRelationsModel()
        {
            relationsToBeCreated = new List<RelationPackage>();
            relationsToBeUpdated = new Dictionary<string, double>();
            relationsToBeDeleted = new List<string>();
        }
        #endregion
        /// <summary>
        /// Method return information if there are any changes outstanding regarding relations
        /// </summary>
        /// <returns></returns>
        public bool IsSomethingToBeUpdated()
        {
            // True if any one of the three collections holds an entry. An update entry whose
            // proportion is zero still counts.
            return relationsToBeCreated.Count > 0 || relationsToBeDeleted.Count > 0 || relationsToBeUpdated.Count > 0;
        }

        /// <summary>
        /// Class that represents relation together with its child and parent
        /// </summary>
        public class RelationPackage
        {
            public IManufacturingRelations relation { get; set; }
            internal IManufacturingOrder child { get; set; }
            internal IManufacturingOrder parent { get; set; }
            /// <summary>
            /// Leaves relation, child and parent null.
            /// </summary>
            public RelationPackage() { }
            public RelationPackage(IManufacturingRelations relation, string token)
            {
                this.relation = relation;

                // Child and parent each get their own document object, so loading one never
                // changes the other.
                IManufacturingOrder _child = UdoFactoryClass.CreateDocument(token, ObjectTypes.ManufacturingOrder);
                // A non-positive entry is not looked up, and the child stays an empty, unloaded
                // document. The parent below follows the same rule.
                if (relation.U_ChildDocEntry > 0)
                    _child.GetByKey(relation.U_ChildDocEntry.ToString());
                this.child = _child;

                IManufacturingOrder _parent = UdoFactoryClass.CreateDocument(token, ObjectTypes.ManufacturingOrder);
                if (relation.U_ParentDocEntry > 0)
                    _parent.GetByKey(relation.U_ParentDocEntry.ToString());
                this.parent = _parent;
            }
            /// <summary>
            /// Uses the given objects as they are; nothing is loaded here.
            /// </summary>
            public RelationPackage(IManufacturingRelations relation, IManufacturingOrder child, IManufacturingOrder parent)
            {
                this.relation = relation;
                this.child = child;
                this.parent = parent;
            }
        }
    }
}
