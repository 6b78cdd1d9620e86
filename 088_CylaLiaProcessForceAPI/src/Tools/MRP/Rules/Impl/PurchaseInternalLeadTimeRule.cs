/*
 * Computes internal and regular lead times for purchase recommendations in MRP. Both public entry
 * points go through GetInterlaLeadTime, which logs its outcome. It returns zero when the item
 * manager's internal lead time scope is Sales. Otherwise it asks the item manager for a value by
 * revision and the path item's warehouse. CalculateRecommendationDates stores negated spans on a
 * PurchaseRecomendationArg, while CalculateInitialInternalLeadTime stores the unnegated value on a
 * general RecomendationArg.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{
    [Log]
    public class PurchaseInternalLeadTimeRule : IInternalLeadTimeRule<PurchaseRecomendationArg>
    {
        private global::StructureMap.IContainer container;

        public PurchaseInternalLeadTimeRule(global::StructureMap.IContainer _container)
        {
            container = _container;
        }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public void CalculateRecommendationDates(IPathItem pathItem, PurchaseRecomendationArg args)
        {
            // Both values are stored as negative spans, so a two-day lead time becomes minus two
            // days on the argument.
            args.InternalLeadTime = CalculateInitialInternalLeadTime(pathItem, args).Negate(); ;
            args.LeadTime = pathItem.ItemManager.GetLeadTimeBasedOnRevisionOrItem(args.Revision, args.WhsCode).Negate();
        }

        private System.TimeSpan CalculateInitialInternalLeadTime(IPathItem pathItem, PurchaseRecomendationArg docLine)
        {
            // The purchase argument carries no document entry here, so 0 is passed, and it shows
            // up only in the log line.
            return GetInterlaLeadTime(pathItem, docLine.ItemCode,docLine.CardCode, docLine.Revision,docLine.Address,docLine.RecomendationType,0);
        }

        /// <summary>
        /// Reads item, partner, revision and address from the supply line and its header, and
        /// stores the internal lead time without negating it.
        /// </summary>
        public void CalculateInitialInternalLeadTime(IPathItem pathItem, RecomendationArg arg)
        {
            var docLine = arg.SupplyLine;
           TimeSpan ilt= GetInterlaLeadTime(pathItem,docLine.ItemCode, docLine.Header.CardCode, docLine.Revision,docLine.Header.Address, docLine.Header.DocType, docLine.Header.DocEntry);
            arg.InternalLeadTime =ilt;
        }

        private System.TimeSpan GetInterlaLeadTime(IPathItem pathItem, string itemCode,string cardCode,string revision,string address,string recomendationType,int docEntry)
        {
            TimeSpan result;
            if (pathItem.ItemManager.InternalLeadTimeScope == Tools.MRP.Engine.Managers.ILTScope.Sales)
            {
                _logger.Log(NLog.LogLevel.Info, $"{nameof(PurchaseInternalLeadTimeRule)} "+$"DocEntry:{docEntry} , DocType: {recomendationType} , CardCode: {cardCode}, "
                +$"Addres: {address}, ItemCode: {itemCode}, Revision: {revision}, Total ILT = 0 due to Internal Lead Time Scope is Sales");
                result = TimeSpan.Zero;
            }
            else
            {
                // Only revision and the path item's warehouse decide this value; the other
                // parameters feed the log message alone.
                TimeSpan interlaLeadTime = pathItem.ItemManager.GetInternalFormItem(revision, pathItem.WhsCode);
                _logger.Log(NLog.LogLevel.Info, $"{nameof(PurchaseInternalLeadTimeRule)} DocEntry:{docEntry} , DocType: {recomendationType} , CardCode: {cardCode}, " +
                $"Addres: {address}, ItemCode: {itemCode}, Revision: {revision}, ILT: {interlaLeadTime}");
                result = interlaLeadTime;
            }

            return result;
        }
    }


}
