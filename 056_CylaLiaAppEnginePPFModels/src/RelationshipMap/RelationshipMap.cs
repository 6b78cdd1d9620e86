/*
 * Groups the nodes and relations of one relationship map under a recommendation code.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.PPF.Models.RelationshipMap
{
    public class RelationshipMap
    {
        public string RecommendationCode { get; set; }
        public List<Node> Nodes { get; set; }
        public List<Relation> Relations { get; set; }

        /// <summary>    
        ///     Initialize Nodes and Relations
        /// </summary>
        public RelationshipMap ()
        {
            // Both lists start empty rather than null, so callers can add to them right away.
            Nodes = new List<Node>();
            Relations = new List<Relation>();
        }
    }
}
