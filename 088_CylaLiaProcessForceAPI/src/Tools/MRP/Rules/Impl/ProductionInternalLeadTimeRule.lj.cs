/*
 * Computes internal lead time for production supply and production recommendations during MRP.
 * Both public methods share one scope check, which gives zero under sales scope and otherwise may
 * read the item's internal lead time. The initial-calculation path stores that value unchanged.
 * The recommendation path stores it negated, together with the regular lead time, also negated.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using NLog;
using StructureMap;

#pragma warning disable CS0169

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{
    public class ProductionInternalLeadTimeRule : IInternalLeadTimeRule<ProductionRecomendationArg>, IBaseInternalLeadTimeRule
    {
        IContainer container;
        private new readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public ProductionInternalLeadTimeRule(IContainer _container)
        {
            this.container = _container;
        }

        [global::PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void CalculateInitialInternalLeadTime(IPathItem pathItem, RecomendationArg arg)
        {
            IDocLine doc = arg.SupplyLine;

            // Passing the supply line lets a line that is not a BaseDocumentLine enable the lookup
            // even outside purchase-or-production scope.
            var interlaLeadTime = GetInterlaLeadTime(pathItem, doc.ItemCode, doc.Revision, doc.Header.DocType, doc.Header.DocEntry, doc);
            arg.InternalLeadTime = interlaLeadTime;
        }

        [global::PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void CalculateRecommendationDates(IPathItem pathItem, ProductionRecomendationArg arg)
        {
            TimeSpan interlaLeadTime = TimeSpan.Zero;
            TimeSpan leadTime = TimeSpan.Zero;

            // DocEntry is fixed at 0, for logging only. The first link's demand line is passed as
            // the document line, so Links must hold at least one entry, because First throws on an
            // empty sequence.
            var interlaLeadTimeDays = GetInterlaLeadTime(pathItem, arg.ItemCode, arg.Revision, arg.RecomendationType, 0, arg?.Links.First().Demand);
            // Negation turns a positive lead time into an offset, so a 3-day internal lead time is
            // stored as minus 3 days.
            interlaLeadTime = interlaLeadTimeDays.Negate();

            // The same variable is reused for the regular lead time, which is looked up by the
            // recommendation's revision and warehouse.
            interlaLeadTimeDays = pathItem.ItemManager.GetLeadTimeBasedOnRevisionOrItem(arg.Revision, arg.WhsCode);
            leadTime = interlaLeadTimeDays.Negate();
            arg.InternalLeadTime = interlaLeadTime;
            arg.LeadTime = leadTime;
        }

        private TimeSpan GetInterlaLeadTime(IPathItem pathItem, string itemCode, string revision, string docType, int docEntry, IDocLine docLine)
        {
            if (pathItem.ItemManager.InternalLeadTimeScope == ILTScope.Sales)
            {
                _logger.Log(LogLevel.Info, $"{nameof(ProductionInternalLeadTimeRule)} DocEntry: {docEntry} , DocType: {docType} ,"
                    + $"ItemCode: {itemCode}, Revision: {revision}, ILT = 0 due to Internal Lead Time Scope is Sales");
                return TimeSpan.Zero;
            }

            TimeSpan interlaLeadTime = TimeSpan.Zero;
            // The lookup runs under purchase-or-production scope, or under any other scope when a
            // non-null line is not a BaseDocumentLine; in every other case the result stays zero.
            // The warehouse comes from the path item, not from the caller.
            if ((pathItem.ItemManager.InternalLeadTimeScope == ILTScope.PurchaseOrProduction) || ((docLine != null) && !(docLine is BaseDocumentLine)))
            {
                interlaLeadTime = pathItem.ItemManager.GetInternalFormItem(revision, pathItem.WhsCode);
            }
            _logger.Log(LogLevel.Info, $"{nameof(ProductionInternalLeadTimeRule)} DocEntry:{docEntry} , DocType: {docType} ,"
                + $"ItemCode: {itemCode}, Revision:{revision}, ILT: {interlaLeadTime}");

            return interlaLeadTime;
        }
    }
}
