/*
 * Collects the planning documents a scenario asks for and registers them with the shared document
 * manager. LoadData gets loaders from GetLoaders, one per scenario flag set to Yes, each resolved
 * by a string key from the MRP manager's container, and joins their output. It may then drop
 * documents dated before the scenario start, and it adds the rest to the document manager unless
 * one of the same type and entry is already held.
 */
using System.Linq;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using NLog;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class DataLoadManager
    {
        public DataLoadManager(DocumentManager manager, MRPManager mrpManager)
        {
            this.MrpManager = mrpManager;
            this.DocManager = manager;
        }
        public DocumentManager DocManager { get; private set; }
        public MRPManager MrpManager { get; private set; }

        public List<IDoc> LoadData(IScenario config)
        {
            var result = new List<IDoc>();
            var loaders = this.GetLoaders(config);
            // Results are appended in loader order, so the returned list follows the order of the
            // checks in GetLoaders.
            foreach (var loader in loaders.Select(p => p as ITypedBaseLoader<List<IDoc>>))
            {
                result.AddRange(loader.Load(config));
            }
            // With historical data off, a document stays only if every line is due on or after the
            // start date; one earlier line drops the whole document, and a document with no lines
            // is kept because All is true on an empty sequence.
            if (config.U_IncHisData == YesNoType.No) result = result.Where(d => d.Lines.All(l => l.DueDate >= config.U_StartDate)).ToList();
            // A document already held under the same type and entry is not replaced, but it still
            // stays in the returned list.
            foreach (var d in result)
                if (!DocManager.ContainsDocument(d.DocType, d.DocEntry.ToString()))
                    DocManager.SetDocument(d);
            return result;
        }
        private List<IBaseLoader> GetLoaders(IScenario configuration)
        {
            List<IBaseLoader> result = new List<IBaseLoader>();
            if (configuration.U_InvTrReq == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("1250000001"));
            if (configuration.U_ManOrdr == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("CT_PF_ManOrd"));
            if (configuration.U_PAgreements == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("PA"));
            if (configuration.U_PurOrder == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("22"));
            if (configuration.U_PurQuot == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("540000006"));
            if (configuration.U_PurReq == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("1470000113"));
            if (configuration.U_RecPur == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("RPA"));
            if (configuration.U_RecSales == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("RSA"));
            if (configuration.U_SalesOrder == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("17"));
            if (configuration.U_SalesQuotation == YesNoType.Yes)
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("23"));
            // The forecast loader is added at most once, when at least one forecast row is filled
            // and selected.
            if (configuration.Forecasts.Any(p => (p as ChildBeans).IsRowFilled() && p.U_Selected == YesNoType.Yes))
                result.Add(this.MrpManager.Container.GetInstance<IBaseLoader>("198"));
            return result;
        }
    }
}
