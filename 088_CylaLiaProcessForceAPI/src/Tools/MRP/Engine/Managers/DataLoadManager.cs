/*
 * Builds the list of documents an MRP run starts from for one scenario, and registers them with
 * the shared DocumentManager. Initialize asks GetLoaders which loaders the scenario's Yes flags
 * switch on, resolving each by a string key from the MRPManager's container. It then joins
 * everything the loaders return and, unless historical data is included, drops documents with no
 * line due on or after the start date. Finally it fills missing line due dates on
 * "CT_PF_ManufacOrd" documents and renumbers "198" documents before handing each one to
 * DocManager.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public class DataLoadManager
    {
        public DataLoadManager(DocumentManager manager, MRPManager mrpManager)
        {
            MrpManager = mrpManager;
            DocManager = manager;
        }

        public DocumentManager DocManager { get; private set; }

        public MRPManager MrpManager { get; private set; }

        [Log("extreeme")]
        public List<IDoc> Initialize(IScenario config)
        {
            var manufacturingOrders = new List<IDoc>();
            // Loaders run in the order GetLoaders adds them, so that order is the order of the
            // returned list and of the "198" numbering below.
            foreach (ITypedBaseLoader<List<IDoc>> loader in GetLoaders(config).Select(p => p as ITypedBaseLoader<List<IDoc>>))
            {
                manufacturingOrders.AddRange(loader.Load(config));
            }

            if (config.U_IncHisData == YesNoType.No)
            {
                // A document survives if at least one non-null line is due on or after
                // U_StartDate. For example, with a start of 1 March, a document with lines due 20
                // February and 5 March is kept whole, including its February line. A document with
                // no lines is dropped.
                manufacturingOrders = manufacturingOrders.Where(d => d.Lines.Where(l => l != null).Any(l => l.DueDate >= config.U_StartDate)).ToList();
            }

            FillDatesForEmptyDateManufacturingItems(manufacturingOrders.Where(p => p.DocType == "CT_PF_ManufacOrd"));

            int i = 1;
            foreach (IDoc doc in manufacturingOrders)
            {
                // "198" documents are numbered 1, 2, 3… in list order, overwriting whatever
                // DocEntry the loader set. This happens before the ContainsDocument check, so the
                // new number is the one used as the key.
                if (doc.DocType == "198")
                {
                    doc.DocEntry = i;
                    i++;
                }
                // When two documents share a type and entry, only the first is stored in
                // DocManager, but both stay in the returned list.
                if (!DocManager.ContainsDocument(doc.DocType, doc.DocEntry.ToString()))
                {
                    DocManager.SetDocument(doc);
                }
            }

            return manufacturingOrders;
        }

        /// <summary>
        /// A line gets a date only when the order's first line has a real due date. Lines with an
        /// empty ItemCode are left unchanged. For example, a first line due 10 March gives 10 March
        /// to every item line whose DueDate is the minimum date.
        /// </summary>
        private void FillDatesForEmptyDateManufacturingItems(IEnumerable<IDoc> manufacturingOrders)
        {
            if (manufacturingOrders != null && manufacturingOrders.Any())
            {
                foreach (IDoc manufacturingOrder in manufacturingOrders)
                {
                    IDocLine rootLine = manufacturingOrder.Lines.FirstOrDefault();
                    if (rootLine != null && !DateAndTimeConversionsToolClass.IsMinDate(rootLine.DueDate))
                    {
                        foreach (IDocLine line in manufacturingOrder.Lines.Where(t => !string.IsNullOrEmpty(t.ItemCode) && DateAndTimeConversionsToolClass.IsMinDate(t.DueDate)))
                        {
                            line.DueDate = rootLine.DueDate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each enabled flag adds its loader once. U_ReserveInvoice adds two loaders, "13" and
        /// "18". The "1250000001" loader also needs MRP mode RunByWarehouse.
        /// </summary>
        private List<IBaseLoader> GetLoaders(IScenario configuration)
        {
            var result = new List<IBaseLoader>();
            if (configuration.U_ManOrdr == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("CT_PF_ManOrd"));
            }

            if (configuration.U_PAgreements == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("BlanketPurchaseAgreements"));
            }

            if (configuration.U_PurOrder == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("22"));
            }

            if (configuration.U_PurQuot == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("540000006"));
            }

            if (configuration.U_PurReq == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("1470000113"));
            }

            if (configuration.U_RecPur == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("RPA"));
            }

            if (configuration.U_RecSales == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("RSA"));
            }

            if (configuration.U_SAgreements == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("BlanketSalesAgreements"));
            }

            if (configuration.U_SalesOrder == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("17"));
            }

            if (configuration.U_SalesQuotation == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("23"));
            }

            if (configuration.U_ReserveInvoice == YesNoType.Yes)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("13"));
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("18"));
            }

            if (configuration.U_InvTrReq == YesNoType.Yes && configuration.U_MRPMode == MRPMode.RunByWarehouse)
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("1250000001"));
            }

            // One "198" loader is added if any forecast row is both filled and selected, however
            // many such rows exist.
            if (configuration.Forecasts.Any(p => (p as ChildBeans).IsRowFilled() && p.U_Selected == YesNoType.Yes))
            {
                result.Add(MrpManager.Container.GetInstance<IBaseLoader>("198"));
            }

            return result;
        }
    }
}
