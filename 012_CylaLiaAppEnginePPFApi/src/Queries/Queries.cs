/*
 * Supplies manufacturing-order data queries whose SQL text is fetched by name from the resource
 * set that matches the current database type. Callers go through Query.Queries, which creates a
 * HANA or MSSQL instance on first use. Both subclasses add nothing, so the dialect difference
 * comes only from QueriesResourceManager, which switches on the same ConnectionHolder.DbType. Each
 * method builds a QueryManager with the named text, binds one parameter and executes it with the
 * caller's token, returning the recordset.
 */
using CylaLia.AppEngine.PPF.Api.Resources;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;
using System.Data;

namespace CylaLia.AppEngine.PPF.Api.Queries
{
    public interface IQueries
    {
        CTRecordset GetMORPDCQuantities(string token, List<int> MorDocEntries);
        CTRecordset GetMORPDCDownTimes(string token, List<int> MorDocEntries);
        CTRecordset GetMORPDCTasks(string token, List<int> MorDocEntries);
        CTRecordset GetRelations(string token, string RecommendationCode);
    }
    public class Query
    {
        private static IQueries _queries;
        public static IQueries Queries
        {
            get
            {
                // The instance is created once and cached. If DbType is neither SQL nor Hana, no
                // case matches, so null is returned and the switch runs again on the next access.
                if(_queries == null)
                {
                    switch(ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _queries = new QueriesMSSQL();
                            break;
                        case DatabaseType.Hana:
                            _queries = new QueriesHANA();
                            break;
                    }
                }    
                return _queries;
            }
        }
    }

    public class Queries : IQueries
    {
        public CTRecordset GetMORPDCQuantities(string token, List<int> MorDocEntries)
        {
            var qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCQuantities")
            };
            // GenerateSqlInStatment turns the document entry list into text, which is bound under
            // the name MORDocEntries; the three MOR methods share this name.
            qm.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return qm.Execute(token);
        }
        public CTRecordset GetMORPDCDownTimes(string token, List<int> MorDocEntries)
        {
            var qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCDownTimes")
            };
            qm.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return qm.Execute(token);
        }
        public CTRecordset GetMORPDCTasks(string token, List<int> MorDocEntries)
        {
            var qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCTasks")
            };
            qm.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return qm.Execute(token);
        }
        public CTRecordset GetRelations(string token, string RecommendationCode)
        {
            var qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetRelations")
            };
            // The code is wrapped in single quotes with any embedded quote doubled, so A'B becomes
            // 'A''B'. A null code interpolates as nothing and yields the literal ''.
            qm.AddParameter("RecommendationCode", $"'{RecommendationCode?.Replace("'", "''")}'");
            return qm.Execute(token);
        }
    }
    public class QueriesHANA : Queries
    {
        public QueriesHANA() : base() { }        
    }
    public class QueriesMSSQL : Queries
    {
        public QueriesMSSQL() : base() { }
    }
}
