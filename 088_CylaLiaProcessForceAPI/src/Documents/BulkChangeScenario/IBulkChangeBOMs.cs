/*
 * Declares the child rows of a bulk change scenario: the bills of materials it touches, and the
 * item and operation lines to add, change or delete in them. IBulkChangeItems and
 * IBulkChangeOperations both implement IBulkChangeChilds, so shared code can read and set their
 * BC-prefixed fields (base line, BOM code, BOM item, revision, changed fields, and the selected,
 * new and to-delete flags) on either kind of row. Beyond those fields, each row repeats the U_
 * fields of the bill-of-material line it stands for.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    //CT_PF_BCS3
    [AppEngineUDOChildBean]
    public interface IBulkChangeBOMs : IUDOChildBean, IEnumerable<IBulkChangeBOMs>
    {
        /// <summary>
        /// Every row interface here marks Code, LineId, Object and LogInst as ignored.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_BOMCode { get; set; }

        string U_ItemCode { get; set; }

        string U_Revision { get; set; }

        /// <summary>
        /// U_Selected and U_NewRevision both declare No as their default value.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        YesNoType U_Selected { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_NewRevision { get; set; }

        string U_NewRevCode { get; set; }

        /// <summary>
        /// This uses the item-details RevisionStatus, not the BulkChangeRevisionStatus enum
        /// declared for this scenario.
        /// </summary>
        Documents.ItemDetails.RevisionStatus U_NewRevStatus { get; set; }

        string DS_ItemName { get; }
    }

    //CT_PF_BCS3A
    [AppEngineUDOChildBean]
    public interface IBulkChangeItems : IUDOChildBean, IEnumerable<IBulkChangeItems>, IBulkChangeChilds
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// Component Type
        /// </summary>
        ManufacturingComponentType U_BCComponentType { get; set; }

        /// <summary>
        /// This member, the three BC BOM fields, U_BCChangedFields and the three flags below
        /// satisfy IBulkChangeChilds; U_BCComponentType, U_BCNewItemCode and U_BCNewRevision exist
        /// on item rows only.
        /// </summary>
        int U_BCBaseLineNum { get; set; }

        string U_BCBOMCode { get; set; }

        string U_BCBOMItemCode { get; set; }

        string U_BCBOMRevision { get; set; }

        string U_BCNewItemCode { get; set; }

        string U_BCNewRevision { get; set; }

        string U_BCChangedFields { get; set; }

        string DS_NewItemName { get; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCSelected { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCIsNew { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCToDelete { get; set; }

        /// <summary>
        /// From U_Sequence on, the fields match a bill-of-material item line; only U_ItemCode and
        /// U_Revision carry priorities, 2 and 3, and this interface has no priority 1.
        /// </summary>
        int U_Sequence { get; set; }

        [AppEngineProperty(Priority = 2)]
        string U_ItemCode { get; set; }
        string U_Description { get; set; }

        [AppEngineProperty(Priority = 3)]
        string U_Revision { get; set; }

        double U_Factor { get; set; }
        string U_FactorDescription { get; set; }

        /// <summary>
        /// U_Quantity, U_WhsCode and U_Yield are all marked Autogenerate, whereas the scrap rows
        /// mark only U_Yield.
        /// </summary>
        [AppEngineProperty(Autogenerate = true)]
        double U_Quantity { get; set; }

        /// <summary>
        /// U_Result and U_BatchResult have no setter, so bulk-change code cannot write them through
        /// this interface.
        /// </summary>
        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }
        string U_InventoryUoM { get; set; }

        double U_ScrapPercentage { get; set; }

        string U_IssueType { get; set; }
        string U_Remarks { get; set; }

        [AppEngineProperty(Autogenerate = true)]
        string U_WhsCode { get; set; }

        double U_Price { get; set; }
        int U_PriceList { get; set; }
        string U_Currency { get; set; }

        string U_OccrCode { get; set; }

        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }

        string U_Project { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM1
        /// </summary>
        YesNoType U_SubRecepitItem { get; set; }

        string DS_ItemName { get; }

        [AppEngineProperty(Autogenerate = true)]
        double U_Yield { get; set; }
    }

    //CT_PF_BCS3C
    [AppEngineUDOChildBean]
    public interface IBulkChangeOperations : IUDOChildBean, IEnumerable<IBulkChangeOperations>, IBulkChangeChilds
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// These are the same shared change-tracking members as on item rows, so code written
        /// against IBulkChangeChilds handles both kinds of row.
        /// </summary>
        int U_BCBaseLineNum { get; set; }

        string U_BCBOMCode { get; set; }

        string U_BCBOMItemCode { get; set; }

        string U_BCBOMRevision { get; set; }

        string U_BCNewOprCode { get; set; }

        string U_BCChangedFields { get; set; }

        string DS_NewOperationName { get; }

        string DS_RtgName { get; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCSelected { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCIsNew { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_BCToDelete { get; set; }

        /// <summary>
        /// From U_RtgCode on, the fields mirror IBillOfMaterialRoutingOperations but leave out
        /// U_BomCode, U_RevCode, U_Rounding and the phantom fields, and they carry no priorities;
        /// U_HasRelations, settable there, is read-only here.
        /// </summary>
        string U_RtgCode { get; set; }

        int U_RtgOprCode { get; }

        string U_OprCode { get; set; }

        int U_OprSequence { get; set; }

        int U_OprOverlayId { get; set; }

        string U_OprOverlayCode { get; set; }

        double U_OprOverlayQty { get; set; }

        string U_Remarks { get; set; }

        YesNoType U_IgnoreYield { get; set; }

        YesNoType U_HasRelations { get; }

        string U_TestProtocolNo { get; set; }

        YesNoType U_QCActive { get; set; }

        YesNoType U_ForceExecOrder { get; set; }

        OperationRelationType U_RelationType { get; set; }

        string OperationNameDS { get; }
    }

    /// <summary>
    /// This is the contract shared by item and operation rows; each of them declares matching
    /// members, which implement it implicitly.
    /// </summary>
    public interface IBulkChangeChilds
    {
        /// <summary>
        /// Base Line Num corresponds 
        /// to (CT_PF_BCS3A / CT_PF_BCS3C . U_BCBaseLineNum => CT_PF_BOM1.U_BaseLine OR  CT_PF_BOM12.U_RtgOprCode)
        /// or CT_PF_BCS3B . U_BCOperationLineNum => CT_PF_BOM16.U_RscCode
        /// </summary>
        int U_BCBaseLineNum { get; set; }

        string U_BCBOMCode { get; set; }

        string U_BCBOMItemCode { get; set; }

        string U_BCBOMRevision { get; set; }

        string U_BCChangedFields { get; set; }

        YesNoType U_BCSelected { get; set; }

        YesNoType U_BCIsNew { get; set; }

        YesNoType U_BCToDelete { get; set; }
    }
}
