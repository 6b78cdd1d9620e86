/*
 * Holds the names of a manufacturing order's child collections as string constants, so other code
 * spells each name the same way.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Const values are copied into referring code when it is compiled, so changing one means
    /// rebuilding the code that uses it.
    /// </summary>
    class ManufacturingOrderConst
    {
        public const string COPRODUTS_NAME = "CoProducts";
        public const string DOCUMENTS_NAME = "Documents";
        public const string ITEMS_NAME = "Items";
        public const string PHANTOMS_NAME = "Phantoms";
        public const string SALEORDERS_NAME = "SalesOrd";
        public const string SCRAPS_NAME = "Scraps";
        public const string ROUTINGS_NAME = "Routings";
        public const string ROUTING_OPERATIONS_NAME = "Operation";
        public const string ROUTING_OPERATIONS_RESOURCES = "RtgOprResource";
        public const string ROUTING_OPERATION_RELATIONS = "OprRel";
        public const string ROUTING_OPERATION_RESOURCE_PROPERTIES = "RtgOprRscPrp";
        public const string ROUTING_OPERTATION_PROPERTIES = "RtgOprProperties";
        public const string ROUTING_OPERATION_INPUT_OUTPUT = "RtgOprInOut";
        public const string ROUTING_OPERATION_INPUT_OUTPUT_PROPERTIES = "RtgOprIOPrp";
        public const string OPERATION_TIMES = "OperationTimes";
        public const string ATTACHMENTS = "Attchmts";
    }
}
