using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    // MOR - Manufacturing Order
    // Operations Class Repr. Nodes for Manufacturing Order Flow

    // To map the tree of Manufacturing order, we need: 
    // + Manufacturing Order Id 
    // + Operation object: Manufacturing Order 12 Line Num (sequence of Manufactuing Order Operations)
    // + Relation object: between Operations 

    // Representation of the MOR Operation
    public class Operation
    {
        /// <summary>
        /// Holds resource-to-operation relations, apart from the operation-to-operation ones in
        /// OperationsFlow.
        /// </summary>
        private List<Relation> _relations { get; set; }
        private List<Resource> _resources { get; set; }

        /// <summary>
        /// Built from MORDocEntry and MOR12LineNum, e.g. 42 and 3 give "42_3";
        /// OperationsFlow.GetOperation builds the same format.
        /// </summary>
        public string Id
        {
            get { return string.Format("{0}_{1}", this.MORDocEntry, this.MOR12LineNum); }
        }

        // DocEntry of the MOR
        public int MORDocEntry { get; set; }

        // ManufacturingOrder Line Num
        public int MOR12LineNum { get; set; }

        public string U_RtgCode { get; set; }

        // Operation code from master data
        public int U_RtgOprCode { get; set; }

        // Manufacturing Operation Code
        public string U_OprCode { get; set; }

        // Manufacturing Operation Name
        public string OperationName { get; set; }

        public string RelationType { get; set; }

        // Manufacturing Operation Overlay Quantity
        public decimal U_OprOverlayQty { get; set; }

        public int U_OprSequence { get; set; }

        public string U_OprStatus { get; set; }

        public DateTime U_OperStartDate { get; set; }

        public DateTime U_OperStartTime { get; set; }

        public DateTime U_OperEndDate { get; set; }

        public DateTime U_OperEndTime { get; set; }

        public int Distance { get; set; }
        

        /// <summary>
        /// Returns the live internal list, so edits through it change this operation.
        /// </summary>
        public List<Resource> Resources => this._resources;

        public List<Relation> Relations => this._relations;

        public Operation()
        {
            this._relations = new List<Relation>();
            this._resources = new List<Resource>();
        }

        /// <summary>
        /// Each call appends a resource and its relation, with no duplicate check, so adding the
        /// same resource twice makes two entries. Both Ids are read at call time, so set the key
        /// numbers first.
        /// </summary>
        public void AddResource(Resource resource)
        {
            this._resources.Add(resource);
            this._relations.Add(new Relation
            {
                FromId = resource.Id,
                ToId = this.Id,
                FromLineNum = resource.MOR16LineNum,
                ToLineNum = this.MOR12LineNum
            });
        }
    }
}
