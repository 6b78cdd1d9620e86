/*
 * Declares the bill of materials contract: a header record keyed by a get-only Code, with item,
 * revision, quantity, cost and formula fields, and a tree of child row collections for items,
 * co-products, scraps, phantoms, attachments and routings. Routing rows nest further: input/output
 * rows name IBillOfMaterialRoutingOperations as their Parent, and their property rows name the
 * input/output rows, linked through ParentKey attributes on routing code, routing operation code
 * and operation code. The header also declares a synchronization call in two overloads and two
 * quantity helpers keyed by routing operation or base line.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "BillOfMaterial", TableName = "@CT_PF_OBOM", ObjectCode = "CT_PF_OBOMCode")]
    public interface IBillOfMaterial : IExtendedUDO
    {        
        /// <summary>
        /// Takes the same pair of values that the header holds in U_ItemCode and U_Revision.
        /// </summary>
        int GetByItemCodeAndRevision(string itemCode, string revision);
        /// <summary>
        /// Marked Obsolete; the overload below takes the token first, followed by an optional flag.
        /// </summary>
        [Obsolete]
        void SynchronizeSAPBOM(bool success,string token);
        /// <summary>
        /// ignoreSettingInGS defaults to false; as a C# optional parameter, that default is copied
        /// into each caller when the caller is built, so changing it affects only rebuilt callers.
        /// </summary>
        void SynchronizeSAPBOM(string token, bool ignoreSettingInGS = false);

        #region Fields

        /// <summary>
        /// Unlike the batch template's Code, this master key has no setter, so it cannot be
        /// assigned through this interface.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        /// <summary>
        /// The four create and update stamps and DataSource carry AppEnginePropertyIgnore while
        /// staying readable.
        /// </summary>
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
        /// Marked Required and given Priority 2; no header field carries Priority 1.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 2, Required = true)]
        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        /// <summary>
        /// Settable, but marked AppEnginePropertyIgnore like the audit stamps.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_Browser { get; set; }

        string U_InventoryUoM { get; set; }

        string U_Revision { get; set; }

        double U_Quantity { get; set; }

        double U_Factor { get; set; }

        /// <summary>
        /// Marked Autogenerate, as are U_WhsCode, U_Quantity and U_Yield on item rows.
        /// </summary>
        [AppEnginePropertyAttribute(Autogenerate = true)]
        string U_WhsCode { get; set; }

        string U_OccrCode { get; set; }

        /// <summary>
        /// Cost Center. Also on items.
        /// </summary>
        string U_OcrCode { get; set; }

        /// <summary>
        /// U_OcrCode2 to U_OcrCode5 extend U_OcrCode with the same string type; U_OccrCode above is
        /// a separate field.
        /// </summary>
        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }

        string U_Project { get; set; }

        string U_BpCode { get; set; }

        double U_Price { get; set; }

        int U_PriceList { get; set; }

        string U_Currency { get; set; }

        double U_Yield { get; set; }

        /// <summary>
        /// TotalQuantity has no U_ prefix and no setter, unlike U_Quantity, so it cannot be
        /// assigned directly.
        /// </summary>
        double TotalQuantity { get; }

        ProductionType U_ProdType { get; set; }

        #endregion

        #region Child Tables

        /// <summary>
        /// The eight collections down to RoutingOperationResources have setters; the five after
        /// them are get-only.
        /// </summary>
        IBillOfMaterialItems Items { get; set; }

        IBillOfMaterialCoProducts CoProducts { get; set; }

        IBillOfMaterialScraps Scraps { get; set; }

        IBillOfMaterialPhantoms Phantoms { get; set; }
        
        IBillOfMaterialAttachments Attachments { get; set; }

        IBillOfMaterialRouting Routings { get; set; }

        IBillOfMaterialRoutingOperations RoutingOperations { get; set; }

        IBillOfMaterialRoutingOperationResources RoutingOperationResources { get; set; }

        IBillOfMaterialRoutingOperationProperties RoutingOperationProperties { get; }

        IBillOfMaterialRoutingOperationResourceProperties RoutingsOperationResourceProperties { get; }

        IBillOfMaterialRoutingOperationInputOutput RoutingsOperationInputOutput { get; }

        IBillOfMaterialRoutingOperationInputOutputProperties RoutingsOperationInputOutputProperties { get; }

        IBillOfMaterialRoutingOperationRelations RoutingsOperationRelation { get; }
        #endregion

        double U_BatchSize { get; set; }

        string DS_ItemName { get; }

        string U_Remarks { get; set; }

        /// <summary>
        /// U_YieldFormula, U_ItemFormula, U_ScrapFormula and U_CoproductFormula sit beside the
        /// U_Formula string on each item, co-product and phantom row.
        /// </summary>
        string U_YieldFormula { get;  set; }

        string U_ItemFormula { get; set; }

        string U_ScrapFormula { get; set; }

        string U_CoproductFormula { get;  set; }

        string U_Instructions { get;  set; }

        string Guid { get; set; }        

        #region Methods

        /// <summary>
        /// Its two arguments match the string U_RtgCode and int U_RtgOprCode keys used on the
        /// routing input/output rows.
        /// </summary>
        double GetCalculationQuantity(string rtgCode, int rtgOprCode);

        /// <summary>
        /// itemType is a string, while U_ItemType on input/output rows is a
        /// ManufacturingComponentType, so a caller holding that enum must convert it; baseLine is
        /// an int, like U_BaseLine.
        /// </summary>
        double GetFullQuantityOfMOComponent(string itemType, int baseLine);

        #endregion
    }
    /// <summary>
    /// Attachment rows reuse the header's ObjectCode, CT_PF_OBOMCode, and name table CT_PF_BOM7.
    /// BaseBillOfMaterial gives each row a settable reference of the header type.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_OBOMCode", TableName = "CT_PF_BOM7")]
    public interface IBillOfMaterialAttachments : IUDOChildBean, IEnumerable<IBillOfMaterialAttachments>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        /// <summary>
        /// LineId and LogInst are not ignored here, unlike on every other child row in this file,
        /// while Code and Object are ignored.
        /// </summary>
        int LineId { get; }
        
        [AppEnginePropertyIgnore]
        string Object { get; }

        int LogInst { get; }


        string U_FullPath { get; set; }

        string U_AttPath { get; set; }

        string U_AttFileName { get; set; }

        DateTime U_AttDate { get; set; }
              
        IBillOfMaterial BaseBillOfMaterial { get; set; }

        #endregion

    }
    /// <summary>
    /// Co-product rows carry Priority 1, 2 and 3 on U_Sequence, U_ItemCode and U_Revision
    /// respectively.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_BOM3_CODE")]
    public interface IBillOfMaterialCoProducts : IUDOChildBean, IEnumerable<IBillOfMaterialCoProducts>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }
        
        [AppEnginePropertyAttribute(Priority = 1)]
        int U_Sequence { get; set; }

        [AppEnginePropertyAttribute(Priority = 2)]
        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        [AppEnginePropertyAttribute(Priority = 3)]
        string U_Revision { get; set; }

        double U_Factor { get; set; }

        string U_FactorDescription { get; set; }

        double U_Quantity { get; set; }

        /// <summary>
        /// U_Result and U_BatchResult are get-only, so among the quantity fields only U_Factor,
        /// U_Quantity and U_Formula are settable.
        /// </summary>
        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }

        string U_InventoryUoM { get; set; }

        string U_IssueType { get; set; }

        string U_Remarks { get; set; }

        string U_WhsCode { get; set; }

        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }

        string U_Project { get; set; }

        double U_CostPrcnt { get; set; }

        /// <summary>
        /// U_CostType and U_CostPrcnt appear only on co-product rows in this file.
        /// </summary>
        CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType U_CostType { get; set; }

        /// <summary>
        /// Get-only and also marked AppEnginePropertyReadOnly; the DS_ItemName on item and phantom
        /// rows lacks that attribute.
        /// </summary>
        [AppEnginePropertyReadOnly]
        string DS_ItemName { get; }

        [AppEnginePropertyAttribute(Autogenerate = true)]
        double U_Yield { get; set; }

        #endregion
    }
    /// <summary>
    /// Item rows follow the same Priority 1 to 3 layout as co-product rows. They add a scrap
    /// percentage, pricing, a bin code and a YesNoType U_SubRecepitItem flag.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_BOM1_CODE")]
    public interface IBillOfMaterialItems : IUDOChildBean, IEnumerable<IBillOfMaterialItems>
    {

        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEnginePropertyAttribute(Priority = 1)]
        int U_Sequence { get; set; }

        [AppEnginePropertyAttribute(Priority = 2)]
        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        [AppEnginePropertyAttribute(Priority = 3)]
        string U_Revision { get; set; }

        double U_Factor { get; set; }

        string U_FactorDescription { get; set; }

        /// <summary>
        /// Here U_Quantity, U_WhsCode and U_Yield are all Autogenerate; on co-product rows, only
        /// U_Yield is.
        /// </summary>
        [AppEnginePropertyAttribute(Autogenerate = true)]
        double U_Quantity { get; set; }

        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }

        string U_InventoryUoM { get; set; }

        double U_ScrapPercentage { get; set; }

        string U_IssueType { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyAttribute(Autogenerate = true)]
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

        YesNoType U_SubRecepitItem { get; set; }

        string DS_ItemName { get; }

        [AppEnginePropertyAttribute(Autogenerate = true)]
        double U_Yield { get; set; }

        string U_BinCode { get; set; }
        #endregion
    }
    /// <summary>
    /// Phantom rows set a Priority only on U_ItemCode, and both U_Revision and RevisionName are
    /// marked AppEnginePropertyIgnore.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_BOM5_CODE")]
    public interface IBillOfMaterialPhantoms : IUDOChildBean, IEnumerable<IBillOfMaterialPhantoms>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        int U_Sequence { get; set; }

        [AppEnginePropertyAttribute(Priority = 2)]
        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        string U_Remarks { get; set; }

        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }

        double U_Factor { get; set; }

        double U_Quantity { get; set; }

        [AppEnginePropertyIgnore]
        string U_Revision { get; set; }

        string U_FactorDescription { get; set; }

        string U_InventoryUoM { get; set; }

        /// <summary>
        /// Not from DataBase Connected with U_Revision
        /// </summary>
        [AppEnginePropertyIgnore]
        string RevisionName { get; set; }

        string DS_ItemName { get; }

        #endregion
    }
    /// <summary>
    /// Routing rows hold a settable U_RtgCode, two string default flags, and a U_ValidF to U_ValidT
    /// DateTime pair. U_BomCode and U_RevCode are get-only and ignored.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_BOM11_CODE")]
    public interface IBillOfMaterialRouting : IUDOChildBean, IEnumerable<IBillOfMaterialRouting>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        string U_RtgCode { get; set; }

        string U_IsDefault { get; set; }

        string U_IsRollUpDefault { get; set; }

        string U_Remarks { get; set; }

        string RtgNameDS { get; }

        int U_NextRtgOprCode { get; }

        string U_TechInstructions { get; set; }

        DateTime U_ValidF { get; set; }

        DateTime U_ValidT { get; set; }

        #endregion
    }
    /// <summary>
    /// Input/output rows name IBillOfMaterialRoutingOperations as Parent. They map U_RtgCode,
    /// U_RtgOprCode and U_OprCode each to a ParentKey naming a column of the same name.
    /// </summary>
    [AppEngineUDOChildBean(Parent = "IBillOfMaterialRoutingOperations", ObjectCode = "CT_PF_BOM14_CODE")]
    public interface IBillOfMaterialRoutingOperationInputOutput : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationInputOutput>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = "U_RtgCode")]
        string U_RtgCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = "U_RtgOprCode")]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 4, ParentKey = "U_OprCode")]
        string U_OprCode { get; set; }

        /// <summary>
        /// U_IOOprCode is get-only here, but it is settable on the property rows, which use it as
        /// their ParentKey.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 5)]
        int U_IOOprCode { get; }

        [AppEnginePropertyAttribute(Priority = 6)]
        string U_ItemCode { get; set; }

        ItemDirection U_Direction { get; set; }
       
        /// <summary>
        /// Shares Priority 6 with U_ItemCode; U_Direction, which sits between them, carries no
        /// Priority.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 6)]
        ManufacturingComponentType U_ItemType { get; set; }

        [AppEnginePropertyAttribute(Priority = 7)]
        int U_BaseLine { get; set; }

        YesNoType U_InTimeCalc { get; set; }

        double U_Quantity { get; set; }

        double U_Ratio { get; set; }
        
        #endregion
    }
    /// <summary>
    /// Property rows of an input/output row extend the ParentKey chain with U_IOOprCode. U_OprCode
    /// is settable but carries no ParentKey or Priority here.
    /// </summary>
    [AppEngineUDOChildBean(Parent = "IBillOfMaterialRoutingOperationInputOutput", ObjectCode = "CT_PF_BOM15_CODE")]
    public interface IBillOfMaterialRoutingOperationInputOutputProperties : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationInputOutputProperties>
    {
        #region Fields

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = "U_RtgCode")]
        string U_RtgCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = "U_RtgOprCode")]
        int U_RtgOprCode { get; set; }

        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5, ParentKey = "U_IOOprCode")]
        int U_IOOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 6)]
        string U_PrpCode { get; set; }

        /// <summary>
        /// U_PrpConType with U_PrpConValue and U_PrpConValueTo has the same shape, a ConditionType
        /// plus two doubles, as U_Expression with U_RangeValueFrom and U_RangeValueTo on additional
        /// batch property rows.
        /// </summary>
        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }

        #endregion
    }
}
