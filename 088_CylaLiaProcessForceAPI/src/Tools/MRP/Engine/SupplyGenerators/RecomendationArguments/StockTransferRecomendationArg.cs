/*
 * Holds the data for a stock transfer recommendation: the item and revision, the source and target
 * warehouse, the business partner, address, shipping type and quantity. Its dates come straight
 * from the due date.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using StructureMap;


namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments
{
    [Log(AttributePriority = 2, AttributeTargetMemberAttributes = MulticastAttributes.NonAbstract)]
    public class StockTransferRecomendationArg : RecomendationArg, IItem
    {
        public StockTransferRecomendationArg(IContainer container) : base(container) { }
        public override void CalculateDates(IPathItem pathItem, bool forExistedDoc = false)
        {
           
            // A transfer gets no lead time: both the internal lead date and the original start
            // date equal DueDate. For example, a DueDate of day 10 gives day 10 for both.
            InternalLeadDate = DueDate;
            OriginalStartDate = DueDate;          
        }

        public decimal Quantity { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public string WhsCode { get; set; }
        public string ToWhsCode { get; set; }
        public string CardCode { get; set; }
        public string Address { get; set; }
        public string ShipiingType { get; set; }
    }

}
