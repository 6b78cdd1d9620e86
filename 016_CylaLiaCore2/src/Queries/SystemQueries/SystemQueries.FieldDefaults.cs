/*
 * Reads field and table metadata by running named SQL resources against the database that a
 * caller's token selects. Each method creates its own QueryManager, loads the command text by
 * resource key, binds named parameters and returns the CTRecordset from Execute. No state is
 * shared between calls, and every exception is rethrown unchanged.
 */
namespace CylaLia.Core2.Queries.SystemQueries
{
    using CylaLia.Core2.DI.Database;
    using CylaLia.Core2.Resources;
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Collections.Generic;

    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// TableID is bound exactly as given here, while GetTypesOfListOfFields binds it with an
        /// '@' prefix.
        /// </summary>
        public CTRecordset GetDefaultValueForFields(string token, string TableID)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                // The resource key matches the method name, and the text it returns becomes the
                // command that the parameters below are bound to.
                string resurce = QueryResourceManager.GetResurce("GetDefaultValueForFields");
                queryManager.CommandText = resurce;
                queryManager.AddParameter("TableID", TableID);
                return queryManager.Execute(token);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see query and resource failures as raised.
                throw;
            }
        }
        public CTRecordset GetTypesOfListOfFields(string token, string TableID, System.Collections.Generic.List<string> aliases)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                string resurce = QueryResourceManager.GetResurce("GetTypesOfListOfFields");
                queryManager.CommandText = resurce;
                // Unlike the other methods here, this one puts '@' before the table ID, so a
                // TableID of ORDR is bound as @ORDR.
                queryManager.AddParameter("TableID", "@" + TableID);
                // The whole alias list becomes one string through GenerateSqlInStatment and is
                // bound as a single parameter, not one parameter per alias.
                queryManager.AddParameter("ConcatanatedAliases", CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(aliases));
                return queryManager.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset GetDefaultValueForField(string token, string TableID, string AliasID)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                string resurce = QueryResourceManager.GetResurce("GetDefaultValueForField");
                queryManager.CommandText = resurce;
                queryManager.AddParameter("TableID", TableID);
                // Narrows the table-wide default lookup to one field by also binding its alias.
                queryManager.AddParameter("AliasID", AliasID);
                return queryManager.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset GetTableColumns(String Token, String TableID)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                string resurce = QueryResourceManager.GetResurce("GetTableColumns");
                queryManager.CommandText = resurce;
                queryManager.AddParameter("TableID", TableID);
                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset GetTransValueFormOITM(String Token, int CreatedBy, string TransType)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                string resurce = QueryResourceManager.GetResurce("GetTransValueFormOITM");
                queryManager.CommandText = resurce;
                queryManager.AddParameter("TransType", TransType);
                // CreatedBy is bound as an int, while every other value bound in this class is a
                // string.
                queryManager.AddParameter("CreatedBy", CreatedBy);
                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
