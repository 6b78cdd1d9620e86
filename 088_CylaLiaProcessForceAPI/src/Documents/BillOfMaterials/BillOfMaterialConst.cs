/*
 * Holds string constants naming the sections and column identifiers of a bill of materials
 * document, so other code refers to them by name instead of by literal. The sections are
 * attachments, co-products, phantoms, items, routings with their operation, resource, property,
 * input/output and relation parts, scraps and instructions. Several sections also carry
 * distribution-rule identifiers.
 */
namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// With no access modifier the class is internal, and each member is a const that the compiler
    /// copies into every use, so a changed value only takes effect where the using code is
    /// recompiled.
    /// </summary>
    class BillOfMaterialConst
    {
        public const string HEADER_DISTRIBUTIONRULE_UDS_UID = "OcrCodeHDS";
        public const string constDefaultButton = "1";
        public const string constWarehouseItemUID = "90";

        public const string ATTACHMENTS_NAME = "Attachment";

        public const string COPRODUTS_NAME = "CoProducts";
        /// <summary>
        /// The item code, item name and warehouse column identifiers repeat across co-products,
        /// phantoms, items and scraps, so a column is identified only together with its section
        /// name.
        /// </summary>
        public const string COPRODUTS_COL_ITEMCODE_UID = "col_1";
        public const string COPRODUTS_COL_ITEMNAME_UID = "col_2";
        public const string COPRODUTS_COL_WHSCODE_UID = "col_122";
        public const string COPRODUCTS_COL_DISTRIBUTIONRULE_UDS_UID = "OcrCodeCDS";
        public const string COPRODUCTS_COL_DISTRIBUTIONRULE_CFL_UID = "CFLOcrCodeC";

        public const string PHANTOMS_NAME = "Phantoms";
        /// <summary>
        /// Phantoms define no distribution-rule identifiers, unlike co-products, items and scraps.
        /// </summary>
        public const string PHANTOMS_COL_ITEMCODE_UID = "col_1";
        public const string PHANTOMS_COL_ITEMNAME_UID = "col_2";
        public const string PHANTOMS_COL_WHSCODE_UID = "col_122";

        public const string ITEMS_NAME = "Items";
        public const string ITEMS_COL_ITEMCODE_UID = "col_1";
        public const string ITEMS_COL_ITEMNAME_UID = "col_2";
        public const string ITEMS_COL_WHSCODE_UID = "col_122";
        public const string ITEMS_COL_DISTRIBUTIONRULE_UDS_UID = "OcrCodeIDS";
        public const string ITEMS_COL_DISTRIBUTIONRULE_CFL_UID = "CFLOcrCodeI";

        public const string ROUTINGS_NAME = "Routings";
        public const string ROUTING_OPERATIONS_NAME = "RtgOperations";
        public const string ROUTING_OPERATIONS_RESOURCES = "RtgOprResource";
        public const string ROUTING_OPERATION_RESOURCE_PROPERTIES = "RtgOprRscPrp";
        public const string ROUTING_OPERTATION_PROPERTIES = "RtgOprProperties";
        public const string ROUTIG_OPERATION_INPUT_OUTPUT = "RtgOprInOut";
        public const string ROUTING_OPERATION_INPUT_OUTPUT_PROPERTIES = "RtgOprIOPrp";
        public const string ROUTIG_OPERATION_RELATIONS = "operRelations";
        public const string OPERATIONBIND_NAME = "OperBind";

        public const string SCRAPS_NAME = "Scraps";
        public const string SCRAPS_COL_ITEMCODE_UID = "col_1";
        public const string SCRAPS_COL_ITEMNAME_UID = "col_2";
        public const string SCRAPS_COL_WHSCODE_UID = "col_122";
        public const string SCRAPS_COL_DISTRIBUTIONRULE_UDS_UID = "OcrCodeSDS";
        public const string SCRAPS_COL_DISTRIBUTIONRULE_CFL_UID = "CFLOcrCodeS";

        public const string INSTRUCTIONS_NAME = "Instructions";
    }
}
