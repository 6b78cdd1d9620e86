/*
 * This registers every data loader under the one IBaseLoader interface, each with its own name.
 * Callers select a loader by asking the container for that exact name string. Some names are
 * numeric codes or table names rather than descriptions, so they must be matched character for
 * character.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.ShortagesLoaders;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.StructureMap
{
    public  class LiveConnectionRegistry : Registry
    {
        public LiveConnectionRegistry()
        {
            // When one interface has several registrations, StructureMap makes the last one
            // registered the default for an unnamed request. GetAllInstances returns all of them.
            For<IBaseLoader>().Use<ScenarioDataLoader>().Named("IScenario");
            For<IBaseLoader>().Use<ItemLoader>().Named("Items");
            For<IBaseLoader>().Use<ItemLoaderShortages>().Named("ShortagesItems");
            For<IBaseLoader>().Use<CalendarLoader>().Named("Calendar");
            For<IBaseLoader>().Use<WhsDataLoader>().Named("WareHouses");

            // These names are the keys callers use to pick each document source. Renaming one
            // breaks any lookup that uses the old string.
            For<IBaseLoader>().Use<InventoryTransferRequestLoader>().Named("1250000001");
            For<IBaseLoader>().Use<ManufacturingOrdersLoader>().Named("CT_PF_ManOrd");
            For<IBaseLoader>().Use<SalesOrdersLoader>().Named("17");
            For<IBaseLoader>().Use<SalesQuotationLoader>().Named("23");
            For<IBaseLoader>().Use<RecurringSalesTransactionsLoader>().Named("RSA");
            For<IBaseLoader>().Use<BlanketPurchaseAgreementsLoder>().Named("BlanketPurchaseAgreements");
            For<IBaseLoader>().Use<BlanketSalesAgreementsLoader>().Named("BlanketSalesAgreements");
            
            For<IBaseLoader>().Use<ARReserveInvoicesLoader>().Named("13");
            For<IBaseLoader>().Use<APReserveInvoicesLoader>().Named("18");
            For<IBaseLoader>().Use<PurchaseOrdersLoader>().Named("22");
            For<IBaseLoader>().Use<PurchaseQuotationLoader>().Named("540000006");
            For<IBaseLoader>().Use<PurchaseRequestLoader>().Named("1470000113");
            For<IBaseLoader>().Use<RecurringPurchaseTransactionsLoader>().Named("RPA");
            For<IBaseLoader>().Use<ForecastLoader>().Named("198");
            
            // These loaders cover supply data, production data and MRP configuration, not single
            // document sources.
            For<IBaseLoader>().Use<SupplyDataLoader>().Named("SupplyData");
            For<IBaseLoader>().Use<ProductionDataLoader>().Named("ProductionData");
            For<IBaseLoader>().Use<MRPConfigurationLoader>().Named("MRPConfiguration");
        }
    }
}
