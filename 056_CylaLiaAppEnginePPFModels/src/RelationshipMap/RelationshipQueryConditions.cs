/*
 * Filters for a relationship query: recommendation and scenario codes, a run id, a flag for
 * unrealized recommendations, and document lines given by type, key and line number.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.PPF.Models.RelationshipMap
{
    public class RelationshipQueryConditions
    {
        public List<string> RecommendationCodes { get; set; }

        public List<string> ScenarioCodes { get; set; }
        public bool IncludeUnrealizedRecommendations { get; set; }

        /// <summary>
        /// These two lists start empty, while both code lists and RunId stay null until set.
        /// </summary>
        public List<DocumentConditions> Documents { get; set; } = new List<DocumentConditions>();
        public List<DocumentConditions> IssueReceipt { get; set; } = new List<DocumentConditions>();

        public string RunId { get; set; }

        public class DocumentConditions
        {
            public string DocumentType { get; set; }
            public string Key { get; set; }

            public int LineNum { get; set; }
        }
    }
}
