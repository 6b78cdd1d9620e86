/*
 * A flat node record of the relationship map, holding document, item, warehouse, quantity and run
 * data for one entry. Name and RecommendationCode store nothing themselves: they read through to
 * IdentifierName and RecCode, so setting those is what fills them.
 */
using System;

namespace CylaLia.AppEngine.PPF.Models.RelationshipMap
{
    public class Node
    {
        public string Src { get; set; }
        public string Type { get; set; }

        public string Key { get; set; }
        public string Name
        {
            get
            {
                return IdentifierName;
            }
        }

        public string RecommendationCode
        {
            get
            {
                return this.RecCode;
            }
        }
        public string RecCode { get; set; }
        public string DocType { get; set; }
        public int DocEntry { get; set; }
        public int DocLine { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string Revision { get; set; }
        public string WhsCode { get; set; }
        public string ToWhsCode { get; set; }
        public decimal Qty { get; set; }
        public string ItemType { get; set; }
        public string Status { get; set; }
        public string RunId { get; set; }
        public string ScenarioCode { get; set; }

        public string IdentifierName { get; set; }
    }
}
