/*
 * Supplies the initial internal lead time for sales document lines during MRP.
 * CalculateInitialInternalLeadTime takes the item, revision, warehouse and header fields from the
 * supply line and passes them to a private helper. The helper returns zero under
 * purchase-or-production scope and otherwise returns the item's internal lead time negated.
 * Recommendation dates are not supported by this rule, and calling that method throws.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using NLog;
using StructureMap;
using System;

#pragma warning disable CS0169

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{
    public class SalesInternalLeadTimeRule : IInternalLeadTimeRule<RecomendationArg>, IBaseInternalLeadTimeRule
    {
        IContainer container;
        private new readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public SalesInternalLeadTimeRule(IContainer _container)
        {
            this.container = _container;
        }

        /// <summary>
        /// Customer code, address, document type and entry appear only in the log message; the
        /// result depends on scope, revision and warehouse. Example: an internal lead time of 2
        /// days is returned as minus 2 days.
        /// </summary>
        private TimeSpan GetInitialInternalLeadTime(IPathItem pathItem, string itemCode, string revision, string whsCode, string cardCode, string address, string docType, int docEntry = 0)
        {
            if (pathItem.ItemManager.InternalLeadTimeScope == ILTScope.PurchaseOrProduction)
            {
                _logger.Log(LogLevel.Info, $"{nameof(SalesInternalLeadTimeRule)} DocEntry: {docEntry}, DocType: {docType} , CardCode: {cardCode}, "
                               + $"Addres: {address}, ItemCode: {itemCode}, Revision: {revision}, WhsCode: {whsCode}, Total ILT = 0 due to Internal Lead Time Scope is Purchase"
                               );
                return TimeSpan.Zero;
            }
            // The warehouse here is the line's own, whereas the production rule reads it from the
            // path item.
            var initialInternalLeadTime = pathItem.ItemManager.GetInternalFormItem(revision, whsCode);
            _logger.Log(LogLevel.Info, $"{nameof(SalesInternalLeadTimeRule)} DocEntry: {docEntry}, DocType: {docType} , CardCode: {cardCode}, "
                               + $"Addres: {address}, ItemCode: {itemCode}, Revision: {revision}, ILT: {initialInternalLeadTime}");
            return initialInternalLeadTime.Negate();
        }

        [global::PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void CalculateRecommendationDates(IPathItem pathItem, RecomendationArg arguments)
        {
            // Sales lines reach this rule only through CalculateInitialInternalLeadTime; any call
            // to this method fails.
            throw new NotImplementedException("Sales order are not generated as Recomendation");
        }

        [global::PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void CalculateInitialInternalLeadTime(IPathItem pathItem, RecomendationArg arg)
        {
            IDocLine doc = arg.SupplyLine;
            // The supply line and its Header must be non-null, because their fields are read
            // directly.
            arg.InternalLeadTime = GetInitialInternalLeadTime(pathItem, doc.ItemCode, doc.Revision, doc.WhsCode, doc.Header.CardCode, doc.Header.Address, doc.Header.DocType, doc.Header.DocEntry);
        }
    }
}
