/*
 * Builds a relationship map of nodes and relations for recommendations, scenarios, document lines
 * or issue/receipt lines by calling the CT_PF_MRPLinks stored procedure. The four convenience
 * methods fill only their own filter and funnel into the long GetRelationshipMap overload, which
 * packs the filters into RelationshipQueryConditions. The conditions overload turns each list into
 * a multi-value parameter string, calls the procedure in HANA or MSSQL form depending on the
 * company's server type, and maps its first two result tables to nodes and relations. After the
 * connection closes, AddExternalData fills in missing node identifiers with document numbers read
 * by separate lookups.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.PPF.Api.Tools;
using CylaLia.AppEngine.PPF.Api.Tools.Data;
using CylaLia.AppEngine.PPF.Models.RelationshipMap;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace CylaLia.AppEngine.PPF.Api.Services
{
    public class RelationshipMapService : BaseSecureService, IRelationshipMapSerivce
    {
        public RelationshipMapService(Session session, IContainer container) 
            : base(session, container)
        {
        }

        /// <summary>
        /// Sets only the scenario filter. IRLineNum is 0 but has no effect, because no
        /// issue/receipt type or key is given.
        /// </summary>
        public RelationshipMap GetRelationshipMapForScenario(string ScenarioCode, string RunId, bool IncludeUnrealizedRecommendations = true)
        {
            return GetRelationshipMap(DocType: null, Key: null, LineNum: null, IRDocumentType: null, IRKey: null, IRLineNum: 0,
                                     RecommendationCode: null, ScenarioCode: ScenarioCode, RunId: RunId, IncludeUnrealizedRecommendations: IncludeUnrealizedRecommendations);
        }

        public RelationshipMap GetRelationshipMapForRecommendation(string RecommendationCode, bool IncludeUnrealizedRecommendations = true)
        {
            return GetRelationshipMap(DocType: null, Key: null, LineNum: null, IRDocumentType: null, IRKey: null, IRLineNum: 0,
                                     RecommendationCode: RecommendationCode, ScenarioCode: null, RunId: null, IncludeUnrealizedRecommendations: IncludeUnrealizedRecommendations);
        }

        public RelationshipMap GetRelationshipMapForDocument(string DocumentType, string Key, int LineNum, bool IncludeUnrealizedRecommendations = true)
        {
            return GetRelationshipMap(DocType: DocumentType, Key: Key, LineNum: LineNum, IRDocumentType: null, IRKey: null, IRLineNum: 0,
                                     RecommendationCode: null, ScenarioCode: null, RunId: null, IncludeUnrealizedRecommendations: IncludeUnrealizedRecommendations);
        }

        /// <summary>
        /// The caller's type, key and line go into the issue/receipt slots. LineNum 0 for the
        /// regular document slot is unused because DocType is null.
        /// </summary>
        public RelationshipMap GetRelationshipMapForIssueReceipt(string DocumentType, string Key, int LineNum, bool IncludeUnrealizedRecommendations = true)
        {
            return GetRelationshipMap(DocType: null, Key: null, LineNum: 0, IRDocumentType: DocumentType, IRKey: Key, IRLineNum: LineNum,
                                     RecommendationCode: null, ScenarioCode: null, RunId: null, IncludeUnrealizedRecommendations: IncludeUnrealizedRecommendations);
        }

        public RelationshipMap GetRelationshipMap(string DocType, string Key, int? LineNum, string IRDocumentType, string IRKey, int? IRLineNum,
            string RecommendationCode, string ScenarioCode, string RunId, bool IncludeUnrealizedRecommendations = true)
        {
            RelationshipQueryConditions conditions        = new RelationshipQueryConditions();
            // Each code list always gets exactly one element, even when the argument is null. This
            // is why RecommendationCodes.FirstOrDefault later returns the caller's code or null.
            conditions.RecommendationCodes      = new List<string>() { RecommendationCode };
            conditions.ScenarioCodes            = new List<string>() { ScenarioCode };
            conditions.IncludeUnrealizedRecommendations = IncludeUnrealizedRecommendations;
            conditions.RunId                    = RunId;

            if(!string.IsNullOrEmpty(DocType)
                && !string.IsNullOrEmpty(Key))
            {
                // A document filter needs a line number, so a type and key with a null LineNum
                // throw before any query runs. If the type or key is empty, the whole document
                // filter is skipped whatever LineNum holds.
                if (!LineNum.HasValue)
                    throw new ArgumentNullException("Line num for Document need to be specified");
                conditions.Documents.Add(new RelationshipQueryConditions.DocumentConditions()
                {
                    DocumentType = DocType,
                    Key = Key,
                    LineNum = LineNum.Value
                });
            }
            if (!string.IsNullOrEmpty(IRDocumentType)
                && !string.IsNullOrEmpty(IRKey))
            {
                conditions.IssueReceipt.Add(new RelationshipQueryConditions.DocumentConditions()
                {
                    DocumentType    = IRDocumentType,
                    Key             = IRKey,
                    LineNum         = ! IRLineNum.HasValue ? 0 : IRLineNum.Value
                });
            }
            return GetRelationshipMap(conditions);
        }
        public RelationshipMap GetRelationshipMap(RelationshipQueryConditions conditions)
        {
            var rm          = new RelationshipMap();
            // The map is tagged with the first requested recommendation code. For the long
            // overload this is the caller's code or null.
            rm.RecommendationCode = conditions.RecommendationCodes.FirstOrDefault();

            using (DbConnection conn        = DataLayer.GetConnection(Session.Token))
            {
                var command                 = CommandFactory.CreateCommand(conn);
                
                // Each list becomes one multi-value string. GetDocumentsLinesKeys first flattens
                // the two document lists into type##key##line keys.
                var ParamRecommendations    = command.GetMultiparamCommandParamString(conditions.RecommendationCodes);
                var ParamScenarios          = command.GetMultiparamCommandParamString(conditions.ScenarioCodes);
                var ParamDocs               = command.GetMultiparamCommandParamString(GetDocumentsLinesKeys(conditions.Documents));
                var ParamIR                 = command.GetMultiparamCommandParamString(GetDocumentsLinesKeys(conditions.IssueReceipt));
                string ActualRunId          = conditions.RunId;

                if (Session.Company.DbServerType == BoDataServerTypes.dst_HANADB)
                {
                    // On HANA the inputs are inlined as SQL literals: an empty string becomes
                    // null, otherwise the value is quoted with its embedded quotes doubled.
                    var paramRecom      = string.IsNullOrEmpty(ParamRecommendations)    ? "null" : "'" + EscapeSqlLiteral(ParamRecommendations) + "'";
                    var paramScenario   = string.IsNullOrEmpty(ParamScenarios)          ? "null" : "'" + EscapeSqlLiteral(ParamScenarios) + "'";
                    // The flag is 1 only when unrealized recommendations are excluded; otherwise
                    // it is null.
                    var paramWithoutEmpty = conditions.IncludeUnrealizedRecommendations ? "null" : "1";
                    var paramDocs       = string.IsNullOrEmpty(ParamDocs)               ? "null" : "'" + EscapeSqlLiteral(ParamDocs) + "'";
                    var paramIR         = string.IsNullOrEmpty(ParamIR)                 ? "null" : "'" + EscapeSqlLiteral(ParamIR) + "'";
                    // The run id is wrapped as '''R1''', which HANA reads as the string 'R1' with
                    // its quotes kept. This matches the quoted value sent on MSSQL.
                    var paramRun        = string.IsNullOrEmpty(ActualRunId)             ? "null" : "'''" + EscapeSqlLiteral(ActualRunId) + "'''";
                    // Argument order follows the procedure: recommendations, scenarios, documents,
                    // issue/receipt, the exclusion flag and the run id, then two placeholders that
                    // are not bound here.
                    command.CommandText = $@"call ""CT_PF_MRPLinks""({paramRecom}, {paramScenario}, {paramDocs}, {paramIR}, {paramWithoutEmpty}, {paramRun}, ?, ?)";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                }
                else //MSSQL
                {
                    command.CommandText = "CT_PF_MRPLinks";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // On MSSQL the same inputs are passed as named parameters, and an empty value
                    // is sent as DBNull.
                    command.AddParameter(ParameterName: "Codes", type: DbType.NVarChar, size: 1000, value: !string.IsNullOrEmpty(ParamRecommendations) ? ParamRecommendations : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                    command.AddParameter(ParameterName: "Scenarios", type: DbType.NVarChar, size: 1000, value: !string.IsNullOrEmpty(ParamScenarios) ? ParamScenarios : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                    command.AddParameter(ParameterName: "Docs", type: DbType.NVarChar, size: 1000, value: !string.IsNullOrEmpty(ParamDocs) ? ParamDocs : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                    command.AddParameter(ParameterName: "IssueReceipt", type: DbType.NVarChar, size: 1000, value: !string.IsNullOrEmpty(ParamIR) ? ParamIR : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                    // The exclusion flag is sent as the string 1 only when unrealized
                    // recommendations are excluded; otherwise it is DBNull.
                    command.AddParameter(ParameterName: "WithoutEmptyRun", type: DbType.Integer, size: 11, value: !conditions.IncludeUnrealizedRecommendations ? "1" : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                    // A run id such as R1 is sent as 'R1', quotes included, in line with the HANA
                    // form.
                    command.AddParameter(ParameterName: "ActualRunId", type: DbType.NVarChar, size: 54, value: !string.IsNullOrEmpty(ActualRunId) ? ("'" + ActualRunId + "'") : (Object)DBNull.Value, ParameterDirection: System.Data.ParameterDirection.Input);
                }

                var ds          = new System.Data.DataSet();
                // The procedure's result sets arrive in order: the first table maps to Node rows
                // and the second to Relation rows. If fewer than two tables come back, indexing
                // Tables[1] throws.
                command.FillDataSet(ref ds);

                var Nodes       = ds.Tables[0].ToList<Node>();
                var Relations   = ds.Tables[1].ToList<Relation>();

                rm.Nodes    = Nodes;
                rm.Relations= Relations;
            }

            // This runs after the using block has disposed the connection, because the identifier
            // lookups go through QueryManager with a token and not through this connection.
            AddExternalData(Token, rm);
            return rm;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside one SQL string literal, so A'B becomes
        /// A''B; null passes through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void AddExternalData(string Token, RelationshipMap rm)
        {
            // Only nodes with a positive DocEntry and no identifier yet are resolved. ToList takes
            // a snapshot of them before any node is updated.
            rm.Nodes.Where(n => n.DocEntry > 0 && string.IsNullOrWhiteSpace(n.IdentifierName)).ToList().ForEach(n =>
            {
                string DocIdent = string.Empty;
                CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes.ObjectDescription oDesc = null;
                // Known object types resolve through their table info, using the first primary key
                // field as the lookup column. The listed blanket-agreement types fall back to
                // table OOAT keyed by AbsID, and any other type is marked N/A.
                if (CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes.ObjectTableInfo.TryGetTableInfoForObjectType(Token, n.DocType, out oDesc))
                {
                    DocIdent = GetDocRef(Token, oDesc.TableName, oDesc.TablePrimaryKeyFields.First(), n.DocEntry);
                }
                else if (n.DocType == "1250000025"
                    || n.DocType == "BlanketSalesAgreements" || n.DocType == "BlanketPurchaseAgreements")
                {
                    DocIdent = GetDocRef(Token, "OOAT", "AbsID", n.DocEntry);
                }
                else
                    DocIdent = "N/A";
                n.IdentifierName = DocIdent;
            });    
        }

        /// <summary>
        /// Reads one display column from TableName where KeyName equals KeyValue: Name when the key
        /// is Code, Number for OOAT, and DocNum otherwise. For example, OOAT with AbsID 5 returns
        /// that row's Number.
        /// </summary>
        private string GetDocRef(string Token, string TableName, string KeyName, dynamic KeyValue)
        {
            string Result = string.Empty;
            string DocNumName = string.Empty;
            if (KeyName == "Code")
                DocNumName = "Name";
            else if (TableName == "OOAT")
                DocNumName = "Number";
            else
                DocNumName = "DocNum";

            var query = new QueryManager()
            {
                SimpleTableName = TableName
            };
            query.SetSimpleResultFields(DocNumName);
            query.SetSimpleWhereFields(KeyName);
            try
            {
                using (CTRecordset rs = query.ExecuteSimpleParameters(Token, KeyValue))
                {
                    // A value is taken only when exactly one row matches. Zero or several rows
                    // leave the empty string, and any exception yields N/A.
                    if (rs.RecordCount == 1)
                    {
                        Result = $"{rs.Fields.Item(DocNumName).Value}";
                    }
                }
            }
            catch { Result = "N/A"; }

            return Result;
        }

        /// <summary>
        /// Null or empty input gives an empty list. Entries missing a type or key are dropped
        /// silently rather than rejected.
        /// </summary>
        List<string> GetDocumentsLinesKeys(List<RelationshipQueryConditions.DocumentConditions> documents)
        {
            List<string> Result = new List<string>();
            if(documents != null && documents.Count() > 0)
                foreach (var item in documents)
                {
                    if (!string.IsNullOrWhiteSpace(item.DocumentType)
                        && !string.IsNullOrWhiteSpace(item.Key))
                    {
                        Result.Add(GetDocumentLineKey(item.DocumentType, item.Key, item.LineNum));
                    }
                }
            return Result;
        }
        string GetDocumentLineKey(string DocumentType, string Key, int LineNum)
        {
            return $"{DocumentType}##{Key}##{LineNum}";
        }
        
    }

}
