/*
 * Runs MRP queries through QueryManager, each under the caller's token, using either SQL text from
 * QueryResourceManager or inline statements. The scenario lookup turns RecommendationStatus values
 * into strings through the enum's EnumType attribute. The parent and child document lookups each
 * pass two parameters to their own stored query. FillOMRBData calls a stored procedure whose call
 * syntax depends on ConnectionHolder.DbType. DeleteOMRBData removes the @CT_PF_OMRB rows whose
 * U_ScenarioGuid equals the given GUID.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.MRP;
using CylaLia.ProcessForce.API.Resources.MRP;
using CylaLia.Core.Connection;
using System.Reflection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries :IMRPQueries
    {
        [Log]
        public CTRecordset GetRecommendationsCodesForScenario(string token, string scenarioCode, List<RecommendationStatus> statuses = null)
        {
            List<string> statusStrings = new List<string>();
            Type type = typeof(RecommendationStatus);

            // RecommendationStatus must carry an EnumType attribute, because indexing [0] on an
            // empty attribute array throws.
            EnumType attributes = (EnumType)type.GetCustomAttributes(typeof(EnumType), false)[0];

            // A null list means every enum value is used as a filter. An empty list adds no status
            // strings at all.
            if (statuses == null)
            {
                foreach (var value in type.GetEnumValues())
                {
                    // The enum member is cast to its integer value, which getString maps to the
                    // string form held by the attribute.
                    string stat = attributes.getString((int)value);
                    statusStrings.Add(stat);
                }
            }                
            else
            {
                foreach (RecommendationStatus status in statuses)
                {
                    string stat = attributes.getString((int)status);
                    statusStrings.Add(stat);
                }
            }
          
            
            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetRecommendationsCodesForScenario") };
            queryManager.AddParameter("ScenarioCode", scenarioCode);
            // The whole status list becomes a single Statuses parameter value, built by
            // GenerateSqlInStatment.
            queryManager.AddParameter("Statuses", QueryManager.GenerateSqlInStatment(statusStrings));

            CTRecordset recordset = queryManager.Execute(token);
            return recordset;
        }

        [Log]
        public CTRecordset GetMRPMORChildsDocs(string Token, string recomendationCode, string childRecDoc)
        {
            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetMRPMORChildsDocs") };
            queryManager.AddParameter("RecomendationCode", recomendationCode);
            queryManager.AddParameter("ChildRecCode", childRecDoc);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }

        [Log]
        public CTRecordset GetMRPMORParentsDocs(string Token, string recomendationCode, string parentRecDoc)
        {
            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetMRPMORParentsDocs") };
            queryManager.AddParameter("RecomendationCode", recomendationCode);
            queryManager.AddParameter("ParentRecCode", parentRecDoc);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }

        [Log]
        public void FillOMRBData(string Token, string ScenarioCode, string GUID)
        {
            QueryManager queryManager = new QueryManager();

            // The SQL database type uses EXEC syntax. Any other type uses CALL with a
            // double-quoted procedure name.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                queryManager.CommandText = "EXEC CT_PF_OMRB_FillData @ScenarioCode, @GUID";
            }
            else
            {
                queryManager.CommandText = "CALL \"CT_PF_OMRB_FillData\" (@ScenarioCode, @GUID);";
            }

            queryManager.AddParameter("ScenarioCode", ScenarioCode);
            queryManager.AddParameter("GUID", GUID);

            // The recordset is disposed at once without reading any rows, so the call runs only
            // for its effect on the data.
            using (CTRecordset recordset = queryManager.Execute(Token))
            {

            }
        }

        [Log]
        public void DeleteOMRBData(string Token, string GUID)
        {
            // The table and column names are double-quoted, and the GUID is bound as a parameter
            // rather than pasted into the text.
            QueryManager queryManager = new QueryManager() { CommandText = "DELETE FROM \"@CT_PF_OMRB\" WHERE \"U_ScenarioGuid\" = @GUID" };
            queryManager.AddParameter("GUID", GUID);


            using (CTRecordset recordset = queryManager.Execute(Token))
            {

            }
        }
    }
}
