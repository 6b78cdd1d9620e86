/*
 * Wraps one SAP company database behind ISAPService. Connect picks a database name, which selects
 * an IDbService from DBServiceFactory, and that service then backs the model queries, the add,
 * update and delete operations, and the SAPbobsCOM recordset lookups. Begin methods run their work
 * on the thread pool and hand back results or exceptions through AsyncResult, while the other
 * methods run on the caller's thread. Install and InstallDefaultData drive an SAPDBSetup to create
 * or upgrade the company's objects, then insert the default request queries, transaction types,
 * template rules and parameter mappings that are not yet stored. The lookups for item groups,
 * branches, warehouses, users and the like build a command for the profile's DbType, give it a
 * recordset from the connected company, and turn the rows into pairs or string arrays, returning
 * an empty list when anything fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Collections;

using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Companies.Notifications;
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;

using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services;

using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Database.SAPDBSetup;
using SAP_B1 = SAPbobsCOM;
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Services;
using CylaLia.LabelPrinting.Core.Database.Data;
using CylaLia.LabelPrinting.Database.DefaultData;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using System.Reflection;
using CylaLia.LabelPrinting.Core.Database.Commands;
using SAPbobsCOM;
using CommandParams = CylaLia.LabelPrinting.Core.Commands.CommandParams;
using System.Data;
using System.Runtime.InteropServices;

namespace CylaLia.LabelPrinting.Manager.Companies.Services
{
    [Export(typeof(ISAPService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [RegionMemberLifetime(KeepAlive = true)]
    public partial class SAPService : ISAPService, IDisposable
    {
        /// <summary>
        /// The service for the current company. The DatabaseName setter replaces it, so every
        /// method that reads it works against whichever database was named last. It stays null
        /// until a name is first set, and IsConnected and ExecuteSql check for that.
        /// </summary>
        IDbService dbService;
        /// <summary>
        /// Runs schema creation and upgrades and supplies the default rows. The constructor gives
        /// it a fresh SapDbConnection, and Install, InstallDefaultData and
        /// CopySettingsToAnotherDatabase replace that connection with the caller's.
        /// </summary>
        private SAPDBSetup setup;
        /// <summary>
        /// Message of the last exception caught in Connect. It is reset to empty at the start of
        /// Connect and Install, and GetError returns it unless the setup reports its own error.
        /// </summary>
        private string error;
        private string databaseName;

        /// <summary>
        /// Setting a new name swaps the service. The factory key joins the literal SAP, the
        /// profile's DbType and the name with commas, so a name of DEMO gives
        /// SAP,&lt;DbType&gt;,DEMO. Assigning the same name again keeps the existing service and
        /// its connection. The old service is not disconnected here; Connect calls Disconnect
        /// before it changes the name.
        /// </summary>
        public string DatabaseName
        {
            get { return databaseName; }
            set
            {
                if (value != databaseName)
                {
                    databaseName = value;

                    dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetService(string.Format("{0},{1},{2}", "SAP", SingletonBaseClass<CurrentProfile>.Instance.DbType, databaseName));
                }
            }
        }

        /// <summary>
        /// Private wrapper over setup; assigning the instance it already holds does nothing.
        /// </summary>
        private SAPDBSetup Setup
        {
            get { return setup; }
            set
            {
                if (value != setup)
                {
                    setup = value;
                }
            }
        }



        /// <summary>
        /// The setup starts with a new SapDbConnection of its own. dbService stays null until
        /// Connect names a database, so until then IsConnected is false and most lookup methods
        /// return empty results.
        /// </summary>
        public SAPService()
        {
            Setup = new SAPDBSetup();
            Setup.SetConnection(new SapDbConnection());
        }

        #region ISAPService members
        /// <summary>
        /// Queues GetItems with an empty DbParameters on the thread pool and returns at once. The
        /// worker completes asyncResult with either the list or the caught exception. Pass the
        /// returned object to EndGetItems.
        /// </summary>
        public IAsyncResult BeginGetItems<T, K>(AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            var asyncResult = new AsyncResult<IEnumerable<T>>(callback, userState);

            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    asyncResult.SetComplete(GetItems<T, K>(new DbParameters()), false);
                }
                catch (Exception ex)
                {
                    asyncResult.SetComplete(ex, false);
                }
            }
                );
            return asyncResult;
        }

        /// <summary>
        /// Must be called with the same T as the Begin call, because the result is read as
        /// AsyncResult&lt;IEnumerable&lt;T&gt;&gt;. BeginGetItems and BeginGetRawItems both produce
        /// that type.
        /// </summary>
        public IEnumerable<T> EndGetItems<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR
        {
            var result = AsyncResult<IEnumerable<T>>.End(asyncResult);
            return result.Result;
        }

        /// <summary>
        /// Runs one Add, Update or Delete on the model in a thread-pool worker. The three checks
        /// are independent ifs, and each completes asyncResult with the same model instance, which
        /// the model's own method has changed in place. A failure completes it with the exception
        /// and is logged under the model's table name.
        /// </summary>
        public IAsyncResult BeginOperation<T, K>(TransactionType type, T bmodel, AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            var asyncResult = new AsyncResult<T>(callback, userState);

            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    if (type == TransactionType.Add)
                        asyncResult.SetComplete(AddItem<T, K>(bmodel), false);
                    if (type == TransactionType.Update)
                        asyncResult.SetComplete(UpdateItem<T, K>(bmodel), false);
                    if (type == TransactionType.Delete)
                        asyncResult.SetComplete(DeleteItem<T, K>(bmodel), false);

                }
                catch (Exception ex)
                {
                    asyncResult.SetComplete(ex, false);
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error crud operation " + bmodel.TDT.TableName));
                }
            });
            return asyncResult;
        }

        /// <summary>
        /// Any exception raised while ending is swallowed and null is returned, so callers must
        /// treat null as failure. Failures inside the operation itself are logged by
        /// BeginOperation's worker.
        /// </summary>
        public T EndOperation<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR
        {
            try
            {
                var result = AsyncResult<T>.End(asyncResult);
                return result.Result;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// AddItem, UpdateItem and DeleteItem call the model's own method, which performs the
        /// write. Each returns the same instance so the async and copy paths can hand it back.
        /// </summary>
        private T AddItem<T, K>(T bmodel)
            where T : BaseModel<K>
            where K : BaseTR
        {
            bmodel.Add();
            return bmodel;
        }

        private T UpdateItem<T, K>(T bmodel)
            where T : BaseModel<K>
            where K : BaseTR
        {
            bmodel.Update();
            return bmodel;
        }

        private T DeleteItem<T, K>(T bmodel)
           where T : BaseModel<K>
           where K : BaseTR
        {
            bmodel.Delete();
            return bmodel;
        }

        /// <summary>
        /// The returned model comes from dbService.GetObjectModel for the given parameters, so
        /// Connect must have set dbService first.
        /// </summary>
        public T GetItem<T, K>(IParameterList pars)
            where T : BaseModel<K>
            where K : BaseTR
        {
            T ret = (T)Activator.CreateInstance(typeof(T), dbService); ;
            ret = dbService.GetObjectModel<T, K>(pars);
            return ret;
        }

        /// <summary>
        /// Passes the parameters through unchanged. BeginGetItems calls this with an empty
        /// DbParameters, and GetRawItems passes one that holds only DatabaseName.
        /// </summary>
        public IEnumerable<T> GetItems<T, K>(IParameterList parameters)
            where T : BaseModel<K>
            where K : BaseTR
        {
            return dbService.GetObjectModels<T, K>(parameters);
        }

        public void Connect(string dbname)
        {
            try
            {
                error = string.Empty;
                // An empty or null name returns without touching the current connection or the
                // profile; only the stored error has been cleared.
                if (string.IsNullOrEmpty(dbname)) return;

                if (string.IsNullOrEmpty(DatabaseName))
                {
                    DatabaseName = dbname;
                }
                else
                {
                    // When the company changes, the old service is disconnected first, so it is
                    // closed before the DatabaseName setter replaces dbService.
                    if (!string.Equals(dbname, DatabaseName))
                    {
                        Disconnect();
                        DatabaseName = dbname;
                    }
                }

                // Runs after the name is set, so it acts on the service chosen for dbname.
                Connect();

                // Recorded only after a successful connect. The recordset lookups and GetFieldId
                // read this profile value, not DatabaseName, as the command's database name.
                SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName = dbname;
            }
            catch (Exception ex)
            {
                // Failures are not rethrown. The message is kept for GetError, and the caller has
                // to check it.
                error = ex.Message;
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while connecting using dbservice"));
            }
        }

        /// <summary>
        /// Connects only when the current service reports it is not connected, so repeated
        /// Connect(dbname) calls with the same name do not reconnect.
        /// </summary>
        private void Connect()
        {
            if (!IsConnected())
            {
                dbService.Connect();
            }
        }
        /// <summary>
        /// Runs the setup for the profile's DbType, as a fresh install or, when upgrade is true, as
        /// an upgrade. It then adds missing default request queries and transaction types through
        /// FillWithDefaultData. That last step writes through dbService and filters by
        /// DatabaseName, so Connect must have run first. Setup exceptions are not caught here.
        /// </summary>
        public void Install(SapDbConnection connection, bool upgrade = false)
        {
            error = string.Empty;
            string mode = !upgrade ? "Fresh install" : "Update install";
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement($"---Begin installation----Mode = {mode}"));
            Setup.SetConnection(connection);
            Setup.Start(upgrade, SingletonBaseClass<CurrentProfile>.Instance.DbType);

            FillWithDefaultData();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement($"---End Installation---Mode = {mode}"));
        }
        /// <summary>
        /// Adds the default template rules and parameter mappings. AdodbService is used only to
        /// read the existing templates, rules and mappings; new rows are written through this
        /// service's dbService.
        /// </summary>
        public void InstallDefaultData(SapDbConnection connection, IDbService AdodbService)
        {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("---Begin Inserting Default Data---"));
            Setup.SetConnection(connection);
            FillWithDefaultData2(AdodbService);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("---End Inserting Default Data---"));
        }
        /// <summary>
        /// Upgrades the company's objects, adds the default rules and mappings of the default templates (read
        /// through AdodbService) and returns the company's transaction types.
        /// </summary>
        public List<TransactionTypesBM> InstallUpgradeData(SapDbConnection connection, IDbService AdodbService)
        {
            Install(connection, true);
            InstallDefaultData(connection, AdodbService);
            // Read after both steps, so the list includes any transaction types the install has
            // just added.
            return GetItems<TransactionTypesBM, TransactionTypesTR>(new DbParameters(DatabaseName)).ToList();
        }
        /// <summary>
        /// Adds each item in order through its own Add. An exception stops the loop and propagates,
        /// leaving the earlier items already added.
        /// </summary>
        public void CopyDataAdd<T, K>(SapDbConnection connection, string sourceCompany, string targetCompany, IList<T> items)
            where T : BaseModel<K>
            where K : BaseTR
        {
            foreach (var item in items)
                this.AddItem<T, K>(item);
        }
        /// <summary>
        /// Deletes each item in order through its own Delete. An exception ends the loop with the
        /// earlier items already removed.
        /// </summary>
        public void DeleteData<T, K>(SapDbConnection connection, string sourceCompany, string targetCompany, IList<T> items)
            where T : BaseModel<K>
            where K : BaseTR
        {
            foreach (var item in items)
                this.DeleteItem<T, K>(item);
        }

        public void CopySettingsToAnotherDatabase(SapDbConnection connection, string sourceCompany, string targetCompany, IList<TransactionModelNotification> tList)
        {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement($"---Begin Copying Data From {sourceCompany} to {targetCompany} ---"));
            Setup.SetConnection(connection);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement($"---End Copying Data From {sourceCompany} to {targetCompany} ---"));
        }
        /// <summary>
        /// Matches the default templates to the three groups of default lists by position: the
        /// first template gets the SU lists, the second the item label lists and the third the
        /// batch receipt lists. For each template it looks up the stored definition by name, then
        /// adds only the rules and parameter mappings that template does not already have.
        /// </summary>
        private void FillWithDefaultData2(IDbService AdodbService)
        {
            var defRequestsList = new List<IList<TemplateRulesTR>>();
            var defrequestSU = this.setup.GetDefaultRulesListForSU();
            var defrequestIL = this.setup.GetDefaultRulesListForItemLabel();
            var defrequestBR = this.setup.GetDefaultRulesListForBatchRecipt();
            defRequestsList.Add(defrequestSU);
            defRequestsList.Add(defrequestIL);
            defRequestsList.Add(defrequestBR);

            var defParametersList = new List<IList<ParameterMapperTR>>();
            var defParameterSU = this.setup.GetDefaultParametersListForSU();
            var defParameterIL = this.setup.GetDefaultParametersListForItemLabel();
            var defParameterBR = this.setup.GetDefaultParametersListForBatchReceipt();

            defParametersList.Add(defParameterSU);
            defParametersList.Add(defParameterIL);
            defParametersList.Add(defParameterBR);


            var templatesTR = DefaultNorraZoData.GetDefaultTemplates();
            // Counts templates by position and advances even for skipped templates, so each
            // template keeps the list pair at its own index.
            int iteration = 0;
            foreach (var item in templatesTR)
            {
                // The definition is looked up with U_Name equal to the default template's code,
                // and its DocEntry then selects the existing rules and mappings.
                var defTemplate = AdodbService.GetObject<TemplatesDefinitionTR>(new DbParameters(DatabaseName, new BaseParameters { Name = "U_Name", ParameterType = typeof(string), Value = item.TemplateCode }));

                var defTemplatesRules = AdodbService.GetObjects<TemplateRulesTR>(new DbParameters(DatabaseName, new BaseParameters { Name = "U_TemplateCode", ParameterType = typeof(int), Value = defTemplate.DocEntry })).ToList();
                // Only the parameter names are kept, because mappings are compared by name alone.
                var defParameters = AdodbService.GetObjects<ParameterMapperTR>(new DbParameters(DatabaseName, new BaseParameters { Name = "U_TemplateCode", ParameterType = typeof(int), Value = defTemplate.DocEntry })).Select(c => c.U_ParameterName).ToList();
                // A definition with an empty name is treated as missing and gets no defaults; the
                // counter below still advances.
                if (!string.IsNullOrEmpty(defTemplate.U_Name))
                {
                    foreach (var templateRule in defRequestsList[iteration])
                    {
                        // A rule counts as present when a stored one has the same requester and
                        // transaction type. For example, with a stored rule for requester A and
                        // type 1, a default for A and 1 is skipped but one for A and 2 is added.
                        if (!defTemplatesRules.Any(c => c.U_Requester == templateRule.U_Requester && c.U_TransactionType == templateRule.U_TransactionType))
                        {
                            // The default rule object receives the template's DocEntry as text
                            // before it is added, so that same object now carries this template's
                            // code.
                            templateRule.U_TemplateCode = defTemplate.DocEntry.ToString();
                            this.dbService.Add<TemplateRulesTR>(templateRule);
                        }
                    }
                    foreach (var param in defParametersList[iteration])
                    {
                        // Added only when no stored mapping for this template uses the same
                        // parameter name; the comparison is the list's exact string match.
                        if (!defParameters.Contains(param.U_ParameterName))
                        {
                            param.U_TemplateCode = defTemplate.DocEntry.ToString();
                            this.dbService.Add<ParameterMapperTR>(param);
                        }
                    }
                }
                iteration++;
            }
        }
        /// <summary>
        /// Inserts the setup's SAP request queries and transaction types that are not already
        /// stored for DatabaseName. The saved lists are read once before the loops, so each default
        /// is compared only with rows that existed before this call.
        /// </summary>
        private void FillWithDefaultData()
        {
            var sapRequestQueries = this.setup.GetSAPRequestQueries();
            var ttypes = this.setup.GetTransactionTypes();

            var savedRequestQueries = this.dbService.GetObjects<RequestQueriesTR>(new DbParameters(DatabaseName));
            var savedTtypes = this.dbService.GetObjects<TransactionTypesTR>(new DbParameters(DatabaseName));

            foreach (var item in sapRequestQueries)
            {
                // Request queries are matched on transaction type only.
                if (!savedRequestQueries.Any(c => c.U_TransactionType == item.U_TransactionType))
                    this.dbService.Add(item);
            }

            foreach (var item in ttypes)
            {
                // Transaction types are matched by name, and one with an empty form type is never
                // added, even when its name is new.
                if (!savedTtypes.Any(c => c.U_Name == item.U_Name))
                    if (!string.IsNullOrEmpty(item.U_FormType))
                        this.dbService.Add(item);
            }
        }
        #endregion

        public string GetError()
        {
            // A nonzero setup error number takes precedence, so a setup failure is still reported
            // after a later Connect has cleared the stored message.
            if (this.Setup.GetErrorNo() != 0)
            {
                return this.Setup.GetErrorMessage();
            }
            return this.error;
        }

        public bool IsConnected()
        {
            // False when no database has been named yet, since only the DatabaseName setter
            // creates dbService.
            if (this.dbService == null) return false;
            return this.dbService.IsConnected();
        }

        public bool IsConnected(string dbname)
        {
            // True only when dbname equals the current name (ordinal, case-sensitive) and that
            // service is connected. Any other name gives false without checking a connection.
            if (string.Equals(dbname, DatabaseName)) return IsConnected();

            return false;
        }

        /// <summary>
        /// Failures are logged, not thrown, so callers such as Connect carry on and switch
        /// companies.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                this.dbService.Disconnect();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while disconnecting from db service"));

            }
        }

        /// <summary>
        /// Returns the current service. A reference taken here keeps pointing at the old service
        /// after DatabaseName changes.
        /// </summary>
        public IDbService PassDbService()
        {
            return dbService;
        }
        /// <summary>
        /// Builds the item group command for the profile's DbType, hands it an empty recordset from
        /// the connected company and executes it. Each row becomes a pair made of the text of its
        /// first two columns. Any exception, including a missing connection, is logged and gives an
        /// empty list, so an empty result can mean either no rows or a failure.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetItemGroups()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetItemGroups(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    // The command is used as SAPParameters. Before Execute it needs the company
                    // recordset and the database name that Connect recorded; Execute then returns
                    // the recordset to read.
                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    // Reads forward until EoF; the MoveNext at the end of each pass is what ends
                    // the loop.
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(), response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting item groups"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }
        /// <summary>
        /// Same flow as GetItemGroups, using the branches command; failures give an empty list.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetBranches()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetBranches(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(), response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting item branches"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }
        /// <summary>
        /// Same flow as GetItemGroups, using the warehouse code command.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetWhsCodes()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetWhsCodes(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(), response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting item whscodes"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }
        /// <summary>
        /// Queries table CT_LP_TPLD with a U_Name filter set to id as text and returns the first
        /// column of the first row. No row and any exception both give null, so a null result does
        /// not say which happened.
        /// </summary>
        public string GetTemplateName(string DbName, int id)
        {
            try
            {
                string ret = null;
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetTemplateName(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    (command as SAPParameters).TableName = "CT_LP_TPLD";
                    (command as SAPParameters).BaseParameters = new List<BaseParameters>();

                    (command as SAPParameters).BaseParameters.Add(new BaseParameters { Name = "U_Name", ParameterType = typeof(string), Value = id.ToString() });
                    response = command.Execute();
                    if (!response.EoF)
                    {
                        ret = (response.Fields.Item(0).Value).ToString();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting template name"));
                return null;
            }
        }
        /// <summary>
        /// Same flow as GetItemGroups, using the card group command.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetCardGroups()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetCardGroups(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(), response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting card codes"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }
        /// <summary>
        /// Same flow as GetItemGroups, using the employees command; each pair is the first two
        /// columns as text.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetEmployees()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetEmployees(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(),
                            response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting employees"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }
        /// <summary>
        /// Each row yields three strings from its first three columns, and the second string is
        /// prefixed with a 1-based running number. For example, the second row with second-column
        /// value X gives 2 - X.
        /// </summary>
        public System.Collections.Generic.List<string[]> GetUsers()
        {
            try
            {
                var ret = new System.Collections.Generic.List<string[]>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetUsers(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    int iteration = 1;
                    while (!response.EoF)
                    {
                        var temppair = new string[3];
                        temppair[0] = response.Fields.Item(0).Value.ToString();
                        temppair[1] = iteration.ToString() + " - " + response.Fields.Item(1).Value.ToString();
                        temppair[2] = response.Fields.Item(2).Value.ToString();
                        ret.Add(temppair);
                        iteration++;
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting users"));
                return new System.Collections.Generic.List<string[]>();
            }
        }
        public System.Collections.Generic.List<string> GetRequestCodes()
        {
            // Always returns a new empty list.
            return new System.Collections.Generic.List<string>();
        }
        /// <summary>
        /// Same flow as GetUsers, but the three columns are copied as they are, with no numbering.
        /// </summary>
        public System.Collections.Generic.List<string[]> GetEmployeeDepartments()
        {
            try
            {
                var ret = new System.Collections.Generic.List<string[]>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetEmployeeDepartments(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        var temppair = new string[3];
                        temppair[0] = response.Fields.Item(0).Value.ToString();
                        temppair[1] = response.Fields.Item(1).Value.ToString();
                        temppair[2] = response.Fields.Item(2).Value.ToString();
                        ret.Add(temppair);
                        response.MoveNext();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting employee department"));
                return new System.Collections.Generic.List<string[]>();
            }
        }
        private int GetFieldId()
        {
            SAPbobsCOM.Recordset response = null;
            var fieldId = -1;
            var cc = (dbService.Connection as SapDbConnection);
            using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetFieldId(new CommandParams()
            {
                dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
            }))
            {
                response = cc.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                (command as SAPParameters).rs = response;
                (command as SAPParameters).TableName = "@CT_LP_TPLR";
                (command as SAPParameters).BaseParameters = new List<BaseParameters>();

                (command as SAPParameters).BaseParameters.Add(new BaseParameters { Name = "FieldId", ParameterType = typeof(string), Value = "TransactionType" });
                response = command.Execute();
                if (!response.EoF)
                {
                    fieldId = Convert.ToInt32(response.Fields.Item("FieldID").Value.ToString());
                }
            }
            return fieldId;
        }
        /// <summary>
        /// Loads the user field metadata for that field id and returns its valid values as pairs of
        /// value and description. Unlike the other lookups, it rethrows after logging, so callers
        /// must handle failures.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetTransactionTypes()
        {
            SAPbobsCOM.UserFieldsMD fields = null;

            var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
            try
            {
                using (ISAPUserFieldsMD command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetTransactionTypes(new CommandParams() { dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType }))
                {
                    fields = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.oUserFields);
                    (command as SAPFieldParameters).fields = fields;
                    (command as SAPFieldParameters).fieldid = GetFieldId();
                    (command as SAPFieldParameters).TableName = "@CT_LP_TPLR";
                    fields = command.Execute();
                    // A null from Execute gives an empty list.
                    if (fields != null)
                    {
                        for (int i = 0; i < fields.ValidValues.Count; i++)
                        {
                            // ValidValues works as a cursor: SetCurrentLine moves it so that Value
                            // and Description read line i.
                            fields.ValidValues.SetCurrentLine(i);
                            string ss = fields.ValidValues.Value.ToString();
                            string ss2 = fields.ValidValues.Description.ToString();
                            ret.Add(new KeyValuePair<string, string>(ss, ss2));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting transactions"));
                throw;
            }


            return ret;
        }
        /// <summary>
        /// Same steps and error handling as GetTransactionTypes, including the rethrow after
        /// logging.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetTransactionTypesFromAnotherDatabase(string targetDB)
        {
            SAPbobsCOM.UserFieldsMD fields = null;

            var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
            try
            {
                using (ISAPUserFieldsMD command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetTransactionTypes(new CommandParams() { dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType }))
                {
                    fields = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.oUserFields);
                    (command as SAPFieldParameters).fields = fields;
                    (command as SAPFieldParameters).fieldid = GetFieldId();
                    (command as SAPFieldParameters).TableName = "@CT_LP_TPLR";
                    fields = command.Execute();
                    if (fields != null)
                    {
                        for (int i = 0; i < fields.ValidValues.Count; i++)
                        {
                            fields.ValidValues.SetCurrentLine(i);
                            string ss = fields.ValidValues.Value.ToString();
                            string ss2 = fields.ValidValues.Description.ToString();
                            ret.Add(new KeyValuePair<string, string>(ss, ss2));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting transactions"));
                throw;
            }


            return ret;
        }

        public System.Collections.Generic.List<KeyValuePair<string, string>> GetCompanies(string dbtype)
        {
            try
            {
                // Delegates to the setup. Any exception is logged and gives an empty list.
                var ret = setup.GetCompanies(dbtype);
                return ret;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while trying to get companies"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }

        /// <summary>
        /// Replaces the field's whole list of valid values with ttypes, in the given order. The
        /// field id is looked up before the try, so a failure there propagates instead of returning
        /// false.
        /// </summary>
        public bool UpdateTransactionTypes(System.Collections.Generic.List<KeyValuePair<string, string>> ttypes)
        {
            SAPbobsCOM.UserFieldsMD fields = null;

            var fid = GetFieldId();

            var cc = (dbService.Connection as SapDbConnection);
            try
            {
                fields = cc.oCompany.GetBusinessObject(BoObjectTypes.oUserFields);

                // When the field is not found, for example GetFieldId returned -1, nothing changes
                // and the method still returns true. It returns false after an exception or when
                // the server refuses the update (a nonzero return code).
                if (fields.GetByKey("@CT_LP_TPLR", fid))
                {
                    for (int i = fields.ValidValues.Count - 1; i >= 0; i--)
                    {
                        fields.ValidValues.SetCurrentLine(i);
                        fields.ValidValues.Delete();
                    }

                    foreach (var ttem in ttypes)
                    {
                        // Value and Description fill the pending line and Add appends it, so each
                        // pair becomes one valid value.
                        fields.ValidValues.Value = ttem.Key;
                        fields.ValidValues.Description = ttem.Value;
                        fields.ValidValues.Add();
                    }
                    // The deletions and additions above reach the server only through this call.
                    return fields.Update() == 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error updating transactions"));

                return false;
            }
        }
        /// <summary>
        /// Same flow as GetItemGroups, using the crystal reports command.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<string, string>> GetCrystalReports()
        {
            try
            {
                var ret = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                using (var command = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetCrystalReports(new CommandParams()
                {
                    dbType = SingletonBaseClass<CurrentProfile>.Instance.DbType
                }))
                {
                    SAPbobsCOM.Recordset response = null;

                    response = (dbService.Connection as SapDbConnection).oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    ((IParameterList)(command as SAPParameters)).DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                    (command as SAPParameters).rs = response;
                    response = command.Execute();
                    while (!response.EoF)
                    {
                        ret.Add(new KeyValuePair<string, string>(response.Fields.Item(0).Value.ToString(), response.Fields.Item(1).Value.ToString()));
                        response.MoveNext();
                    }
                }
                return ret.ToList();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getting crystal reports"));
                return new System.Collections.Generic.List<KeyValuePair<string, string>>();
            }
        }

        #region Raw Operations

        /// <summary>
        /// Like BeginGetItems but runs GetRawItems, which filters by DatabaseName. EndGetItems
        /// reads its result, since both use AsyncResult&lt;IEnumerable&lt;T&gt;&gt;.
        /// </summary>
        public IAsyncResult BeginGetRawItems<T, K>(AsyncCallback callback, object userState) where T : BaseModel<K> where K : BaseTR
        {
            var asyncResult = new AsyncResult<IEnumerable<T>>(callback, userState);

            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    asyncResult.SetComplete(GetRawItems<T, K>(), false);
                }
                catch (Exception ex)
                {
                    asyncResult.SetComplete(ex, false);
                }
            }
                );
            return asyncResult;
        }

        /// <summary>
        /// Every row of the company's table of K.
        /// </summary>
        public IEnumerable<T> GetRawItems<T, K>() where T : BaseModel<K> where K : BaseTR
        {
            return dbService.GetObjectModels<T, K>(new DbParameters(DatabaseName));
        }

        /// <summary>
        /// Runs the operation synchronously on the caller's thread and reports the outcome as a
        /// bool: true once the model's method returns, false after a logged exception.
        /// </summary>
        public bool BeginRawOperation<T, K>(TransactionType type, T bmodel) where T : BaseModel<K> where K : BaseTR
        {
            try
            {
                if (type == TransactionType.Add)
                    bmodel.Add();
                if (type == TransactionType.Update)
                    bmodel.Update();
                if (type == TransactionType.Delete)
                    bmodel.Delete();
                return true;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while updating data"));
                return false;
            }
        }
        #endregion
        public void x()
        {
        }

        /// <summary>
        /// Disconnects only a service that reports it is connected. Errors inside are logged
        /// instead of thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (dbService.IsConnected())
                {
                    dbService.Disconnect();
                }
            }
            catch (Exception ex)
            {

                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while disposing SAPService"));

            }
        }

        /// <summary>
        /// Reads every row of K's table straight from a company recordset, bypassing dbService's
        /// model query, and maps the columns onto K's properties by name through reflection.
        /// </summary>
        public IEnumerable<T> GetItemsRs<T, K>(IParameterList paramters)
            where T : BaseModel<K>
            where K : BaseTR
        {


            // This instance is used only to learn the table name from a fresh K.
            T temp = (T)Activator.CreateInstance(typeof(T), this.PassDbService());
            temp.TDT = Activator.CreateInstance<K>();

            var lst = new List<T>();
            Company oCompany = ((SapDbConnection)this.PassDbService().Connection).oCompany;
            Recordset rs = oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);

            // The table name is quoted and prefixed with @, so a name of CT_LP_TPLR yields select
            // * from "@CT_LP_TPLR".
            string query = string.Format(@"select * from ""@{0}""", temp.TDT.TableName);
            rs.DoQuery(query);
            while (!rs.EoF)
            {
                var obj = (T)Activator.CreateInstance(typeof(T), this.PassDbService());
                obj.TDT = Activator.CreateInstance<K>();


                Type info = typeof(K);
                // Each column from GetColumns must be both a field in the recordset and a public
                // property of K. A name missing from K leaves p null, SetValue throws, and the
                // whole read ends.
                foreach (var column in obj.TDT.GetColumns())
                {
                    var val = rs.Fields.Item(column.ColumnName).Value;
                    PropertyInfo p = info.GetProperty(column.ColumnName);
                    p.SetValue(obj.TDT, val);
                }

                lst.Add(obj);
                rs.MoveNext();
            }
            return lst;
        }
        /// <summary>
        /// Executes the given SQL through an SAP Recordset and returns every
        /// row in a DataTable together with the row count, or the error text
        /// when the query cannot be run.
        /// </summary>
        public SqlExecutionResult ExecuteSql(string sql)
        {
            var result = new SqlExecutionResult();

            // Rejected before any COM object is created, so the finally block has nothing to
            // release.
            if (string.IsNullOrWhiteSpace(sql))
            {
                result.Success = false;
                result.Error = "SQL is empty.";
                return result;
            }

            Recordset rs = null;
            try
            {
                // dbService is null until a company name has been set.
                if (dbService == null)
                {
                    result.Success = false;
                    result.Error = "No database connection. Open a company first.";
                    return result;
                }
                var conn = dbService.Connection as SapDbConnection;
                // Checks the live company object, not just the service, so a closed company is
                // reported here rather than failing inside DoQuery.
                if (conn == null || conn.oCompany == null || !conn.oCompany.Connected)
                {
                    result.Success = false;
                    result.Error = "SAP company is not connected.";
                    return result;
                }

                rs = conn.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                rs.DoQuery(sql);

                var dt = new DataTable();
                // The column count comes from the recordset after DoQuery, and every column is
                // typed object, so mixed field types need no mapping.
                int colCount = rs.Fields.Count;

                // De-duplicate column names BEFORE the DataTable sees them so
                // two columns with the same name (legal in SQL, common with
                // SELECT U_Code, T0.U_Code …) don't trigger an unhelpful
                // "Column 'X' already belongs to this DataTable" exception.
                var usedNames = new System.Collections.Generic.HashSet<string>(
                    StringComparer.OrdinalIgnoreCase);
                var uniqueColumnNames = new System.Collections.Generic.List<string>(colCount);
                for (int c = 0; c < colCount; c++)
                {
                    var f = rs.Fields.Item(c);
                    var raw = f.Name;
                    // An empty column name becomes Column plus its 1-based position; for example,
                    // an unnamed third column is Column3.
                    if (string.IsNullOrEmpty(raw)) raw = "Column" + (c + 1);

                    var unique = raw;
                    int suffix = 1;
                    // Matching ignores case and the suffix starts at 2. The names U_Code, u_code
                    // and U_Code become U_Code, u_code_2 and U_Code_3, since U_Code_2 clashes with
                    // u_code_2.
                    while (usedNames.Contains(unique))
                        unique = raw + "_" + (++suffix);
                    usedNames.Add(unique);
                    // Kept by index so each row's values can be written under the renamed columns.
                    uniqueColumnNames.Add(unique);

                    dt.Columns.Add(unique, typeof(object));
                }

                int rows = 0;
                while (!rs.EoF)
                {
                    var dr = dt.NewRow();
                    for (int c = 0; c < colCount; c++)
                    {
                        object val = null;
                        // A field whose value cannot be read is stored as DBNull instead of
                        // failing the whole query.
                        try { val = rs.Fields.Item(c).Value; }
                        catch { val = null; }
                        dr[uniqueColumnNames[c]] = val ?? DBNull.Value;
                    }
                    dt.Rows.Add(dr);
                    rows++;
                    rs.MoveNext();
                }

                result.Success = true;
                result.Data = dt;
                result.RowCount = rows;
                return result;
            }
            catch (Exception ex)
            {
                // Query errors are logged and returned with Success false and the exception
                // message in Error; nothing is thrown.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error executing test SQL"));
                result.Success = false;
                result.Error = ex.Message;
                return result;
            }
            finally
            {
                // Releases the recordset's COM reference on every path that created it; errors
                // from the release are ignored.
                if (rs != null)
                {
                    try { Marshal.ReleaseComObject(rs); } catch { }
                }
            }
        }
    }
}
