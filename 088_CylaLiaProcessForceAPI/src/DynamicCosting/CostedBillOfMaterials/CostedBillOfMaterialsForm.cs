/*
 * Collects the string identifiers that tie code to the costed bill of materials form: its form
 * type, the path of its XML layout, the unique IDs of header controls, the matrix and its columns,
 * the data table and its columns, the header user data sources, and one context menu entry. The
 * class holds only constants and has no behaviour, so the compiler cannot catch a value that
 * differs from the layout. Matrix columns and data table columns reuse the same strings, so each
 * can be matched to the other by name.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.UI;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    /// <summary>
    /// Nested classes follow the form's structure: Controls for item IDs, DataSources for the data
    /// table and header sources, ContextMenu for menu entries. Every value inside them is at most
    /// ten characters long.
    /// </summary>
    internal class CostedBillOfMaterialsForm
    {
        /// <summary>
        /// FormId below is this same text plus a trailing underscore, so the two are easy to swap
        /// by mistake when editing.
        /// </summary>
        public const string FormType = "CT_PF_CstdBlMts";
        /// <summary>
        /// Relative path with forward slashes to the layout file. A control ID here that this
        /// layout does not declare cannot be found by that ID.
        /// </summary>
        public const string FormXmlPath = "UI/Forms/Custom/Costing/CostedBillOfMaterials/CT_PF_CostedBillOfMaterialsForm.xml";
        public const string FormId = "CT_PF_CstdBlMts_";


        /// <summary>
        /// Unique IDs of the form's items. Most header fields come as a group: a label (Lbl),
        /// sometimes a link button (Lnk), and an input that is an edit text (Tbx), combo box (Cmb),
        /// check box (Cbx) or radio button (Rd).
        /// </summary>
        internal class Controls
        {
            /// <summary>
            /// OK and Cancel use the bare numeric IDs "1" and "2", unlike the descriptive IDs used
            /// everywhere else.
            /// </summary>
            public const string OkButton = "1";
            public const string CancelButton = "2";

            public const string RefreshButton = "RefreshBtn";

            public const string ExpandAllButton = "ExpAllBtn";
            public const string CollapseAllButton = "ColAllBtn";

            public const string ItemCodeStaticText = "ItmCodeLbl";
            public const string ItemCodeLinkButton = "ItmCodeLnk";
            public const string ItemCodeEditText = "ItmCodeTbx";

            public const string ItemNameStaticText = "ItmNameLbl";
            public const string ItemNameEditText = "ItmNameTbx";

            public const string RevisionCodeStaticText = "RevCodeLbl";
            public const string RevisionCodeLinkButton = "RevCodeLnk";
            public const string RevisionCodeComboBox = "RevCodeCmb";

            public const string CostCategoryCodeStaticText = "CostCatLbl";
            public const string CostCategoryCodeLinkButton = "CostCatLnk";
            public const string CostCategoryCodeComboBox = "CostCatCmb";

            public const string WarehouseCodeStaticText = "WhsCodeLbl";
            public const string WarehouseCodeLinkButton = "WhsCodeLnk";
            public const string WarehouseCodeComboBox = "WhsCodeCmb";

            /// <summary>
            /// BatSizeTbx and OrgBSizTbx are separate boxes, matching the separate BatchSize and
            /// OrgBtcSize header sources.
            /// </summary>
            public const string BatchSizeStaticText = "BatSizeLbl";
            public const string BatchSizeEditText = "BatSizeTbx";

            public const string RoutingStaticText = "RoutingLbl";
            public const string RoutingLinkButton = "RoutingLnk";
            public const string RoutingComboBox = "RoutingCmb";

            /// <summary>
            /// Each of the four cost groups (material, resources, fixed and variable overhead) has
            /// a label, a value box and a percentage box. The percentage IDs shorten the group to
            /// one letter, as TcMPrTbx for material.
            /// </summary>
            public const string TcMaterialStaticText = "TcMatLbl";
            public const string TcMaterialEditText = "TcMatTbx";
            public const string TcMaterialPercentageEditText = "TcMPrTbx";

            public const string TcResourcesStaticText = "TcResLbl";
            public const string TcResourcesEditText = "TcResTbx";
            public const string TcResourcesPercentageEditText = "TcRPrTbx";

            public const string TcFixedOverHeadStaticText = "TcFixLbl";
            public const string TcFixedOverHeadEditText = "TcFixTbx";
            public const string TcFixedOverHeadPercentageEditText = "TcFPrTbx";

            public const string TcVariableOverHeadStaticText = "TcVarLbl";
            public const string TcVariableOverHeadEditText = "TcVarTbx";
            public const string TcVariableOverHeadPercentageEditText = "TcVPrTbx";

            /// <summary>
            /// The total row has only a label and a value box, with no percentage box.
            /// </summary>
            public const string TcTotalStaticText = "TcTotLbl";
            public const string TcTotalEditText = "TcTotTbx";

            public const string TotalValueStaticText = "TotValLbl";
            public const string TotalValueEditText = "TotValTbx";

            public const string OriginalBatchSizeStaticText = "OrgBSizLbl";
            public const string OriginalBatchSizeEditText = "OrgBSizTbx";

            /// <summary>
            /// The four symbol labels are numbered only and are not tied to a cost group by name.
            /// </summary>
            public const string Symbol1StaticText = "Sym1Lbl";
            public const string Symbol2StaticText = "Sym2Lbl";
            public const string Symbol3StaticText = "Sym3Lbl";
            public const string Symbol4StaticText = "Sym4Lbl";

            /// <summary>
            /// Dynamic and static calculation each have their own radio button, while the header
            /// sources hold a single CalcType value for both.
            /// </summary>
            public const string DynamicCalculationsStaticText = "DynamicLbl";
            public const string DynamicCalculationsRadioButton = "DynamicRd";

            public const string StaticCalculationsStaticText = "StaticLbl";
            public const string StaticCalculationsRadioButton = "StaticRd";

            /// <summary>
            /// Four option check boxes, each with its own label and its own header source (UseReal,
            /// UseFGBS, UseOCPC, UseOSCC).
            /// </summary>
            public const string UseRealRawMaterialsCostsStaticText = "UseRealLbl";
            public const string UseRealRawMaterialsCostsCheckBox = "UseRealCbx";

            public const string UseFinalGoodBatchSizeStaticText = "UseFGBSLbl";
            public const string UseFinalGoodBatchSizeCheckBox = "UseFGBSCbx";

            public const string UseOwnCoproductsCostsStaticText = "UseOCPCLbl";
            public const string UseOwnCoproductsCostsCheckBox = "UseOCPCCbx";

            public const string UseOwnScrapCostsStaticText = "UseOSCCLbl";
            public const string UseOwnScrapCostsCheckBox = "UseOSCCCbx";


            /// <summary>
            /// The matrix and its column IDs. Each column's value equals the value of the
            /// same-named column in DataSources.DataTables.Data.Columns, so keep the two lists in
            /// step.
            /// </summary>
            internal class Data
            {
                public const string Matrix = "DataMtx";

                internal class Columns
                {
                    /// <summary>
                    /// RowNo, Collapsed, Hidden, Guid, ParGuid and Type hold row bookkeeping rather
                    /// than costs. Several share names with the IsCollapsed, IsHidden, Guid and
                    /// ParentGuid properties of BaseData.
                    /// </summary>
                    public const string RowNo = "RowNo";
                    public const string IsCollapsed = "Collapsed";
                    public const string IsHidden = "Hidden";
                    public const string Guid = "Guid";
                    public const string ParentGuid = "ParGuid";
                    public const string Type = "Type";
                    public const string ItemCode = "ItemCode";
                    public const string ItemName = "ItemName";
                    public const string RevisionCode = "RevCode";
                    public const string WarehouseCode = "WhsCode";
                    public const string Quantity = "Quantity";

                    /// <summary>
                    /// Costs come in four sets with the prefixes Atl, Ll, Ca and Tc, each split
                    /// into material, resources, fixed overhead, variable overhead and a total.
                    /// Adding a cost element therefore means a column in each set here and in the
                    /// data table.
                    /// </summary>
                    public const string AtlMaterial = "AtlMat";
                    public const string AtlResources = "AtlRes";
                    public const string AtlFixedOverHead = "AtlFix";
                    public const string AtlVariableOverHead = "AtlVar";
                    public const string AtlTotal = "AtlTotal";

                    public const string LlMaterial = "LlMat";
                    public const string LlResources = "LlRes";
                    public const string LlFixedOverHead = "LlFix";
                    public const string LlVariableOverHead = "LlVar";
                    public const string LlTotal = "LlTotal";

                    public const string CaMaterial = "CaMat";
                    public const string CaResources = "CaRes";
                    public const string CaFixedOverHead = "CaFix";
                    public const string CaVariableOverHead = "CaVar";
                    public const string CaTotal = "CaTotal";

                    public const string TcMaterial = "TcMat";
                    public const string TcResources = "TcRes";
                    public const string TcFixedOverHead = "TcFix";
                    public const string TcVariableOverHead = "TcVar";
                    public const string TcTotal = "TcTotal";
                    /// <summary>
                    /// TotalValue sits outside the Tc set. BaseData.TotalValue reads it from the
                    /// costing's TcTotal.
                    /// </summary>
                    public const string TotalValue = "TotalValue";
                }
            }
        }

        /// <summary>
        /// Names of the form's data table and of its header user data sources.
        /// </summary>
        internal class DataSources
        {
            internal class DataTables
            {
                internal class Data
                {
                    /// <summary>
                    /// Its column list is the matrix column list plus InvQty.
                    /// </summary>
                    public const string DataTable = "DataDt";

                    internal class Columns
                    {
                        public const string RowNo = "RowNo";
                        public const string IsCollapsed = "Collapsed";
                        public const string IsHidden = "Hidden";
                        public const string Guid = "Guid";
                        public const string ParentGuid = "ParGuid";
                        public const string Type = "Type";
                        public const string ItemCode = "ItemCode";
                        public const string ItemName = "ItemName";
                        public const string RevisionCode = "RevCode";
                        public const string WarehouseCode = "WhsCode";
                        public const string Quantity = "Quantity";
                        /// <summary>
                        /// This is the only data table column with no matrix counterpart, so
                        /// Controls.Data.Columns has no ID for it.
                        /// </summary>
                        public const string InventoryQuantity = "InvQty";

                        public const string AtlMaterial = "AtlMat";
                        public const string AtlResources = "AtlRes";
                        public const string AtlFixedOverHead = "AtlFix";
                        public const string AtlVariableOverHead = "AtlVar";
                        public const string AtlTotal = "AtlTotal";

                        public const string LlMaterial = "LlMat";
                        public const string LlResources = "LlRes";
                        public const string LlFixedOverHead = "LlFix";
                        public const string LlVariableOverHead = "LlVar";
                        public const string LlTotal = "LlTotal";

                        public const string CaMaterial = "CaMat";
                        public const string CaResources = "CaRes";
                        public const string CaFixedOverHead = "CaFix";
                        public const string CaVariableOverHead = "CaVar";
                        public const string CaTotal = "CaTotal";

                        public const string TcMaterial = "TcMat";
                        public const string TcResources = "TcRes";
                        public const string TcFixedOverHead = "TcFix";
                        public const string TcVariableOverHead = "TcVar";
                        public const string TcTotal = "TcTotal";
                        public const string TotalValue = "TotalValue";
                    }
                }
            }

            internal class UserDataSources
            {
                /// <summary>
                /// Header source names are not the control IDs. For example, the cost category is
                /// CstCatCode here but CostCatCmb on the form, so look each one up separately.
                /// </summary>
                internal class Header
                {
                    public const string ItemCode = "ItemCode";
                    public const string ItemName = "ItemName";
                    public const string RevisionCode = "RevCode";
                    public const string CostCategoryCode = "CstCatCode";
                    public const string WarehouseCode = "WhsCode";
                    public const string BatchSize = "BatchSize";
                    public const string OriginalBatchSize = "OrgBtcSize";
                    public const string RoutingCode = "RtgCode";
                    public const string CalculationType = "CalcType";
                    public const string UseRealRawMaterialCosts = "UseReal";
                    public const string UseFinalGoodBatchSize = "UseFGBS";
                    public const string UseOwnCoproductsCosts = "UseOCPC";
                    public const string UseOwnScrapCosts = "UseOSCC";

                    /// <summary>
                    /// The value does not always follow the constant name. TcResources is
                    /// "TcResource", and the overhead values are "TcFixed" and "TcVariable", so
                    /// always use the constant rather than retyping the text.
                    /// </summary>
                    public const string TcMaterial = "TcMaterial";
                    public const string TcResources = "TcResource";
                    public const string TcFixedOverHead = "TcFixed";
                    public const string TcVariableOverHead = "TcVariable";
                    public const string TcTotal = "TcTotal";
                    public const string TotalValue = "TotalValue";
                    /// <summary>
                    /// Percentages exist only for the four cost groups and not for TcTotal,
                    /// matching the form, which has no total percentage box.
                    /// </summary>
                    public const string TcMaterialPercentage = "TcMatPrc";
                    public const string TcResourcesPercentage = "TcResPrc";
                    public const string TcFixedOverHeadPercentage = "TcFixPrc";
                    public const string TcVariableOverHeadPercentage = "TcVarPrc";
                }
            }
        }

        /// <summary>
        /// ShowAllCol is the only context menu entry defined.
        /// </summary>
        internal class ContextMenu
        {
            public const string ShowAllColumns = "ShowAllCol";
        }
    }
}
