/*
 * Maps a document type code to the internal lead time rule that should handle it. The constructor
 * fills four fixed code lists and resolves one rule object per list from the StructureMap
 * container, so the same instance is returned on every call for a given list. GetRule tests the
 * lists in a fixed order (purchase, sales, then production) and returns the warehouse rule for any
 * code not found. It logs the chosen rule's runtime type name at Info level.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using System;
using System.Linq;
using StructureMap;
using NLog;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class InternalLeadManager
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private IContainer container;
        private IBaseInternalLeadTimeRule PurchaseRule;
        private IBaseInternalLeadTimeRule SalesRule;
        private IBaseInternalLeadTimeRule WhsRule;
        private IBaseInternalLeadTimeRule ProductionRule;
        public InternalLeadManager(IContainer _container)
        {
            this.container = _container;
            // These code lists are private and set only here, so routing a new document type to a
            // rule means editing this constructor.
            PurchaseRules = new []{"22","1470000113","540000006"};
            SalesRules = new []{"17"};
            WhsRules = new []{"67"};
            ProductionRules = new []{"CT_PF_ManufacOrd"};
            // The sales rule is fetched as the named instance "Sales" of the generic
            // RecomendationArg interface, while the other three take the container's default
            // instance for their argument type.
            SalesRule = container.GetInstance<IInternalLeadTimeRule<RecomendationArg>>("Sales");
            PurchaseRule = container.GetInstance<IInternalLeadTimeRule<PurchaseRecomendationArg>>();
            ProductionRule = container.GetInstance<IInternalLeadTimeRule<ProductionRecomendationArg>>();
            WhsRule = container.GetInstance<IInternalLeadTimeRule<StockTransferRecomendationArg>>();

        }

        string[] PurchaseRules { get; set; }

        string[] SalesRules { get; set; }

        string[] ProductionRules { get; set; }

        string[] WhsRules { get; set; }

        public IBaseInternalLeadTimeRule GetRule(string docType)
        {
            // Matching is exact and case-sensitive, so a null, empty or unknown code is in none of
            // the lists and falls through to the warehouse rule instead of failing.
            try
            {
                if (PurchaseRules.Contains(docType))
                {
                    _logger.Log(LogLevel.Info,
                    string.Format("Rule for {0}:{1}", docType, PurchaseRule.GetType().Name));
                    return PurchaseRule;
                }
                else if (SalesRules.Contains(docType))
                {
                    _logger.Log(LogLevel.Info,
                       string.Format("Rule for {0}:{1}", docType, SalesRule.GetType().Name));
                    return SalesRule;
                }
                else if (ProductionRules.Contains(docType))
                {
                    _logger.Log(LogLevel.Info,
                       string.Format("Rule for {0}:{1}", docType, ProductionRule.GetType().Name));
                    return ProductionRule;
                }
                else
                {
                    _logger.Log(LogLevel.Info,
                       string.Format("Rule for {0}:{1}", docType, WhsRule.GetType().Name));
                    return WhsRule;
                }
                
                
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
