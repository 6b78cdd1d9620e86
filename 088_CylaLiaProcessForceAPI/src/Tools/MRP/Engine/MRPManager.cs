/*
 * Runs one MRP pass for a scenario and keeps the managers and results that the engine's other
 * parts read back through this object. RunMRP does the following in order: it builds new managers,
 * loads MRP settings and scenario data, and sets up items, paths and warehouses. It then loads
 * documents, places them on paths and runs the supply generator. After that it trims the
 * quantities of draft "198" links with forecast-consuming "17" links and, unless the scenario says
 * otherwise, realigns the dates of linked draft documents. Loaders are resolved by name from a
 * StructureMap container that also holds one shared MrpPackage.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.PathBuilders;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using NLog;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    /// <summary>
    /// Each RunMRP call replaces the managers, MRP settings, scenario, item managers and paths. The
    /// container and its MrpPackage stay across runs.
    /// </summary>
    public class MRPManager
    {
        /// <summary>
        /// Counts RunMRP calls. MarkPathAsNotVisited resets path entities only when this is above
        /// 1, so the reset is skipped during the first run.
        /// </summary>
        int runcCounter = 0;
        /// <summary>
        /// Container is still null here, so InitializeContainer always builds the default
        /// registrations.
        /// </summary>
        public MRPManager()
        {
            InitializeContainer();
        }
        /// <summary>
        /// Uses the caller's registry as it is, and InitializeContainer is not called. The registry
        /// must therefore supply the named loaders and the MrpPackage that LoadConfiguration,
        /// LoadScenarioData and GetPackage resolve.
        /// </summary>
        public MRPManager(StructureMap.Registry registry)
        {
            Container = new Container(registry);
        }
        public IContainer Container { get; set; }
        private void InitializeContainer()
        {
            if (Container == null)
            {
                Container = new Container(x =>
                {
                    // Each loader is registered as a named IBaseLoader, and its MRPManager
                    // constructor argument is bound to this instance. LoadConfiguration and
                    // LoadScenarioData resolve "MRPConfiguration" and "IScenario" by these exact
                    // names, so renaming either registration breaks those lookups.
                    x.For<IBaseLoader>().Add<ScenarioDataLoader>().Named("IScenario").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<ItemLoader>().Named("Items").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<CalendarLoader>().Named("Calendar").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<WhsDataLoader>().Named("WareHouses").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<InventoryTransferRequestLoader>().Named("1250000001").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<ManufacturingOrdersLoader>().Named("CT_PF_ManOrd").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<SalesOrdersLoader>().Named("17").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<SalesQuotationLoader>().Named("23").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<RecurringSalesTransactionsLoader>().Named("RSA").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<BlanketPurchaseAgreementsLoder>().Named("PA").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<PurchaseOrdersLoader>().Named("22").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<PurchaseQuotationLoader>().Named("540000006").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<PurchaseRequestLoader>().Named("1470000113").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<RecurringPurchaseTransactionsLoader>().Named("RPA").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<ForecastLoader>().Named("198").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<SupplyDataLoader>().Named("SupplyData").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<ProductionDataLoader>().Named("ProductionData").Ctor<MRPManager>().Is(this);
                    x.For<IBaseLoader>().Add<MRPConfigurationLoader>().Named("MRPConfiguration").Ctor<MRPManager>().Is(this);
                    // Every GetPackage call on this container returns the same MrpPackage, which
                    // is how SaveConfiguration, LoadConfigurationFromPackage and RunMRP share
                    // state.
                    x.ForSingletonOf<MrpPackage>();

                });
            }
        }
        public void SaveConfiguration(bool value)
        {
            GetPackage().SaveConfiguration = value;
        }

        /// <summary>
        /// Copies only CachedData from the argument into this container's package and sets
        /// LoadFromCache. All other fields of the argument are ignored.
        /// </summary>
        public void LoadConfigurationFromPackage(MrpPackage package)
        {
            var p = this.GetPackage();
            p.CachedData = package.CachedData;
            p.LoadFromCache = true;
        }

        public MrpPackage GetPackage()
        {
            return this.Container.GetInstance<MrpPackage>();
        }
        /// <summary>
        /// Configuration is null until LoadScenarioData has run, so reading Token before RunMRP
        /// throws a NullReferenceException.
        /// </summary>
        public string Token { get { return this.Configuration.Token; } }
        public MRPConfigData MRPConfiguration { get; private set; }
        /// <summary>
        /// The argument must be a ManufacturingOrder. For any other IManufacturingOrder the as-cast
        /// yields null and the assignment throws.
        /// </summary>
        public static void ChangeMorToChangeFromDI(IManufacturingOrder mor)
        {
            (mor as ManufacturingOrder).ChangingFromUdo = true;
        }
        public Result RunMRP(IScenario scenario)
        {
            // Incremented first, so MarkPathAsNotVisited sees the current run number if it is
            // called during this run.
            runcCounter++;
            Result result;
            
            InitializeManagers();
            
            // Must come before the calendar load and every later step, because it sets
            // MRPConfiguration, Configuration and ScenarioData.
            LoadConfiguration(scenario);
            DateCalculator.LoadCallendars(this.Configuration);
            // The item managers and paths built here are needed by SetWarehouses, path placement
            // and the cumulative recalculation below.
            var _itemInitializator = new ItemInitializator(this);
            _itemInitializator.InitializeItems();
            ItemManagers = _itemInitializator.ItemManagers;
            AllPaths = _itemInitializator.AllPaths;

            WhsManager.Load(this.Configuration);
            WhsManager.SetWarehouses(AllPaths);
            PathBuilder _pathBuilder = new PathBuilder();
            // Documents are loaded only after warehouses have been assigned to the paths.
            DocumentLoadManager.LoadData(this.Configuration);
            AfterDocumentsLoaded();
            SupplyManager.Initialize();
            InternalLeadManager.Initialize();
            // Placement runs after SupplyManager and InternalLeadManager are initialized, and
            // before cumulative quantities are recalculated and the supply generator is started.
            _pathBuilder.PlaceDocuments(this);
            RecalculateCumulativeQuantityInPaths();
            BeforeGeneratingRecomendations();
            SupplyManager.Start();
            // Forecast trimming works on the draft documents that exist at this point, so it must
            // follow SupplyManager.Start.
            UpdateForecasts();
            // Date realignment runs only when U_IgnoreCumulativeLT is No. With any other value the
            // dates from supply generation stay as they are.
            if (scenario.U_IgnoreCumulativeLT == CylaLia.ProcessForce.API.Enumerators.YesNoType.No)
            {
                UpdateDocDatesWithNoIgnoreCumulativeLT();
            }
            AggManager = new AggregationManager();
            // Stores every schema from the representation provider for this run's Token on the
            // shared package.
            this.GetPackage().schemas = CylaLia.ProcessForce.API.Core.InternalShema.UDORepresentation.GetRepresentationProvider(this.Token).GetAllSchemas(this.Token);
            result = new Result();
            // A newly built Result is returned, while the run's output stays on this manager and
            // its package.
            return result;

        }

        // Make date in document dependencies lines to be the same without Ignore Cumulative LT.
        private void UpdateDocDatesWithNoIgnoreCumulativeLT()
        {
            // Only draft documents take part, and each draft ManufacturingOrder is a starting
            // point for the recursive walk.
            IEnumerable<IDoc> draftDocuments = this.Documents.Where(d => d.Draft);
            IEnumerable<IDoc> outDocuments = draftDocuments.Where(o => o is ManufacturingOrder);

            foreach (IDoc _doc in outDocuments)
            {
                UpdateDocDateRec(draftDocuments, _doc);
            }
        }

        /// <summary>
        /// Walks the draft documents that link back to _doc and handles each one depth first. If a
        /// dependent link is due after _doc's release, _doc is moved to start on that due date.
        /// UpdateRelatedDocumentsDocDates then runs for the reverse case.
        /// </summary>
        private void UpdateDocDateRec(IEnumerable<IDoc> outDocuments, IDoc _doc)
        {
            // A document matches when any link on any of its lines has a source whose header key
            // equals _doc's key.
            foreach (IDoc doc in outDocuments.Where(p => p.Lines.Any(l => l.Links.Any(li => li.Source != null && li.Source.Header != null && li.Source.Header.Key == _doc.Key))))
            {
                // Recursing first means dependents further down the chain are aligned before they
                // are compared with _doc at this level.
                UpdateDocDateRec(outDocuments, doc);

                foreach (var ln in doc.Lines)
                {
                    foreach (var link in ln.Links.Where(li => li.Source != null && li.Source.Header != null && li.Source.Header.Key == _doc.Key))
                    {
                        // Example: _doc is released on the 5th and the dependent link is due on
                        // the 8th. SetDatesForDocument then starts _doc on the 8th, or on the next
                        // working time, and recomputes its due date.
                        if (link.DueDate.Date > _doc.ReleaseDate.Date)
                        {
                            SetDatesForDocument(_doc, link.DueDate.Date);
                        }
                    }
                }
            }

            // Runs after the forward pass, so it compares against _doc's possibly moved release
            // date.
            UpdateRelatedDocumentsDocDates(outDocuments, _doc);
        }

        /// <summary>
        /// Revisits the same dependents of _doc. Any dependent whose link is due before _doc's
        /// release date is moved to end on that date; SetDatesForRelatedDocument leaves
        /// manufacturing orders unchanged.
        /// </summary>
        private void UpdateRelatedDocumentsDocDates(IEnumerable<IDoc> outDocuments, IDoc _doc)
        {
            foreach (var document in outDocuments.Where(p => p.Lines.Any(l => l.Links.Any(li => li.Source != null && li.Source.Header != null && li.Source.Header.Key == _doc.Key))))
            {
                UpdateDocDateRec(outDocuments, document);

                foreach (var ln in document.Lines)
                {
                    foreach (var link in ln.Links.Where(li => li.Source != null && li.Source.Header != null && li.Source.Header.Key == _doc.Key))
                    {
                        // Example: _doc is released on the 10th and the dependent link is due on
                        // the 7th, so the dependent document is rescheduled to end on the 10th.
                        if (link.DueDate.Date < _doc.ReleaseDate.Date)
                        {
                            SetDatesForRelatedDocument(document, _doc.ReleaseDate.Date);
                        }
                    }
                }


            }
        }
        private void SetDatesForRelatedDocument(IDoc _doc, DateTime _endDate)
        {
            // Manufacturing orders are left unchanged, and only other document types are moved to
            // end on the given date.
            if (_doc is ManufacturingOrder) return;

            CompanyCallendar calendar = null;

            // Holidays are considered only when U_ConsHolidaysProd is Yes, and then the purchase
            // calendar is used. Otherwise plain calendar days apply.
            if (this.Configuration.U_ConsHolidaysProd == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)
            {
                calendar = (DateCalculator as DatesCalculator).PurchaseCalculator as CompanyCallendar;

                if (calendar != null)
                {
                    DateTime newDate = calendar.GetNextWorkingTime(_endDate);

                    if (_endDate != newDate)
                    {
                        _endDate = newDate;
                    }
                }
            }

            // Uses the lead time, in whole days, of the item owning the first line's first link.
            // The document needs at least one line with at least one link, or First throws.
            int duration = _doc.Lines.First().Links.First().DemandOwner.Item.LeadTime.Days;

            _doc.Lines.First().DueDate = _endDate;
            _doc.Lines.First().Links.First().DueDate = _endDate;
            // Keeps the last queue entry of the demand owner in step with the new due date.
            _doc.Lines.First().Links.First().DemandOwner.Queue.List.Last.Value.Date = _endDate;

            // The time part is dropped, so the release date is computed from midnight of the end
            // day.
            DateTime _dueDate = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day);

            // Example: an end date of the 10th with a 3-day lead time gives a release date of the
            // 7th, before the calendar correction.
            DateTime _releaseDate = _dueDate.AddDays(-1 * duration);

            if (calendar != null)
            {
                int days = 0;
                DateTime _checkDate = _releaseDate;
                // Counts the days stepped over when walking back from the release date to the
                // nearest working day.
                while (_checkDate != calendar.GetNextWorkingTime(_checkDate).Date)
                {
                    days++;
                    _checkDate = _checkDate.AddDays(-1);
                }

                // Example: the 7th and 6th are non-working and the 5th is working, so days is 2
                // and the release date moves back to the 5th. A day is treated as non-working when
                // GetNextWorkingTime maps it to a different date.
                _releaseDate = _releaseDate.AddDays(-1 * days);

                // A final snap sets the release date to GetNextWorkingTime's result whenever that
                // differs from the release date.
                DateTime datenext = calendar.GetNextWorkingTime(_releaseDate);
                if (datenext != _releaseDate)
                {
                    _releaseDate = datenext;
                }
            }

            _doc.ReleaseDate = _releaseDate;

            _doc.Lines.First().Links.First().ReleaseDate = _releaseDate;
        }

        /// <summary>
        /// Starts _doc at the given date, or at the next working time on the production calendar
        /// when holidays are considered. The due date is set to the start plus the item's lead
        /// time, extended by the non-working days it spans. The same values are written to the
        /// first line, its first link and the demand owner's last queue entry.
        /// </summary>
        private void SetDatesForDocument(IDoc _doc, DateTime _startDate)
        {
            CompanyCallendar calendar = null;

            if (this.Configuration.U_ConsHolidaysProd == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)
            {
                calendar = (DateCalculator as DatesCalculator).ProductionCallendar as CompanyCallendar;

                if (calendar != null)
                {
                    DateTime newDate = calendar.GetNextWorkingTime(_startDate);

                    if (_startDate != newDate)
                    {
                        _startDate = newDate;
                    }
                }
            }

            int duration = _doc.Lines.First().Links.First().DemandOwner.Item.LeadTime.Days;

            // The release keeps the snapped start time, including its time of day, while the due
            // date below is counted from its midnight.
            _doc.ReleaseDate = _startDate;

            DateTime _dueDateSt = new DateTime(_startDate.Year, _startDate.Month, _startDate.Day);

            DateTime _dueDate = _dueDateSt.AddDays(duration);

            if (calendar != null)
            {
                int days = 0;
                // Counts non-working days from the start through the due date inclusive. Example:
                // start Friday the 5th with a 3-day lead gives the 8th; Saturday the 6th and
                // Sunday the 7th are non-working, so days is 2 and the due date becomes the 10th.
                for (DateTime _start = _dueDateSt; _start <= _dueDate; _start = _start.AddDays(1))
                {
                    if (_start != calendar.GetNextWorkingTime(_start).Date)
                        days++;
                }
                // Only the count of skipped days is added. Non-working days that the extension
                // itself lands on are not recounted, and the snap below handles those.
                _dueDate = _dueDate.AddDays(days);

                DateTime datenext = calendar.GetNextWorkingTime(_dueDate);
                if (datenext != _dueDate)
                {
                    _dueDate = datenext;
                }
            }

            _doc.Lines.First().DueDate = _dueDate;
            _doc.Lines.First().Links.First().ReleaseDate = _startDate;
            _doc.Lines.First().Links.First().DueDate = _dueDate;

            // For a manufacturing order the required date is kept equal to the computed due date.
            if (_doc is ManufacturingOrder)
            {
                (_doc as ManufacturingOrder).U_RequiredDate = _dueDate;
            }

            _doc.Lines.First().Links.First().DemandOwner.Queue.List.Last.Value.Date = _dueDate;
        }

        /// <summary>
        /// For each draft link of type "17" whose source consumes forecast, reduces matching "198"
        /// links of the same item and revision. With IsBackwardForward it uses links released on or
        /// before the order link first, then later ones; otherwise it uses the later ones first.
        /// SubtractForecastQuantity limits each match to the configured day window. The order's own
        /// link quantities are not changed, and the emptied forecast links, lines and documents are
        /// removed at the end.
        /// </summary>
        private void UpdateForecasts()
        {
            IEnumerable<IDoc> draftDocuments = this.Documents.Where(d => d.Draft);
            IEnumerable<IDoc> outDocuments = draftDocuments.Where(d => d.Lines.Any(l => l.Links.Any(t => t.GeneratedDocumentType == "17" && t.Source.IsConsumeForecast)));
            IEnumerable<IDoc> forecastDocs = draftDocuments.Where(d => d.Lines.Any(l => l.Links.Any(t => t.GeneratedDocumentType == "198")));

            foreach (IDoc doc in outDocuments)
            {
                foreach (IDocLine ln in doc.Lines.Where(l => l.Links.Any(t => t.GeneratedDocumentType == "17" && t.Source.IsConsumeForecast)))
                {
                    foreach (var salesOrderLinksLine in ln.Links.Where(t => t.GeneratedDocumentType == "17" && t.Source.IsConsumeForecast))
                    {
                        // A working copy of the order link's quantity; only the forecast side is
                        // reduced.
                        decimal qty = salesOrderLinksLine.Quantity;

                        if (MRPConfiguration.IsBackwardForward)
                        {
                            foreach (IDoc forecastDoc in forecastDocs)
                            {
                                // Stops moving to further forecast documents once the quantity is
                                // used up. Inside one document the remaining links see a quantity
                                // of 0 and are left unchanged.
                                if (qty == 0) break;
                                foreach (var forecastLine in forecastDoc.Lines.Where(l => l.Links.Any(t => t.GeneratedDocumentType == "198")))
                                {
                                    foreach (var forecastLineLink in forecastLine.Links.Where(t => t.Source.ItemCode == salesOrderLinksLine.Source.ItemCode && t.Source.Revision == salesOrderLinksLine.Source.Revision
                                        && t.GeneratedDocumentType == "198" && t.ReleaseDate <= salesOrderLinksLine.ReleaseDate))
                                    {
                                        qty = SubtractForecastQuantity(salesOrderLinksLine, qty, forecastLine, forecastLineLink);
                                    }
                                }
                            }
                            // The second pass runs only if the earlier forecasts inside the window
                            // did not cover the full order quantity.
                            if (qty > 0)
                            {
                                foreach (IDoc forecastDoc in forecastDocs)
                                {
                                    if (qty == 0) break;
                                    foreach (var forecastLine in forecastDoc.Lines.Where(l => l.Links.Any(t => t.GeneratedDocumentType == "198")))
                                    {
                                        foreach (var forecastLineLink in forecastLine.Links.Where(t => t.Source.ItemCode == salesOrderLinksLine.Source.ItemCode && t.Source.Revision == salesOrderLinksLine.Source.Revision
                                            && t.GeneratedDocumentType == "198" && t.ReleaseDate > salesOrderLinksLine.ReleaseDate))
                                        {
                                            qty = SubtractForecastQuantity(salesOrderLinksLine, qty, forecastLine, forecastLineLink);
                                        }
                                    }
                                }
                            }

                        }

                        else
                        {
                            foreach (IDoc forecastDoc in forecastDocs)
                            {
                                if (qty == 0) break;
                                foreach (var forecastLine in forecastDoc.Lines.Where(l => l.Links.Any(t => t.GeneratedDocumentType == "198")))
                                {
                                    foreach (var forecastLineLink in forecastLine.Links.Where(t => t.Source.ItemCode == salesOrderLinksLine.Source.ItemCode && t.Source.Revision == salesOrderLinksLine.Source.Revision
                                        && t.GeneratedDocumentType == "198" && t.ReleaseDate > salesOrderLinksLine.ReleaseDate))
                                    {
                                        qty = SubtractForecastQuantity(salesOrderLinksLine, qty, forecastLine, forecastLineLink);
                                    }
                                }

                            }
                            if (qty > 0)
                            {
                                foreach (IDoc forecastDoc in forecastDocs)
                                {
                                    if (qty == 0) break;
                                    foreach (var forecastLine in forecastDoc.Lines.Where(l => l.Links.Any(t => t.GeneratedDocumentType == "198")))
                                    {
                                        foreach (var forecastLineLink in forecastLine.Links.Where(t => t.Source.ItemCode == salesOrderLinksLine.Source.ItemCode && t.Source.Revision == salesOrderLinksLine.Source.Revision
                                            && t.GeneratedDocumentType == "198" && t.ReleaseDate <= salesOrderLinksLine.ReleaseDate))
                                        {
                                            qty = SubtractForecastQuantity(salesOrderLinksLine, qty, forecastLine, forecastLineLink);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Cleanup runs once, after every order link has been processed.
            UpdateForecastDocuments();
        }

        /// <summary>
        /// Drops draft "198" links whose quantity is zero or less, then lines whose
        /// InventoryQuantity is zero or less. After that it removes every document, draft or not,
        /// that has no lines left.
        /// </summary>
        private void UpdateForecastDocuments()
        {
            IEnumerable<IDoc> draftDocuments = this.Documents.Where(d => d.Draft);

            IEnumerable<IDoc> forecastDocs = draftDocuments.Where(d => d.Lines.Any(l => l.Links.Any(t => t.GeneratedDocumentType == "198")));

            foreach (IDoc doc in forecastDocs)
            {
                foreach (IDocLine ln in doc.Lines)
                {
                    ln.Links = ln.Links.Where(l => l.Quantity > 0).ToList();
                }
                doc.Lines = doc.Lines.Where(l => l.InventoryQuantity > 0).ToList();
            }

            // Materialized first, so removing documents does not change the sequence being
            // enumerated.
            var docsToRemove = this.Documents.Where(d => d.Lines.Count == 0).ToList();

            foreach (var doc in docsToRemove)
            {
                DocManager.RemoveDocument(doc);
            }
        }

        /// <summary>
        /// Returns the order quantity still left to cover after consuming from one forecast link,
        /// and lowers the link and its line's InventoryQuantity by the amount taken.
        /// </summary>
        private decimal SubtractForecastQuantity(ILink salesOrderLinksLine, decimal qty, IDocLine forecastLine, ILink forecastLineLink)
        {
            // A forecast released on the same day as the order counts as backward.
            bool bckw = (forecastLineLink.ReleaseDate <= salesOrderLinksLine.ReleaseDate);
            double daysDiff = Math.Abs((forecastLineLink.ReleaseDate - salesOrderLinksLine.ReleaseDate).TotalDays);

            // Example: with DaysBackward 5, a forecast released 3 days before the order qualifies,
            // while one released 7 days before is skipped and qty is returned unchanged.
            if ((bckw && daysDiff <= MRPConfiguration.DaysBackward) || (!bckw && daysDiff <= MRPConfiguration.DaysForward))
            {
                // Example: with qty 10 and a link of 4, the link drops to 0 and 6 is returned. A
                // following link of 8 then drops to 2, and 0 is returned.
                if (forecastLineLink.Quantity <= qty)
                {
                    qty -= forecastLineLink.Quantity;
                    forecastLine.InventoryQuantity -= forecastLineLink.Quantity;
                    forecastLineLink.Quantity = 0;
                }
                else
                {
                    forecastLineLink.Quantity -= qty;
                    forecastLine.InventoryQuantity -= qty;
                    qty = 0;

                }
            }

            return qty;
        }
        private void LoadConfiguration(IScenario scenario)
        {
            // Resolved by the "MRPConfiguration" registration name and cast to the typed loader
            // interface.
            ITypedBaseLoader<MRPConfigData> _loader = Container.GetInstance<IBaseLoader>("MRPConfiguration") as ITypedBaseLoader<MRPConfigData>;
            try
            {
                MRPConfiguration = _loader.Load(scenario);
            }
            catch (Exception)
            {
                // Any failure while loading falls back to a default MRPConfigData, so the run
                // continues with default settings.
                MRPConfiguration = new MRPConfigData();
            }
            // Scenario data is loaded even when the settings load failed.
            LoadScenarioData(scenario);
        }

        private void LoadScenarioData(IScenario scenario)
        {
            ITypedBaseLoader<ScenarioData> _scenarioLoader = (Container.GetInstance<IBaseLoader>("IScenario") as ITypedBaseLoader<ScenarioData>);
            var scenarioData = _scenarioLoader.Load(scenario);
            // Configuration, which also provides Token, is the scenario returned by the loader
            // rather than the argument passed in.
            Configuration = scenarioData.Scenario;
            ScenarioData = scenarioData;
        }
        void AfterDocumentsLoaded()
        { }
        void BeforeGeneratingRecomendations()
        { }

        /// <summary>
        /// Clears the Visited flag on every entity of every path, but only from the second RunMRP
        /// call onward.
        /// </summary>
        internal void MarkPathAsNotVisited()
        {
            if (runcCounter > 1)
            {
                foreach (var path in AllPaths)
                {
                    foreach (var entity in path.Queue.List)
                    {
                        entity.Visited = false;
                    }
                }
            }
        }
        void RecalculateCumulativeQuantityInPaths()
        {
           // Paths with an empty queue are skipped.
           foreach (var p in AllPaths.Where(p => p.Queue.List.Any()))
               p.RecalculateCumulaiveQuantity();
        }

        /// <summary>
        /// Replaces every manager with a new instance bound to this object, and DocumentLoadManager
        /// receives the new DocManager.
        /// </summary>
        void InitializeManagers()
        {
            DocManager = new DocumentManager(this);
            DocumentLoadManager = new DataLoadManager(DocManager, this);
            WhsManager = new WarehouseManager(this);
            SupplyManager = new SupplyGenerator(this);
            RulesManager = new RuleManager();
            InternalLeadManager = new InternalLeadManager(this);
            DateCalculator = new DatesCalculator(this);
        }
        public DataLoadManager DocumentLoadManager { get; private set; }
        public ItemManager GetItemManager(string itemcode)
        {

            // Returns null when the item code is unknown. A null code throws from ContainsKey.
            return ItemManagers.ContainsKey(itemcode) ? ItemManagers[itemcode] : null;
        }
        /// <summary>
        /// The same lookup as the other overload, but it reports success through the return value
        /// and sets manager to null when the code is missing.
        /// </summary>
        public bool GetItemManager(string itemcode, out ItemManager manager)
        {

            manager = null;
            if (!ItemManagers.ContainsKey(itemcode))
                return false;
            manager = ItemManagers[itemcode];
            return true;



        }

        /// <summary>
        /// Plain DateTime arithmetic; no calendar is consulted.
        /// </summary>
        internal DateTime AddCalendarDate(DateTime date, TimeSpan item2)
        {
            return date + item2;
        }

        /// <summary>
        /// Plain DateTime subtraction; no calendar is consulted.
        /// </summary>
        internal DateTime SubstractCalendarDate(DateTime date, TimeSpan item2)
        {
            return date - item2;
        }

        public DocumentManager DocManager { get; set; }
        public Dictionary<string, ItemManager> ItemManagers { get; internal set; }
        public List<IPathItem> AllPaths { get; internal set; }
        /// <summary>
        /// Read from DocManager each time, so it reflects documents removed by
        /// UpdateForecastDocuments.
        /// </summary>
        public IEnumerable<IDoc> Documents { get { return DocManager.Documents; } }
        public List<IDoc> Recomendations { get; private set; }
        public IScenario Configuration { get; private set; }
        public ScenarioData ScenarioData { get; private set; }
        public RuleManager RulesManager { get; private set; }
        public WarehouseManager WhsManager { get; private set; }
        public InternalLeadManager InternalLeadManager { get; private set; }
        public CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.SupplyGenerator SupplyManager { get; private set; }
        public AggregationManager AggManager { get; private set; }
        public bool GroupPurchaseByDay { get; internal set; }
        /// <summary>
        /// Set by InitializeManagers to a DatesCalculator. The date methods above cast it back to
        /// that type to reach its calendars.
        /// </summary>
        public IDateCalculator DateCalculator { get; set; }

        /// <summary>
        /// Delegates to RulesManager with the current scenario, so it needs a completed
        /// LoadScenarioData and InitializeManagers.
        /// </summary>
        public IPathSelectorRule GetPathSelectorRule()
        {
            return RulesManager.GetPathSelectorRule(Configuration);
        }

        public string PrintPath(bool OnlyWithData)
        {
            StringBuilder sbPath = new StringBuilder();
            // With OnlyWithData true, only paths whose queue holds at least one item are printed,
            // one Print result per line.
            var paths = OnlyWithData ? AllPaths.Where(p => p.Queue.Items.Count > 0) : AllPaths;
            foreach (var p in paths)
            {
                sbPath.AppendLine(p.Print());
            }
            var str = sbPath.ToString();
            return str;
        }

        /// <summary>
        /// Assigns the dictionary reference to the order, so later changes made through it are seen
        /// by the order. The argument must be a ManufacturingOrder.
        /// </summary>
        public static void FillReferenceDictionaryForMOR(IManufacturingOrder mor, ConcurrentDictionary<string, IBillOfMaterial> bomDictionary)
        {
            (mor as ManufacturingOrder).ReferenceDictionary = bomDictionary;
        }
    }
}
