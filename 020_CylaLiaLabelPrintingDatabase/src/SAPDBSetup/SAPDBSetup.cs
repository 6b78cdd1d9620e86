/*
 * Runs the database setup and then the object installation through the SAPbobsCOM API. A
 * DBInstaller and its SapDbConnection are built in the constructor. Start calls BuildDB on that
 * installer, then creates a DBObjectsInstaller for the given database type and hands it the same
 * connection. GetErrorMessage and GetErrorNo read errors back from both installers' connections.
 * Query and transaction lists come from the object installer, while default rules and parameters
 * come straight from DefaultSAPData.
 */
namespace CylaLia.LabelPrinting.Database.SAPDBSetup
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Core.Tools;
    using CylaLia.LabelPrinting.Database.DefaultData;
    using CylaLia.LabelPrinting.Database.SAPSetup;
    using CylaLia.LabelPrinting.Database.SAPSetup.ObjectInstaller;
    using global::CylaLia.LabelPrinting.Core;
    using global::CylaLia.LabelPrinting.Core.Services.Connections;
    using SAPbobsCOM;
    using System;
    using System.Collections.Generic;

    public class SAPDBSetup : SingletonBaseClass<SAPDBSetup>, IDisposable
    {
        /// <summary>
        /// dbInstaller exists from construction on. dbObjectInstaller stays null until
        /// InstallDBObjects runs, so GetSAPRequestQueries and GetTransactionTypes need Start to
        /// have run first.
        /// </summary>
        private DBInstaller dbInstaller;
        private DBObjectsInstaller dbObjectInstaller;

        public SAPDBSetup()
        {
            this.dbInstaller = new DBInstaller();
            // SetConnection can replace this connection before Start.
            this.dbInstaller.connection = new SapDbConnection();
        }

        /// <summary>
        /// Returns error message
        /// </summary>
        public string GetErrorMessage()
        {
            // The database installer is checked first, so its message wins when both connections
            // hold one. An empty string comes back when neither connection has a message or the
            // object installer was never created.
            if (this.dbInstaller != null && this.dbInstaller.connection != null)
            {
                if (!string.IsNullOrEmpty(this.dbInstaller.connection.ErrorMessage))
                    return this.dbInstaller.connection.ErrorMessage;
            }

            if (this.dbObjectInstaller != null && this.dbObjectInstaller.connection != null)
            {
                if (!string.IsNullOrEmpty(this.dbObjectInstaller.connection.ErrorMessage))
                    return this.dbObjectInstaller.connection.ErrorMessage;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns error number
        /// </summary>
        public int GetErrorNo()
        {
            // Uses the same order as GetErrorMessage: the first nonzero code wins, and 0 means no
            // error was found.
            if (this.dbInstaller != null && this.dbInstaller.connection != null)
            {
                if (this.dbInstaller.connection.ErrorNo != 0)
                    return this.dbInstaller.connection.ErrorNo;
            }

            if (this.dbObjectInstaller != null && this.dbObjectInstaller.connection != null)
            {
                if (this.dbObjectInstaller.connection.ErrorNo != 0)
                    return this.dbObjectInstaller.connection.ErrorNo;
            }

            return 0;
        }

        public void SetConnection(SapDbConnection connection)
        {
            // Only the database installer takes the new connection. The object installer gets it
            // the next time InstallDBObjects copies it over.
            this.dbInstaller.connection = connection;
        }

        public void Start(bool upgrade = false, string dbType = "SQL")
        {
            // An exception from BuildDB propagates out, so InstallDBObjects does not run.
            this.DBSetup(upgrade);
            this.InstallDBObjects(dbType);
        }

        private void Initialize(string database)
        {
            SAPAdmin sapAdmin = new SAPAdmin(database);
            // FillCompany takes its settings from the SAPAdmin data deserialized from
            // SAPAdmin.DataPath, and must run before Connect.
            sapAdmin = new Serializer().DeSerializeObject<SAPAdmin>(SAPAdmin.DataPath);
            this.dbInstaller.connection.FillCompany(sapAdmin);
            this.dbInstaller.connection.Connect();
        }

        private void Disconnect()
        {
            this.dbInstaller.connection.Disconnect();
        }

        private void DBSetup(bool upgrade = false)
        {
            try
            {
                dbInstaller.BuildDB();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void InstallDBObjects(string dbType)
        {
            // Each call builds a new object installer and replaces any earlier one.
            this.dbObjectInstaller = DBObjectsInstaller.Create(dbType);
            this.dbObjectInstaller.connection = this.dbInstaller.connection;
            this.dbObjectInstaller.Install();
        }

        public List<RequestQueriesTR> GetSAPRequestQueries()
        {
            return this.dbObjectInstaller.GetSAPRequestQueries();
        }

        public List<TransactionTypesTR> GetTransactionTypes()
        {
            return this.dbObjectInstaller.GetTransactionTypes();
        }

        public IList<TemplateRulesTR> GetDefaultRulesListForItemLabel()
        {
            return DefaultSAPData.GetDefaultRulesListForItemLabel();
        }

        public IList<TemplateRulesTR> GetDefaultRulesListForSU()
        {
            return DefaultSAPData.GetDefaultRulesListForSU();
        }

        public IList<TemplateRulesTR> GetDefaultRulesListForBatchRecipt()
        {
            return DefaultSAPData.GetDefaultRulesListForBatchRecipt();
        }

        public IList<ParameterMapperTR> GetDefaultParametersListForItemLabel()
        {
            return DefaultSAPData.GetDefaultParametersListForItemLabel();
        }

        public IList<ParameterMapperTR> GetDefaultParametersListForSU()
        {
            return DefaultSAPData.GetDefaultParametersListForSU();
        }

        public IList<ParameterMapperTR> GetDefaultParametersListForBatchReceipt()
        {
            return DefaultSAPData.GetDefaultParametersListForBatchReceipt();
        }

        public virtual List<KeyValuePair<string, string>> GetCompanies(string dbtype)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            Recordset recordset = null;
            Company newCompanyFromCurrentProfile = null;
            try
            {
                // A separate company object from the current connection profile supplies the list.
                // Each row gives column 0 as the key and column 1 as the value, both cast to
                // string.
                newCompanyFromCurrentProfile = this.dbInstaller.connection.GetNewCompanyFromCurrentProfile();
                recordset = newCompanyFromCurrentProfile.GetCompanyList();
                // EoF is checked before each read, so an empty list comes back when no rows exist.
                while (!recordset.EoF)
                {
                    var temp = new KeyValuePair<string, string>((string)recordset.Fields.Item(0).Value, (string)recordset.Fields.Item(1).Value);
                    list.Add(temp);
                    recordset.MoveNext();
                }
                return list;
            }
            finally
            {
                // Both COM objects are released whether the loop finishes, throws or has already
                // returned the list.
                Memory.ReleaseComObject(recordset);
                Memory.ReleaseComObject(newCompanyFromCurrentProfile);
            }
        }

        public void Dispose()
        {
            // Closes the database installer's connection, which InstallDBObjects also handed to
            // the object installer.
            this.Disconnect();
        }
    }
}
