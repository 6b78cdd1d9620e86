namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    /// <summary>
    /// Specifies the types of items in the maintainable items catalogue.
    /// </summary>
    [EnumType(new Int32[] { 1, 2, 3, 4, 5 }, new string[] { "LN", "SM", "PN", "AT", "NS" }, 1)]
    public enum MaintainableItemType
    {
        /// <summary>
        /// Location
        /// </summary>
        Location = 1,
        /// <summary>
        /// System
        /// </summary>
        System = 2,
        /// <summary>
        /// Position
        /// </summary>
        Position = 3,
        /// <summary>
        /// Asset
        /// </summary>
        Asset = 4,
        /// <summary>
        /// NotSelected
        /// </summary>
        NotSelected = 5
    }

    /// <summary>
    /// Specifies the status in the maintainable items catalogue.
    /// </summary>
    [EnumType(new Int32[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new string[] { "A", "B", "C", "CIR", "CRR", "D", "I", "T" }, 1)]
    public enum MaintainableItemStatus
    {
        /// <summary>
        /// AwaitingPurchase
        /// </summary>
        AwaitingPurchase = 1,
        /// <summary>
        /// PurchasedInStore
        /// </summary>
        PurchasedInStore = 2,
        /// <summary>
        /// InStore
        /// </summary>
        InStore = 3,
        /// <summary>
        /// InRepair
        /// </summary>
        InRepair = 4,
        /// <summary>
        /// ToBeRepaired
        /// </summary>
        ToBeRepaired = 5,
        /// <summary>
        /// Withdrawn
        /// </summary>
        Withdrawn = 6,
        /// <summary>
        /// Installed 
        /// </summary>
        Installed = 7,
        /// <summary>
        /// InTransit
        /// </summary>
        InTransit = 8
    }

    /// <summary>
    ///  Specifies the item type in the maintainable items catalogue.
    /// </summary>
    [EnumType(new Int32[] { 1, 2, 3, 4 }, new string[] { "T", "P", "M", "N" }, 1)]
    public enum ItemType
    {
        /// <summary>
        /// Tool
        /// </summary>
        Tool = 1,
        /// <summary>
        /// Part
        /// </summary>
        Part = 2,
        /// <summary>
        /// Meter
        /// </summary>
        Meter = 3,
        /// <summary>
        /// None
        /// </summary>
        None = 4
    }

    /// <summary>
    /// Specifies the resource type in the maintainable items catalogue.
    /// </summary>
    [EnumType(new Int32[] { 1, 2, 3 }, new string[] { "M", "T", "N" }, 1)]
    public enum ResourceType
    {
        /// <summary>
        /// Machine
        /// </summary>
        Machine = 1,
        /// <summary>
        /// Tool
        /// </summary>
        Tool = 2,
        /// <summary>
        /// None
        /// </summary>
        None = 3
    }

    /// <summary>
    /// Specifies the occurrence period of a maintainable item meter.
    /// </summary>
    [EnumType(new Int32[] { 1, 2, 3, 4, 5 }, new string[] { "N", "Y", "M", "W", "D" }, 1)]
    public enum Occurrence
    {
        /// <summary>
        /// None
        /// </summary>
        None = 1,
        /// <summary>
        /// Year
        /// </summary>
        Year = 2,
        /// <summary>
        /// Month
        /// </summary>
        Month = 3,
        /// <summary>
        /// Week
        /// </summary>
        Week = 4,
        /// <summary>
        /// Day
        /// </summary>
        Day = 5
    }

    /// <summary>
    /// Specifies the type of document a reading comes from.
    /// </summary>
    [EnumType(new Int32[] { 1, 2 }, new string[] { "MO", "MR" }, 1)]
    public enum ReadingDocumentType
    {
        /// <summary>
        /// MaintenanceOrder
        /// </summary>
        MaintenanceOrder = 1,
        /// <summary>
        /// MeterReading
        /// </summary>
        MeterReading = 2
    }

    /// <summary>
    /// Represents UDO of type MaintainableItem.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "MaintainableItem", ObjectCode = "CT_PF_MainItem", TableName = "@CT_PF_OMIT")]
    public interface IMaintainableItem : IUDOBean, IDisposable
    {
        #region AppEngine properties

        /// <summary>
        /// Code is the master key that identifies the record, so changing it addresses a different
        /// item.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        String Code { get; set; }
        /// <summary>
        /// Name is settable alongside Code and is not a key.
        /// </summary>
        String Name { get; set; }
        /// <summary>
        /// Get-only, so callers cannot assign the entry number.
        /// </summary>
        Int32 DocEntry { get; }

        #endregion

        #region UDF properties

        /// <summary>
        /// The U_ properties map to user-defined fields on the header table. Get-only members are
        /// values that callers read but cannot assign.
        /// </summary>
        String U_Description { get; set; }

        /// <summary>
        /// The stored code comes from the EnumType mapping, for example Asset is stored as "AT".
        /// </summary>
        MaintainableItemType U_MIType { get; set; }

        String U_MIClass { get; set; }

        String U_MICategory { get; set; }

        /// <summary>
        /// The stored code comes from the EnumType mapping, for example InRepair is stored as "CIR"
        /// and ToBeRepaired as "CRR".
        /// </summary>
        MaintainableItemStatus U_MIStatus { get; set; }

        DateTime U_CommissionDate { get; set; }

        DateTime U_WithdrawalDate { get; set; }

        String U_ParentMICode { get; set; }

        /// <summary>
        /// Get-only, as are the resource, item and fixed asset names below. Set the matching code
        /// property instead.
        /// </summary>
        String U_ParentMIName { get; }

        MaintainableItemType U_ParentMIType { get; }

        YesNoType U_Dependent { get; set; }

        YesNoType U_AssignedObjects { get; set; }

        String U_ResourceCode { get; set; }

        String U_ResourceName { get; }

        /// <summary>
        /// Excluded from mapping although it is settable, so a value assigned here is not written
        /// through the AppEngine property mapping.
        /// </summary>
        [AppEnginePropertyIgnore]
        ResourceType U_ResourceType { get; set; }

        String U_ItemCode { get; set; }

        String U_RevisionCode { get; set;}

        String U_ItemName { get; }

        ItemType U_ItemType { get; set; }

        String U_EquipmentCard { get; set; }

        String U_FixedAssetNo { get; set; }

        String U_FixedAssetName { get; }

        String U_Branch { get; set; }

        String U_Department { get; set; }

        String U_AssignedBy { get; set; }

        String U_AssignedTo { get; set; }

        String U_DetailsFixAsset { get; set; }

        YesNoType U_Inactive { get; set; }

        /// <summary>
        /// Date and time are held in separate DateTime fields, so the inactive start and end each
        /// need both parts set.
        /// </summary>
        DateTime U_InactiveStartDate { get; set; }

        DateTime U_InactiveStartTime { get; set; }

        DateTime U_InactiveEndDate { get; set; }

        DateTime U_InactiveEndTime { get; set; }

        /// <summary>
        /// Stored as a one-letter code, for example Month is stored as "M".
        /// </summary>
        Occurrence U_Occurrence { get; set;}

        String U_MeterUnit { get; set; }

        Double U_MaxValue { get; set; }

        /// <summary>
        /// The reading and usage values below are get-only. They are filled by meter readings, not
        /// set on the item.
        /// </summary>
        Double U_InputValue { get; }

        Int32 U_NumberTurnsOver { get; }

        Double U_ReadingValue { get; }

        Double U_TotalUsage { get; }

        Double U_CurrentUsage { get; }

        String U_ReadingDocNo { get; }

        DateTime U_LastReadingDate { get; }

        YesNoType U_ParametersFreezed { get; set; }

        String U_FinancialProject { get; set; }

        String U_Dimension1 { get; set; }

        String U_Dimension2 { get; set; }

        String U_Dimension3 { get; set; }

        String U_Dimension4 { get; set; }

        String U_Dimension5 { get; set; }

        String U_Remarks { get; set; }

        #endregion

        #region Children
        /// <summary>
        /// Each child property exposes a whole collection through one enumerable bean, not a single
        /// row.
        /// </summary>
        IEffectiveMeter EffectiveMeters { get; set; }

        /// <summary>
        /// Excluded from mapping, so attachments are not loaded or saved through this property
        /// mapping.
        /// </summary>
        [AppEnginePropertyIgnore]
        IAttachment Attachments { get; set; }

        /// <summary>
        /// Excluded from mapping. Its type resolves to the maintenance order activity, since no
        /// IActivity is declared in this namespace.
        /// </summary>
        [AppEnginePropertyIgnore]
        IActivity Activities { get; set; }

        IPoint Points { get; set; }

        IAspect Aspects { get; set; }

        IAspectPoint AspectPoints { get; set; }

        ICondition Conditions { get; set; }
        #endregion

        #region Disabled
        /// <summary>
        /// These DS_ members are grouped under Disabled and use a DS_ prefix instead of U_.
        /// </summary>
        String DS_AssignedToMICode { get; set; }
        String DS_AssignedToEM { get; set; }
        #endregion
    }
}
