/*
 * Declares a pick order as a header with nested collections. There are required items, then picked
 * items whose attribute names IPickOrderRequiredItems as parent, then bin allocations whose
 * attribute names IPickOrderPickedItems as parent. Each child points back to its parent line
 * through a field marked with ParentKey U_LineNum. The header also declares
 * GetCreatedDocumentReferences, which returns a List of DocRef. The file adds the PF_LplOutType
 * enum used by the licence relations lines, and an internal interface with GetOutputDocumentTypes.
 */
using System;
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Actions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "PickOrder", ObjectCode = "CT_PF_PickOrder", TableName = "@CT_PF_OPOR", ExcludedHttpMethods = "DELETE")]
    public interface IPickOrder : IUDOBean
    {

        [AppEngineProperty( IsMasterKey = true)]
        int DocEntry { get; }
        int DocNum { get; }
        int Period { get; }
        int Instance { get; }
        int Series { get; set; }
        string Handwrtten { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        string Status { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// <summary>
        /// U_Date, U_Remarks, U_Employee, U_Ref2 and U_Status carry Priority 1 to 5 in that order;
        /// GetCreatedDocumentReferences sits among them without an attribute.
        /// </summary>
        [AppEngineProperty( Priority = 1)]
        DateTime U_Date { get; set; }
        [AppEngineProperty( Priority = 2)]
        string U_Remarks { get; set; }
        [AppEngineProperty( Priority = 3)]
        int U_Employee { get; set; }
        [AppEngineProperty( Priority = 4)]
        string U_Ref2 { get; set; }
        List<DocRef> GetCreatedDocumentReferences();
        [AppEngineProperty( Priority = 5)]
        PickStatus U_Status { get; set; }
        /// <summary>
        /// These three DS_ members are get-only strings with no ignore attribute, unlike the DS_
        /// members of the required-items line.
        /// </summary>
        string DS_SeriesName { get; }
        string DS_UserCode { get; }
        string DS_UserName { get; }

        IPickOrderRequiredItems RequiredItems { get; }
        IPickOrderPickedItems PickedItems { get; }
        /// <summary>
        /// Marked Obsolete, so any reference to Relations draws a warning.
        /// </summary>
        [Obsolete]
        IPickOrderRelations Relations { get; }
        /// <summary>
        /// The header's BinAllocations collection is marked ignored, while each required-items line
        /// has its own get-only string that is also named BinAllocations.
        /// </summary>
        [AppEnginePropertyIgnore]
        IPickOrderBinAllocations BinAllocations { get; }
    }

    [AppEngineUDOChildBean(Parent = "IPickOrderPickedItems", ObjectCode = "CT_PF_POR5_Code")]
    public interface IPickOrderBinAllocations : IUDOChildBean, IEnumerable<IPickOrderBinAllocations>
    {
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        int U_BinAbsEntry { get; set; }
        double U_Quantity { get; set; }
        /// <summary>
        /// Points the allocation to its picked-items line through ParentKey U_LineNum, the parent
        /// named in the interface attribute.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_SnAndBnLine { get; set; }

        string BinCode { get; }
    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_POR4_Code")]
    public interface IPickOrderLicenceRelations : IUDOChildBean, IEnumerable<IPickOrderLicenceRelations>
    {
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_LplCode { get; set; }
        /// <summary>
        /// U_Type uses the PF_LplOutType enum declared at the end of this file.
        /// </summary>
        PF_LplOutType U_Type { get; set; }
        YesNoType U_Closed { get; set; }
    }

    /// <summary>
    /// With IPickOrderRequiredItems as parent, these lines sit under required-items lines rather
    /// than directly under the header.
    /// </summary>
    [AppEngineUDOChildBean(Parent = "IPickOrderRequiredItems", ObjectCode = "CT_PF_POR2_Code")]
    public interface IPickOrderPickedItems : IUDOChildBean, IEnumerable<IPickOrderPickedItems>
    {
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        int U_LicPlateItemCode { get; set; }
        string U_Issued { get; set; }
        int U_SnSysNumber { get; set; }
        string U_SnDistNumber { get; set; }
        string U_SnMnfNumber { get; set; }
        string U_SnLotNumber { get; set; }
        string U_BnDistNumber { get; set; }
        double U_Quantity { get; set; }
        string U_LplCode { get; set; }
        string U_LplsPath { get; set; }
        /// <summary>
        /// Holds the number of the parent required-items line through ParentKey U_LineNum.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_ReqItmLn { get; set; }
        string DS_ItemName { get; }
        bool DS_IsLicensePlate { get; }
    }

    public interface IPickOrderRelations : IUDOChildBean, IEnumerable<IPickOrderRelations>
    {
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        int U_ReqItemLineNo { get; set; }
        int U_PickItemLineNo { get; set; }
    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_POR1_Code")]
    public interface IPickOrderRequiredItems : IUDOChildBean, IEnumerable<IPickOrderRequiredItems>
    {
        /// <summary>
        /// SerialNumbers and BatchNumbers are marked Obsolete, so reading either draws a warning.
        /// </summary>
        [Obsolete]
        ISerialNumbers SerialNumbers { get; }
        [Obsolete]
        IBatchNumbers BatchNumbers { get; }

        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_DocType { get; set; }
        string U_BPCode { get; set; }
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        double U_PlannedQty { get; set; }
        /// <summary>
        /// U_IssuedQty is both get-only and marked read-only, while U_PlannedQty and U_PickedQty
        /// can be set.
        /// </summary>
        [AppEnginePropertyReadOnly]
        double U_IssuedQty { get; }
        double U_PickedQty { get; set; }
        /// <summary>
        /// U_WhsQty is marked ignored but still has a setter.
        /// </summary>
        [AppEnginePropertyIgnore]
        double U_WhsQty { get; set; }
        string U_SrcWhsCode { get; set; }
        string U_DstWhsCode { get; set; }
        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }
        /// <summary>
        /// U_SubRatio and U_OprCode are get-only and carry no attribute.
        /// </summary>
        double U_SubRatio { get; }
        string U_Project { get; set; }
        string U_AccCode { get; set; }
        string U_BaseType { get; set; }
        int U_BaseEntry { get; set; }
        int U_BaseLineNo { get; set; }
        int U_RefLine { get; set; }
        string U_BaseRef { get; set; }
        string U_OprCode { get; }
        [AppEnginePropertyIgnore]
        string DS_ItemName { get; }
        [AppEnginePropertyIgnore]
        string DS_BPName { get; }
        [AppEnginePropertyIgnore]
        string DS_OcrName { get; }
        [AppEnginePropertyIgnore]
        string DS_AccName { get; }
        [AppEnginePropertyIgnore]
        string DS_ItemUoM { get; }

        [AppEnginePropertyIgnore]
        string DS_OprName { get; }
        [AppEnginePropertyIgnore]
        string BinAllocations { get; }

        /// <summary>
        /// Returns a List of int. The required-items line number comes first and the DocEntry
        /// second, and both are ints, so swapping them still compiles.
        /// </summary>
        List<int> GetPickedItemsLineNumbers( int requiredItemLineNumber, int docEntry );
        void CreateDefaultBinAllocation();
    }

    /// <summary>
    /// Declared internal, so it is visible only inside this assembly; it extends UIUDOBean rather
    /// than IUDOBean.
    /// </summary>
    internal interface IUIPickOrder : UIUDOBean
    {
        List<string> GetOutputDocumentTypes();
    }

    /// <summary>
    /// Numbering starts at 1, so the enum's default value of 0 matches no member.
    /// </summary>
    public enum PF_LplOutType
    {
        Leave = 1,
        Unregister = 2
    }
}
