/*
 * Declares the relationship-map lookups, keyed by scenario, recommendation, document line or
 * issue/receipt line. Each convenience member is a narrower form of the long GetRelationshipMap
 * overload, which in turn feeds the conditions overload.
 */
using CylaLia.AppEngine.PPF.Models.RelationshipMap;
using StructureMap;

namespace CylaLia.AppEngine.PPF.Api.Services
{
    public interface IRelationshipMapSerivce
    {
        RelationshipMap GetRelationshipMapForScenario(string ScenarioCode, string RunId, bool IncludeUnrealizedRecommendations = true);
        RelationshipMap GetRelationshipMapForRecommendation(string RecommendationCode, bool IncludeUnrealizedRecommendations = true);
        RelationshipMap GetRelationshipMapForDocument(string DocumentType, string Key, int LineNum, bool IncludeUnrealizedRecommendations = true);
        RelationshipMap GetRelationshipMapForIssueReceipt(string DocumentType, string Key, int LineNum, bool IncludeUnrealizedRecommendations = true);
        /// <summary>
        /// Document and issue/receipt filters apply only when both their type and key are given.
        /// The line numbers are nullable so callers can leave them unset.
        /// </summary>
        RelationshipMap GetRelationshipMap(string DocumentType, string Key, int? LineNum, string IRDocumentType, string IRKey, int? IRLineNum,
            string RecommendationCode, string ScenarioCode, string RunId,
            bool IncludeUnrealizedRecommendations = true);
        RelationshipMap GetRelationshipMap(RelationshipQueryConditions conditions);
    }
}
