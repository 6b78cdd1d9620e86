using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Configuration.Label;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using CylaLia.ProcessForce.API.DynamicCosting.Synchronization;
using CylaLia.ProcessForce.API.Documents.Costing.Restoration;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.ProcessForce.API.Generators;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API
{
    /// <summary>
    /// The connection of the ProcessForce company: either a DI connection of its own, made by Connect()
    /// from the logon properties, or a connection the program already holds in ConnectionHolder, joined
    /// by Connect(token). Every object it creates works under its Token.
    /// </summary>
    sealed partial class ProcessForceCompany : IProcessForceCompany
    {
        /// <summary>
        /// Set by Connect and Reconnect on failure and cleared when they start.
        /// getLastErrorDescription reports it before the SAP company's own last error.
        /// </summary>
        private string lastErrorDescription = string.Empty;

        /// <summary>True when Connect() made the DI connection, so Disconnect closes it.</summary>
        private bool ownsConnection;

        internal ProcessForceCompany()
        {
            // English until it is set, or until Connect(token) takes the language of the held
            // connection.
            Language = BoSuppLangs.ln_English;
        }

        #region Logon properties

        public string UserName { get; set; }

        public string Password { get; set; }

        public string LicenseServer { get; set; }

        public string SQLServer { get; set; }

        public string SQLUserName { get; set; }

        public string SQLPassword { get; set; }

        public string Databasename { get; set; }

        public bool UseTrusted { get; set; }

        public BoDataServerTypes DbServerType { get; set; }

        public BoSuppLangs Language { get; set; }

        public string SLDAddress { get; set; }

        #endregion

        /// <summary>The connection's token; null until connected.</summary>
        public string Token { get; private set; }

        /// <summary>
        /// The company is looked up through ConnectionHolder on every read, so it becomes null as
        /// soon as Disconnect clears Token.
        /// </summary>
        public Company SapCompany => Token == null ? null : ConnectionHolder.GetCompany(Token);

        public bool IsConnected
        {
            get
            {
                try
                {
                    // Any exception while reading the company or its Connected flag counts as not
                    // connected.
                    return Token != null && SapCompany != null && SapCompany.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool InTransaction => ConnectionHolder.InTransaction(Token);

        /// <summary>
        /// Label settings are kept per token, so every instance joined to the same token shares
        /// them.
        /// </summary>
        public ConfigurationLabelSettings labelSettings
        {
            get { return ConfigurationLabelManager.GetSettings(Token); }
            set { ConfigurationLabelManager.AddSetting(Token, value); }
        }

        /// <summary>
        /// Makes a DI connection from the logon properties. Returns 1 when connected; otherwise the
        /// reason is in getLastErrorDescription() and the result is 0.
        /// </summary>
        [Log]
        public int Connect()
        {
            // Clears any earlier failure so it is not reported after this call.
            lastErrorDescription = string.Empty;
            try
            {
                var credentials = new Credentials();
                credentials.SetServer(SQLServer);
                credentials.SetCompany(Databasename);
                credentials.SetDatabaseUserName(SQLUserName);
                credentials.SetDatabasePassword(SQLPassword);
                credentials.SetSapUserName(UserName);
                credentials.SetSapPassword(Password);
                credentials.SetTrustedAuthentication(UseTrusted);
                credentials.SetDatabaseServerType(DbServerType);
                credentials.SetLanguage(Language);
                credentials.SetLicenceServer(LicenseServer);
                credentials.SetSLDAddress(SLDAddress);

                // A program of its own (no SAP client) connects through the DI API only.
                ConnectionHolder.ConType = ConnectionType.DI;
                // Only the first connection's credentials are kept here; later Connect calls do
                // not replace them.
                if (ConnectionHolder.ConnectionInfo == null)
                    ConnectionHolder.ConnectionInfo = credentials;
                // DbType is held in ConnectionHolder, not on this instance. QueryResources reads
                // it to choose between the SAPHanaQueries and MSSQLQueries resources.
                ConnectionHolder.DbType = DbServerType == BoDataServerTypes.dst_HANADB ? DatabaseType.Hana : DatabaseType.SQL;

                IDIConnection connection = ConnectionHolder.DIConnection.CreateConnection(credentials);
                // Token and ownsConnection are set only after CreateConnection returned, so a
                // failed connect leaves the object unconnected.
                Token = connection.Token;
                ownsConnection = true;
                return 1;
            }
            catch (Exception ex)
            {
                // The innermost exception is reported, since wrappers tend to hide the cause.
                lastErrorDescription = ex.GetBaseException().Message;
                return 0;
            }
        }

        /// <summary>
        /// Joins the connection the program already holds under this token (in the SAP client the
        /// token is empty).
        /// </summary>
        [Log]
        public void Connect(string Token)
        {
            // Throws when no connection is held under the token. The logon properties are those of that connection.
            var company = ConnectionHolder.GetCompany(Token);
            SQLServer = company.Server;
            Databasename = company.CompanyDB;
            UserName = company.UserName;
            DbServerType = company.DbServerType;
            Language = company.language;
            // A null token is stored as empty, because null is how this class marks "not
            // connected".
            this.Token = Token ?? string.Empty;
            // The joined connection belongs to the program, so Disconnect only forgets the token.
            ownsConnection = false;
        }

        /// <summary>
        /// Connects the DI connection again with its logon data; 1 when connected.
        /// </summary>
        [Log]
        public int Reconnect()
        {
            lastErrorDescription = string.Empty;
            IDIConnection connection;
            // Only a connection registered under Token is reconnected. Without one, a fresh
            // Connect() is made from the logon properties.
            if (Token != null && CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.TryGetValue(Token, out connection))
            {
                try
                {
                    connection.ReconnectDI();
                    return 1;
                }
                catch (Exception ex)
                {
                    lastErrorDescription = ex.GetBaseException().Message;
                    return 0;
                }
            }
            return Connect();
        }

        [Log]
        public void Disconnect()
        {
            // Calling Disconnect when not connected, or calling it twice, does nothing.
            if (Token == null)
                return;
            // Only a connection made by Connect() is closed, and only in DI mode. The direct
            // database layer of the token is closed before the DI connection.
            if (ownsConnection && ConnectionHolder.ConType == ConnectionType.DI)
            {
                DataLayer.Disconnect(Token);
                ConnectionHolder.DIConnection.Disconnect(Token);
            }
            Token = null;
            ownsConnection = false;
        }

        public void StartTransaction()
        {
            ConnectionHolder.StartTransaction(Token);
        }

        public void EndTransaction(StopTransactionType type)
        {
            // Any value other than Commit rolls the transaction back.
            ConnectionHolder.EndTransaction(Token, type == StopTransactionType.Commit ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
        }

        /// <summary>
        /// True when queries of this connection may run on the direct database connection.
        /// </summary>
        public bool IsDaltaLayerEnabled()
        {
            // The program must allow the data layer, and this token's layer must be Connected.
            return ConnectionHolder.CanUseDataLayer && DataLayer.GetLayerState(Token) == DataLayerState.Connected;
        }

        public string getLastErrorDescription()
        {
            // This object's own error comes first, then the SAP company's when connected, else an
            // empty string.
            if (!string.IsNullOrEmpty(lastErrorDescription))
                return lastErrorDescription;
            return IsConnected ? SapCompany.GetLastErrorDescription() : string.Empty;
        }

        #region Objects

        public object CreateSapObject(BoObjectTypes objectType)
        {
            return SapCompany.GetBusinessObject(objectType);
        }

        /// <summary>
        /// A ProcessForce object under this connection; it is refused (NoLicenceException) when the
        /// company lacks the licence it requires.
        /// </summary>
        public dynamic CreatePFObject(ObjectTypes documentType)
        {
            return UdoFactoryClass.CreateDocument(Token, documentType);
        }

        public dynamic CreatePFAction(ActionType actionType)
        {
            return UdoFactoryClass.CreateAction(Token, actionType);
        }

        public string GenerateBatchNumber(string ItemCode, string Classification)
        {
            // Only the first item of the generator's result is returned.
            return BatchNumberGenerator.GenerateBatch(Token, ItemCode, Classification).Item1;
        }

#pragma warning disable 618
        /// <summary>
        /// Warning 618 (use of an obsolete member) is silenced around this call.
        /// </summary>
        public string GenerateSerial(string ItemCode, string Classification, out string lotnumber, out string manNumber)
        {
            return SerialNumberGenerator.GenerateSerial(Token, ItemCode, Classification, out lotnumber, out manNumber);
        }
#pragma warning restore 618

        #endregion

        #region Default formulas

        internal static string GetItemsDefaultFormula(string token)
        {
            return ConfigurationHolder.Configuration[token].ItemsFormula;
        }

        internal static string GetCoProductsDefaultFormula(string token)
        {
            return ConfigurationHolder.Configuration[token].CoproductsFormula;
        }

        internal static string GetScrapsDefaultFormula(string token)
        {
            return ConfigurationHolder.Configuration[token].ScrapFormula;
        }

        internal static string GetPhantomsDefaultFormula(string token)
        {
            return ConfigurationHolder.Configuration[token].PhantomsFormula;
        }

        #endregion

        #region Synchronization and restoration

        [Log]
        public Result SynchronizemanufacturingOrders()
        {
            return ProductionOrderSynchronizer.Synchronize(Token);
        }

        [Log]
        public Result SynchronizeManufacturingOrder(int docEntry)
        {
            return ProductionOrderSynchronizer.SynchronizeManufacturingOrder(Token, docEntry);
        }

        [Log]
        public Result RestoreItemDetails(string token, string itemCode)
        {
            // A null or empty token falls back to this company's Token; the same holds in the
            // methods below.
            return ItemDetailsService.RestoreItemDetails(string.IsNullOrEmpty(token) ? Token : token, itemCode);
        }

        [Log]
        public Result RestoreItemCosting(string token)
        {
            var result = new Result();
            try
            {
                // A false result and any exception both come back as errors in the Result, never
                // as a thrown exception.
                if (!new ItemCostingRestorer(string.IsNullOrEmpty(token) ? Token : token).Restore())
                    result.Add(new Error("The item costing was not restored."));
            }
            catch (Exception ex)
            {
                result.Add(new Error(ex.Message));
            }
            return result;
        }

        [Log]
        public Result SynchronizeItemCosting(string token, string itemCode, string revisionCode = "", string newItemCode = "", string newRevisionCode = "")
        {
            var result = new Result();
            try
            {
                // Null codes are passed on as empty strings.
                var synchronizer = new ItemCostingDbSynchronizer(string.IsNullOrEmpty(token) ? Token : token, itemCode ?? "", revisionCode ?? "")
                {
                    NewItemCode = newItemCode ?? "",
                    NewRevisionCode = newRevisionCode ?? ""
                };
                synchronizer.Execute();
            }
            catch (Exception ex)
            {
                result.Add(new Error(ex.Message));
            }
            return result;
        }

        #endregion

        #region Costing

        /// <summary>
        /// Reads once what dynamic costing needs: the names of its log tables.
        /// </summary>
        private void DynamicCostingInitialization()
        {
            // The flag is read through the type, so the log table names are fetched once for all
            // instances, using the first caller's token. It is set only after the fetch succeeds,
            // so a failed fetch is tried again on the next call.
            if (LogTableManager.IsDynamicInitialized)
                return;
            LogTableManager.RetrieveLogTableNames(Token);
            LogTableManager.IsDynamicInitialized = true;
        }

        /// <summary>
        /// Rolls the item (and, when enabled, resource) costs of the items from itemCodeFrom to
        /// itemCodeTo over from one cost category to another in the given warehouses, and revalues
        /// the stock. The checks before it run report why it did not.
        /// </summary>
        [Log]
        public RollOverStatus RunRollOver(string itemCodeFrom, string itemCodeTo, string sourceCostCategory, string destinationCostCategory, List<string> warehouses, bool isResourceCostingRollOverEnabled)
        {
            // Ordinal and case-sensitive, so "A" and "a" count as different categories.
            if (string.Equals(sourceCostCategory, destinationCostCategory, StringComparison.Ordinal))
                return new RollOverStatus(RollOverResult.SourceAndDestinationCostCategoriesMustBeDifferent, string.Empty);
            if (warehouses == null || warehouses.Count == 0)
                return new RollOverStatus(RollOverResult.NoWarehousesAreDefined, string.Empty);
            // A roll-over is refused while this connection already has a transaction open.
            if (InTransaction)
                return new RollOverStatus(RollOverResult.AlreadyOpenedTransactionExist, string.Empty);
            // Only these two states are refused; every other state goes on.
            switch (DataLayer.GetLayerState(Token))
            {
                case DataLayerState.NotInitialied:
                    return new RollOverStatus(RollOverResult.DirectDataAccessIsNotInitialized, string.Empty);
                case DataLayerState.NotActive:
                    return new RollOverStatus(RollOverResult.DirectDataAccessIsNotEnabled, string.Empty);
            }

            DynamicCostingInitialization();
            string warehousesSql = RollOverManager.GetWarehousesSqlStatement(warehouses, Token);

            try
            {
                // The configuration is saved before the run, so a failure here stops before any
                // cost is changed.
                RollOverManager.SaveRollOverConfiguration(Token, itemCodeFrom, itemCodeTo, string.Empty, string.Empty, warehousesSql, sourceCostCategory, destinationCostCategory);
            }
            catch (Exception ex)
            {
                return new RollOverStatus(RollOverResult.RollOverConfigurationSavingFailure, ex.Message);
            }

            try
            {
                // The using block disposes the manager even when Execute throws.
                using (var rollOverManager = new RollOverManager(Token, itemCodeFrom, itemCodeTo, -1, sourceCostCategory, destinationCostCategory, warehousesSql, string.Empty)
                {
                    IsResourceRevaluationEnabled = isResourceCostingRollOverEnabled
                })
                {
                    rollOverManager.Execute(null);
                }
                // This runs only when Execute returned without throwing.
                RollOverManager.UpdateRollOverConfiguration(Token);
            }
            catch (Exception ex)
            {
                return new RollOverStatus(RollOverResult.RollOverExecutionFailure, ex.Message);
            }

            return new RollOverStatus(RollOverResult.Success, string.Empty);
        }

        #endregion
    }
}
