using System;

namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    // MOR - Manufacturing Order
    //
    // To map the tree of Manufacturing order, we need: 
    // + Manufacturing Order DocEntry 
    // + Operation object: Manufacturing Order 12 Line Num (sequence of Manufactuing Order Operations)
    // + Relation object: between Operations 

    // Representation of the Manufacturing Order as node in the relationship tree  
    public class ManufacturingOrder
    {
        /// <summary>
        /// ManufacturingOrder id - DocEntry
        /// </summary>

        public string Id
        {
            // Derived from DocEntry, e.g. DocEntry 42 gives "42"; it is the same string relations
            // use as FromId and ToId.
            get { return this.DocEntry.ToString(); }
        }

        /// <summary>
        /// Key of the order inside ManufacturingOrdersFlow; two orders with the same DocEntry count
        /// as one.
        /// </summary>
        public int DocEntry { get; set; }

        public int DocNumber { get; set; }

        /// <summary>
        /// Manufacturing Order required date
        /// </summary>
        public DateTime RequiredDate { get; set; }

        /// <summary>
        /// Manufacturing Order start date
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Manufacturing Order end date
        /// </summary>
        public DateTime EndDate { get; set; }

        public OperationsFlow OperationsFlow { get; set; }
    }
}
