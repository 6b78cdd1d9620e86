/*
 * Keeps in-memory lists of configuration, companies, installed printers, printer types, report
 * files, templates, requests and email accounts. The lists are loaded from the default database
 * service when the shared instance is built, and kept in step with writes made through this class.
 * GetItems queries the database and, for most cached kinds, replaces the matching list under the
 * cache lock. GetRawItems returns the current lists with no query. Writes run the model's own Add,
 * Update or Delete first, then patch the matching list by key through the UpdateBaseModel methods.
 * The Begin methods do this work on the thread pool and store the outcome in an AsyncResult, which
 * EndGetItems or EndOperation read back.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.PubSubEvents;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace CylaLia.LabelPrinting.Manager.Services
{
    /// <summary>
    /// One shared instance is exported, so every importer sees the same caches; changes to the
    /// lists are made under a lock, but callers enumerate the returned lists without it.
    /// </summary>
    [Export(typeof(IDatabaseService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Microsoft.Practices.Prism.Regions.RegionMemberLifetimeAttribute(KeepAlive = true)]
    public class DatabaseService : IDatabaseService, IService
    {
        /// <summary>
        /// The one database service used for every query here; PassDbService hands out this same
        /// instance, and each model created in this class is built around it.
        /// </summary>
        IDbService dbService;

        /// <summary>
        /// Each cached list is null until DownloadData assigns it. A list stays null if the
        /// constructor's load throws before reaching it.
        /// </summary>
        List<ConfigurationBM> configuration;
        List<CompanyBM> companies;
        List<InstalledPrinterBM> printers;
        List<PrinterTypeBM> printerTypes;
        List<ReportFileBM> reports;
        List<TemplateBM> templates;
        /// <summary>
        /// Loaded at startup with a ten-record request. It is later replaced wholesale by GetItems
        /// with whatever parameters that caller passes.
        /// </summary>
        List<RequestBM> requests;
        List<EmailAccountBM> emailAccounts;

        /// <summary>
        /// Filled only by GetItemsRs, without taking the cache lock. No add, update or delete path
        /// touches it.
        /// </summary>
        List<TemplateRulesBM> templateRules;

        /// <summary>
        /// Held while a cached list is replaced or patched. GetRawItems and callers enumerating a
        /// returned list do not take it.
        /// </summary>
        private readonly object cacheLock = new object();

        /// <summary>
        /// Used only to publish the loading and loaded messages to the info panel.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        #region ctor
        /// <summary>
        /// MEF calls this with the shared event aggregator. The constructor blocks until every
        /// startup query has finished or one has failed.
        /// </summary>
        [ImportingConstructor]
        public DatabaseService(IEventAggregator eventAggregator)
        {
            // Any failure below is logged and swallowed. The instance still gets created, possibly
            // with dbService or some lists still null, and "Data Loaded." is then not published.
            try
            {
                this.eventAggregator = eventAggregator;
                // The second argument is true for the loading message and false for the loaded
                // one.
                eventAggregator.GetEvent<InfoPanelEvent>().Publish("Loading data.. please wait", true);
                // The value is discarded. Evaluating it makes the current profile instance get
                // touched before the database service is fetched.
                _ = CurrentProfile.Instance.Lang;
                // Taken once; every later query and every model built here goes through this
                // instance.
                dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetDefaultService();
                // Runs synchronously inside the constructor, so the first importer of this service
                // waits for all startup queries.
                DownloadData();
                eventAggregator.GetEvent<InfoPanelEvent>().Publish("Data Loaded.", false);

            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "Error while trying to get dbService"));
            }
        }
        #endregion

        #region Download

        /// <summary>
        /// Runs the startup queries in a fixed order, each with default parameters, and wraps every
        /// result in a new List. If one query throws, the lists after it are never assigned and
        /// stay null.
        /// </summary>
        private void DownloadData()
        {
            this.configuration = new List<ConfigurationBM>(this.PassDbService().GetObjectModels<ConfigurationBM, ConfigurationTR>(new DbParameters()));
            this.companies = new List<CompanyBM>(this.PassDbService().GetObjectModels<CompanyBM, CompanyTR>(new DbParameters()));
            this.printers = new List<InstalledPrinterBM>(this.PassDbService().GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters()));
            this.printerTypes = new List<PrinterTypeBM>(this.PassDbService().GetObjectModels<PrinterTypeBM, PrinterTypeTR>(new DbParameters()));
            this.reports = new List<ReportFileBM>(this.PassDbService().GetObjectModels<ReportFileBM, ReportFileTR>(new DbParameters()));
            this.templates = new List<TemplateBM>(this.PassDbService().GetObjectModels<TemplateBM, TemplateTR>(new DbParameters()));
            // RecordCount = 10 asks for at most ten requests. This is the only startup list with a
            // limit.
            this.requests = new List<RequestBM>(this.PassDbService().GetObjectModels<RequestBM, RequestTR>(new DbParameters() { RecordCount = 10 }));
            this.emailAccounts = new List<EmailAccountBM>(this.PassDbService().GetObjectModels<EmailAccountBM, EmailAccountTR>(new DbParameters()));
        }
        #endregion

        #region Update
        /// <summary>
        /// Appends a new model to the cache after a database add. The branch is chosen by the
        /// runtime type of item, not by T. Configuration and company items match no branch, so they
        /// are left out of the cache. Nothing checks for an existing entry, so adding the same key
        /// twice leaves two entries.
        /// </summary>
        public void UpdateBaseModelAdd<T, K>(T item) where T : BaseModel<K> where K : BaseTR
        {
            // The whole patch runs under the lock so it cannot interleave with a GetItems refresh
            // of the same list.
            lock (cacheLock)
            {
            if (item is InstalledPrinterBM)
            {
                // Activator looks for a constructor taking (IDbService, TDT) and throws if none
                // exists. By this point the database write has already happened, so a throw here
                // leaves the database changed while the cache is not.
                var printer = (InstalledPrinterBM)Activator.CreateInstance(typeof(InstalledPrinterBM), this.PassDbService(), item.TDT);
                if (printers != null)
                {
                    if (printers != null)
                    {
                        printers.Add(printer);
                    }
                }
            }
            if (item is PrinterTypeBM)
            {
                var type = (PrinterTypeBM)Activator.CreateInstance(typeof(PrinterTypeBM), this.PassDbService(), item.TDT);
                if (printerTypes != null)
                {
                    if (printerTypes != null)
                    {
                        printerTypes.Add(type);
                    }
                }
            }
            if (item is TemplateBM)
            {
                var template = (TemplateBM)Activator.CreateInstance(typeof(TemplateBM), this.PassDbService(), item.TDT);
                if (templates != null)
                {
                    if (templates != null)
                    {
                        templates.Add(template);
                    }
                }
            }
            if (item is ReportFileBM)
            {
                var report = (ReportFileBM)Activator.CreateInstance(typeof(ReportFileBM), this.PassDbService(), item.TDT);
                if (reports != null)
                {
                    if (reports != null)
                    {
                        reports.Add(report);
                    }
                }
            }
            if (item is RequestBM)
            {
                var request = (RequestBM)Activator.CreateInstance(typeof(RequestBM), this.PassDbService(), item.TDT);
                if (requests != null)
                {
                    if (requests != null)
                    {
                        requests.Add(request);
                    }
                }
            }
            if (item is EmailAccountBM)
            {
                var acc = (EmailAccountBM)Activator.CreateInstance(typeof(EmailAccountBM), this.PassDbService(), item.TDT);
                if (emailAccounts != null)
                {
                    if (emailAccounts != null)
                    {
                        emailAccounts.Add(acc);
                    }
                }
            }
            }
        }

        /// <summary>
        /// Replaces the cached entry by removing every entry with the same key and appending the
        /// new model, so the updated entry moves to the end of its list. An update whose key is not
        /// cached simply adds it. The key differs per kind: printer code, printer type code,
        /// template code, the printer and template pair, request id, or account Id.
        /// </summary>
        public void UpdateBaseModelUpdate<T, K>(T item) where T : BaseModel<K> where K : BaseTR
        {
            lock (cacheLock)
            {
            if (item is InstalledPrinterBM)
            {
                var printer = (InstalledPrinterBM)Activator.CreateInstance(typeof(InstalledPrinterBM), this.PassDbService(), item.TDT);
                if (printers != null)
                {
                    if (printers != null)
                    {
                        // RemoveAll drops every entry with this printer code. If the list held
                        // duplicates, one update leaves exactly one entry.
                        printers.RemoveAll(c => c.TDT.PrinterCode == printer.TDT.PrinterCode);
                        printers.Add(printer);
                    }
                }
            }
            if (item is PrinterTypeBM)
            {
                var type = (PrinterTypeBM)Activator.CreateInstance(typeof(PrinterTypeBM), this.PassDbService(), item.TDT);
                if (printerTypes != null)
                {
                    if (printerTypes != null)
                    {
                        printerTypes.RemoveAll(c => c.TDT.PrinterTypeCode == type.TDT.PrinterTypeCode);
                        printerTypes.Add(type);
                    }
                }
            }
            if (item is TemplateBM)
            {
                var template = (TemplateBM)Activator.CreateInstance(typeof(TemplateBM), this.PassDbService(), item.TDT);
                if (templates != null)
                {
                    if (templates != null)
                    {
                        templates.RemoveAll(c => c.TDT.TemplateCode == template.TDT.TemplateCode);
                        templates.Add(template);
                    }
                }
            }
            if (item is ReportFileBM)
            {
                var report = (ReportFileBM)Activator.CreateInstance(typeof(ReportFileBM), this.PassDbService(), item.TDT);
                if (reports != null)
                {
                    if (reports != null)
                    {
                        // Reports are keyed by the pair. For example, with cached (P1,T1) and
                        // (P1,T2), updating (P1,T2) removes only that entry and appends its
                        // replacement.
                        reports.RemoveAll(c => c.TDT.PrinterCode == report.TDT.PrinterCode && c.TDT.TemplateCode == report.TDT.TemplateCode);
                        reports.Add(report);
                    }
                }
            }
            if (item is RequestBM)
            {
                var request = (RequestBM)Activator.CreateInstance(typeof(RequestBM), this.PassDbService(), item.TDT);
                if (request != null)
                {
                    // This branch and the email account branch test the newly created model
                    // instead of the list before patching.
                    requests.RemoveAll(c => c.TDT.RequestId == request.TDT.RequestId);
                    requests.Add(request);
                }
            }
            if (item is EmailAccountBM)
            {
                var acc = (EmailAccountBM)Activator.CreateInstance(typeof(EmailAccountBM), this.PassDbService(), item.TDT);
                if (acc != null)
                {
                    this.emailAccounts.RemoveAll(c => c.TDT.Id == acc.TDT.Id);
                    this.emailAccounts.Add(acc);
                }
            }
            }
        }

        /// <summary>
        /// Builds a model from item only to read its key, then removes every cached entry with that
        /// key. A key that is not cached leaves the list unchanged.
        /// </summary>
        public void UpdateBaseModelDelete<T, K>(T item) where T : BaseModel<K> where K : BaseTR
        {
            lock (cacheLock)
            {
            if (item is InstalledPrinterBM)
            {
                var printer = (InstalledPrinterBM)Activator.CreateInstance(typeof(InstalledPrinterBM), this.PassDbService(), item.TDT);
                if (printers != null)
                {
                    if (printers != null)
                    {
                        printers.RemoveAll(c => c.TDT.PrinterCode == printer.TDT.PrinterCode);
                    }
                }
            }
            if (item is PrinterTypeBM)
            {
                var type = (PrinterTypeBM)Activator.CreateInstance(typeof(PrinterTypeBM), this.PassDbService(), item.TDT);
                if (printerTypes != null)
                {
                    if (printerTypes != null)
                    {
                        printerTypes.RemoveAll(c => c.TDT.PrinterTypeCode == type.TDT.PrinterTypeCode);
                    }
                }
            }
            if (item is TemplateBM)
            {
                var template = (TemplateBM)Activator.CreateInstance(typeof(TemplateBM), this.PassDbService(), item.TDT);
                if (templates != null)
                {
                    if (templates != null)
                    {
                        templates.RemoveAll(c => c.TDT.TemplateCode == template.TDT.TemplateCode);
                    }
                }
            }
            if (item is ReportFileBM)
            {
                var report = (ReportFileBM)Activator.CreateInstance(typeof(ReportFileBM), this.PassDbService(), item.TDT);
                if (reports != null)
                {
                    if (reports != null)
                    {
                        // Reports match on both template code and printer code, so deleting
                        // (P1,T1) leaves (P1,T2) and (P2,T1) in place.
                        reports.RemoveAll(c => c.TDT.TemplateCode == report.TDT.TemplateCode && c.TDT.PrinterCode == report.TDT.PrinterCode);
                    }
                }
            }
            if (item is RequestBM)
            {
                var request = (RequestBM)Activator.CreateInstance(typeof(RequestBM), this.PassDbService(), item.TDT);
                if (requests != null)
                {
                    requests.RemoveAll(c => c.TDT.RequestId == request.TDT.RequestId);
                }
            }
            if (item is EmailAccountBM)
            {
                var acc = (EmailAccountBM)Activator.CreateInstance(typeof(EmailAccountBM), this.PassDbService(), item.TDT);
                if (emailAccounts != null)
                {
                    this.emailAccounts.RemoveAll(c => c.TDT.Id == acc.TDT.Id);
                }
            }
            }
        }
        #endregion

        #region GetItems
        /// <summary>
        /// The work runs on the thread pool, so the callback fires off the UI thread, and GetItems
        /// refreshes the caches from there under the cache lock.
        /// </summary>
        public IAsyncResult BeginGetItems<T, K>(AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            // Completes with GetItems using default parameters. GetItems logs its own query errors
            // and returns an empty or previous list, so a failed query is not stored as an
            // exception here.
            AsyncResult<IEnumerable<T>> asyncResult = new AsyncResult<IEnumerable<T>>(callback, userState);
            System.Threading.ThreadPool.QueueUserWorkItem(o => asyncResult.SetComplete(this.GetItems<T, K>(new DbParameters()), false));
            return asyncResult;
        }

        /// <summary>
        /// The caller's parameters also decide what replaces the shared cache for cached kinds. For
        /// example, a query that selects one printer leaves the printers list holding only that
        /// printer for every later GetRawItems caller.
        /// </summary>
        public IAsyncResult BeginGetItemsWithParameters<T, K>(IParameterList parameters, AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            AsyncResult<IEnumerable<T>> asyncResult = new AsyncResult<IEnumerable<T>>(callback, userState);
            System.Threading.ThreadPool.QueueUserWorkItem(o => asyncResult.SetComplete(this.GetItems<T, K>(parameters), false));
            return asyncResult;
        }

        /// <summary>
        /// Queries nothing; completes with the cached list as it stands when the pool thread runs.
        /// </summary>
        public IAsyncResult BeginGetRawItems<T, K>(AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            AsyncResult<IEnumerable<T>> asyncResult = new AsyncResult<IEnumerable<T>>(callback, userState);
            System.Threading.ThreadPool.QueueUserWorkItem(o => asyncResult.SetComplete(this.GetRawItems<T, K>(), false));
            return asyncResult;
        }

        /// <summary>
        /// Shared by all three Begin*Items methods, since each completes with IEnumerable&lt;T&gt;.
        /// </summary>
        public IEnumerable<T> EndGetItems<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR
        {
            return AsyncResult<IEnumerable<T>>.End(asyncResult).Result;
        }
        #endregion

        #region Operation
        /// <summary>
        /// Completes with GetItem, which returns an empty model rather than failing when the query
        /// throws.
        /// </summary>
        public IAsyncResult BeginGetOperation<T, K>(IParameterList pars, AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            AsyncResult<T> asyncResult = new AsyncResult<T>(callback, userState);
            System.Threading.ThreadPool.QueueUserWorkItem(o => asyncResult.SetComplete(this.GetItem<T, K>(pars), false));
            return asyncResult;
        }

        /// <summary>
        /// The three checks are separate ifs, but the TransactionType value can match only one of
        /// them, so the result completes once per call.
        /// </summary>
        public IAsyncResult BeginOperation<T, K>(TransactionType type, T bmodel, AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            AsyncResult<T> asyncResult = new AsyncResult<T>(callback, userState);
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    if (type == TransactionType.Add)
                    {
                        // AddItem writes to the database and then patches the cache. The completed
                        // result is the same object that was passed in.
                        asyncResult.SetComplete(this.AddItem<T, K>(bmodel), false);
                    }
                    if (type == TransactionType.Update)
                    {
                        asyncResult.SetComplete(this.UpdateItem<T, K>(bmodel), false);
                    }
                    if (type == TransactionType.Delete)
                    {
                        asyncResult.SetComplete(this.DeleteItem<T, K>(bmodel), false);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the model's own write or from the cache patch is stored in
                    // the result instead of escaping on the pool thread.
                    asyncResult.SetComplete(ex, false);
                }

            });
            return asyncResult;
        }

        /// <summary>
        /// Every exception, including one stored by BeginOperation, is swallowed here. Callers tell
        /// failure from success only by receiving default(T).
        /// </summary>
        public T EndOperation<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR
        {
            try
            {
                return AsyncResult<T>.End(asyncResult).Result;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The database write comes first. If Add throws, the cache patch is skipped and the cache
        /// keeps its old state.
        /// </summary>
        private T AddItem<T, K>(T bmodel) where T : BaseModel<K> where K : BaseTR
        {
            bmodel.Add();
            this.UpdateBaseModelAdd<T, K>(bmodel);
            return bmodel;
        }

        /// <summary>
        /// If Update throws, the cached entry is left as it was.
        /// </summary>
        private T UpdateItem<T, K>(T bmodel) where T : BaseModel<K> where K : BaseTR
        {
            bmodel.Update();
            this.UpdateBaseModelUpdate<T, K>(bmodel);
            return bmodel;
        }

        /// <summary>
        /// The cached entry is removed only after Delete returns without throwing.
        /// </summary>
        private T DeleteItem<T, K>(T bmodel) where T : BaseModel<K> where K : BaseTR
        {
            bmodel.Delete();
            this.UpdateBaseModelDelete<T, K>(bmodel);
            return bmodel;
        }
        #endregion

        #region Raw

        /// <summary>
        /// Despite its name this runs synchronously on the caller's thread. It returns true when
        /// the write and the cache patch both succeed, and false after logging when either throws.
        /// </summary>
        public bool BeginRawOperation<T, K>(TransactionType type, T bmodel) where T : BaseModel<K> where K : BaseTR
        {
            try
            {
                if (type == TransactionType.Add)
                {
                    bmodel.Add();
                    this.UpdateBaseModelAdd<T, K>(bmodel);
                }
                if (type == TransactionType.Update)
                {
                    bmodel.Update();
                    this.UpdateBaseModelUpdate<T, K>(bmodel);
                }
                if (type == TransactionType.Delete)
                {
                    bmodel.Delete();
                    this.UpdateBaseModelDelete<T, K>(bmodel);
                }
                return true;

            }
            catch (Exception ex)
            {
                // The table name is appended directly after "items" with no separator.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting items" + bmodel.TDT.TableName));
                return false;
            }
        }

        /// <summary>
        /// Returns one model read with pars. The placeholder instance created first supplies
        /// TDT.TableName for the log message. On failure that empty placeholder is what gets
        /// returned, never null.
        /// </summary>
        public T GetItem<T, K>(IParameterList pars) where T : BaseModel<K> where K : BaseTR
        {
            T resultItem = (T)Activator.CreateInstance(typeof(T), PassDbService());

            try
            {
                resultItem = this.dbService.GetObjectModel<T, K>(pars);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting db Item of type " + resultItem.TDT.TableName));
            }

            return resultItem;
        }

        /// <summary>
        /// Picks a branch by creating a throwaway T and testing its runtime type; the first
        /// matching check wins. Cached kinds query the database, replace their list under the lock
        /// and return that list. Error logs, run parameters, request details, email accounts and
        /// printer parameters are queried into a local list that is returned without touching any
        /// cache.
        /// </summary>
        public IEnumerable<T> GetItems<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            var typed = new List<T>();
            var typedItem = (T)Activator.CreateInstance(typeof(T), PassDbService());
            #region ConfigurationBM
            if (typedItem is ConfigurationBM)
            {
                try
                {
                    // The lock statement covers the database query as well as the assignment, so
                    // cache patches wait for the whole query. If the query throws, the field keeps
                    // its previous list.
                    lock (cacheLock) configuration = new List<ConfigurationBM>(this.dbService.GetObjectModels<ConfigurationBM, ConfigurationTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving configuration from db"));
                }
                // The cast through object is valid when T is ConfigurationBM. The cache list
                // itself is returned, not a copy, so callers see later patches. After a failed
                // query this returns the stale list, or an empty list if it was never loaded.
                return (IEnumerable<T>)(object)configuration == null ? new List<T>() : (IEnumerable<T>)(object)configuration ?? new List<T>();
            }
            #endregion

            if (typedItem is CompanyBM)
            {
                try
                {
                    lock (cacheLock) companies = new List<CompanyBM>(this.dbService.GetObjectModels<CompanyBM, CompanyTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving companies from db"));
                }
                return (IEnumerable<T>)(object)companies == null ? new List<T>() : (IEnumerable<T>)(object)companies ?? new List<T>();
            }

            #region InstalledPrintersBM
            if (typedItem is InstalledPrinterBM)
            {
                try
                {
                    lock (cacheLock) printers = new List<InstalledPrinterBM>(this.dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving printers from db"));
                }
                return (IEnumerable<T>)(object)printers == null ? new List<T>() : (IEnumerable<T>)(object)printers ?? new List<T>();
            }
            #endregion

            #region PrinterTypeTR
            if (typedItem is PrinterTypeBM)
            {
                try
                {
                    lock (cacheLock) printerTypes = new List<PrinterTypeBM>(this.dbService.GetObjectModels<PrinterTypeBM, PrinterTypeTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving printer types from db"));
                }
                return (IEnumerable<T>)(object)printerTypes == null ? new List<T>() : (IEnumerable<T>)(object)printerTypes ?? new List<T>();
            }


            #endregion

            #region TemplateTR
            if (typedItem is TemplateBM)
            {
                try
                {
                    lock (cacheLock) templates = new List<TemplateBM>(this.dbService.GetObjectModels<TemplateBM, TemplateTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving templates from db"));
                }
                return (IEnumerable<T>)(object)templates == null ? new List<T>() : (IEnumerable<T>)(object)templates ?? new List<T>();
            }


            #endregion

            #region ReportFileTR
            if (typedItem is ReportFileBM)
            {
                try
                {
                    lock (cacheLock) reports = new List<ReportFileBM>(this.dbService.GetObjectModels<ReportFileBM, ReportFileTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retreiving reports from db"));
                }
                return (IEnumerable<T>)(object)reports == null ? new List<T>() : (IEnumerable<T>)(object)reports ?? new List<T>();
            }



            #endregion

            #region RequestTR
            if (typedItem is RequestBM)
            {
                try
                {
                    // Replaces the startup list, which was capped at ten, with whatever these
                    // parameters select.
                    lock (cacheLock) requests = new List<RequestBM>(this.dbService.GetObjectModels<RequestBM, RequestTR>(parameters));
                }
                catch (Exception Ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(Ex, "Error retrieving requests"));
                }
                return (IEnumerable<T>)(object)requests == null ? new List<T>() : (IEnumerable<T>)(object)requests ?? new List<T>();
            }


            #endregion

            #region Error Log
            if (typedItem is ErrorLogBM)
            {
                // Starts as null so a failed query falls through to an empty list. To the caller,
                // a database error and an empty table look the same.
                List<ErrorLogBM> errorLogs = null;
                try
                {
                    errorLogs = new List<ErrorLogBM>(this.dbService.GetObjectModels<ErrorLogBM, ErrorLogTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retreving error logs from db"));
                }
                return (IEnumerable<T>)(object)errorLogs == null ? new List<T>() : (IEnumerable<T>)(object)errorLogs ?? new List<T>();
            }
            #endregion

            #region Raport Parameters
            if (typedItem is RunParametersBM)
            {
                List<RunParametersBM> runParams = null;
                try
                {
                    runParams = new List<RunParametersBM>(this.dbService.GetObjectModels<RunParametersBM, RunParametersTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving run paramters"));
                }
                return (IEnumerable<T>)(object)runParams == null ? new List<T>() : (IEnumerable<T>)(object)runParams ?? new List<T>();
            }
            #endregion

            #region RequestsDetailsBM
            if (typedItem is RequestDetailsBM)
            {
                List<RequestDetailsBM> requestDetails = null;
                try
                {
                    requestDetails = new List<RequestDetailsBM>(this.dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving request details"));
                }
                return (IEnumerable<T>)(object)requestDetails == null ? new List<T>() : (IEnumerable<T>)(object)requestDetails ?? new List<T>();
            }
            #endregion

            #region EmailAccounts
            // Email accounts are read into a local list here. The cached emailAccounts list keeps
            // its startup and patched content.
            if (typedItem is EmailAccountBM)
            {
                List<EmailAccountBM> accs = null;
                try
                {
                    accs = new List<EmailAccountBM>(this.dbService.GetObjectModels<EmailAccountBM, EmailAccountTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving email accounts"));
                }
                return (IEnumerable<T>)(object)accs == null ? new List<T>() : (IEnumerable<T>)(object)accs ?? new List<T>();
            }
            #endregion

            #region PrinterParameters
            if (typedItem is PrinterParametersBM)
            {
                List<PrinterParametersBM> param = null;
                try
                {
                    param = new List<PrinterParametersBM>(this.dbService.GetObjectModels<PrinterParametersBM, PrinterParametersTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving printer parameters"));
                }
                return (IEnumerable<T>)(object)param == null ? new List<T>() : (IEnumerable<T>)(object)param ?? new List<T>();
            }
            #endregion
            // Any kind not listed above gets an empty list without a query.
            return new List<T>();
        }

        /// <summary>
        /// Returns the cached list reference for the eight kinds loaded at startup, with no query
        /// and no lock. A list that was never loaded yields an empty list. Kinds that are never
        /// cached, such as error logs, also come back empty.
        /// </summary>
        public IEnumerable<T> GetRawItems<T, K>() where T : BaseModel<K> where K : BaseTR
        {
            var typed = new List<T>();
            var typedItem = (T)Activator.CreateInstance(typeof(T), PassDbService());
            if (typedItem is ConfigurationBM)
            {
                return (IEnumerable<T>)(object)configuration == null ? new List<T>() : (IEnumerable<T>)(object)configuration ?? new List<T>();
            }

            if (typedItem is CompanyBM)
            {
                return (IEnumerable<T>)(object)companies == null ? new List<T>() : (IEnumerable<T>)(object)companies ?? new List<T>();
            }

            if (typedItem is InstalledPrinterBM)
            {
                return (IEnumerable<T>)(object)printers == null ? new List<T>() : (IEnumerable<T>)(object)printers ?? new List<T>();
            }

            if (typedItem is PrinterTypeBM)
            {
                return (IEnumerable<T>)(object)printerTypes == null ? new List<T>() : (IEnumerable<T>)(object)printerTypes ?? new List<T>();
            }

            if (typedItem is TemplateBM)
            {
                return (IEnumerable<T>)(object)templates == null ? new List<T>() : (IEnumerable<T>)(object)templates ?? new List<T>();
            }

            if (typedItem is ReportFileBM)
            {
                return (IEnumerable<T>)(object)reports == null ? new List<T>() : (IEnumerable<T>)(object)reports ?? new List<T>();
            }

            if (typedItem is RequestBM)
            {
                return (IEnumerable<T>)(object)requests == null ? new List<T>() : (IEnumerable<T>)(object)requests ?? new List<T>();
            }

            if (typedItem is EmailAccountBM)
            {
                return (IEnumerable<T>)(object)emailAccounts == null ? new List<T>() : (IEnumerable<T>)(object)emailAccounts ?? new List<T>();
            }
            return new List<T>();
        }

        #endregion

        /// <summary>
        /// Unlike PassDbService, this does not hand out the shared field. The cast throws if Clone
        /// returns something that is not an IDbService.
        /// </summary>
        public IDbService CloneDbService()
        {
            return (IDbService)dbService.Clone();
        }

        /// <summary>
        /// Returns the shared instance that the models built in this class also receive. It is null
        /// if the constructor failed before the factory call returned.
        /// </summary>
        public IDbService PassDbService()
        {
            return this.dbService;
        }




        /// <summary>
        /// Handles only template rules. Each call replaces templateRules without the cache lock.
        /// After a failed query it returns the previous list, or an empty list if none was loaded;
        /// every other kind gets an empty list.
        /// </summary>
        public IEnumerable<T> GetItemsRs<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            var typed = new List<T>();
            var typedItem = (T)Activator.CreateInstance(typeof(T), PassDbService());
            #region TemplateRulesBM
            if (typedItem is TemplateRulesBM)
            {
                try
                {
                    templateRules = new List<TemplateRulesBM>(this.dbService.GetObjectModels<TemplateRulesBM, TemplateRulesTR>(parameters));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving templateRules from db"));
                }
                return (IEnumerable<T>)(object)templateRules == null ? new List<T>() : (IEnumerable<T>)(object)templateRules ?? new List<T>();
            }

            #endregion
            return new List<T>();
        }
    }
}
