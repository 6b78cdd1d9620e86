namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    // Representation of a relationship between Manufacturing Orders and Manufacturing Order Operations as Edges in the relationship tree
    public class Relation
    {
        // Source Id
        public string FromId { get; set; }
        
        // Target Id
        public string ToId { get; set; }

        // Description of the Relation  
        public string Description { get; set; }

        /// <summary>
        /// Copied from the target operation's RelationType when built by
        /// OperationsFlow.AddOperations.
        /// </summary>
        public string RelationType { get; set; }

        // Operation Overlay in Relation
        public decimal OverlayQty { get; set; }

        // Line number of the source of the relation
        public int FromLineNum { get; set; }

        // Line number of the target of the relation
        public int ToLineNum { get; set; }

        // Path between 2 operations
        public int Distance { get; set; }
    }
}
