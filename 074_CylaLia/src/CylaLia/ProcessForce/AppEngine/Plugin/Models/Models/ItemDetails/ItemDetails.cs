/*
 * Describes the item details record as an OData entity: an ItemDetails header with per-item
 * settings and nine contained line lists, plus a line class for each list. Header settings mix
 * free strings, nullable numbers and nullable enums such as YesNoType, where null means the value
 * was not supplied. Each line class is keyed by U_LineNum inside its parent's list. Cloning goes
 * through MemberwiseClone, so a cloned ItemDetails shares all nine lists with its source.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails
{
    /// <summary>
    /// Root item details entity keyed by Code. Code through UserSign are ReadOnly for
    /// component-model consumers but keep public setters.
    /// </summary>
    public class ItemDetails : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects a null, empty or whitespace-only value here.
        /// </summary>
        [Required]
        public string U_ItemCode { get; set; }

        public string U_Remarks { get; set; }

        public string U_BtchTmpl { get; set; }

        public string U_SrlTmpl { get; set; }

        
        /// <summary>
        /// Yes/no settings use the nullable YesNoType enum, so each is either null or an enum
        /// member.
        /// </summary>
        public YesNoType? U_AcptLowerQty { get; set; }

        /// <summary>
        /// These day counts accept any int or null; the class applies no range to them.
        /// </summary>
        public int? U_InspDays { get; set; }

        public int? U_ExpWarn { get; set; }

        public int? U_ConsWarn { get; set; }

        public YesNoType? U_Expiry { get; set; }

        public YesNoType? U_Consume { get; set; }

        /// <summary>
        /// Stored as text, not as a number or TimeSpan, so the value passes through unparsed.
        /// </summary>
        public string U_ShelfTime { get; set; }

        public YesNoType? U_Inherit { get; set; }

        public YesNoType? U_InheritSerial { get; set; }

        public YesNoType? U_InheritBatch { get; set; }

        public double? U_BatchSize { get; set; }

        public BatchQueueType? U_BatchQueue { get; set; }

        public YesNoType? U_InheritQueue { get; set; }

        public YesNoType? U_InheritStatus { get; set; }

        /// <summary>
        /// Two default batch statuses and two default QC statuses (the SapDf and PFDf pairs) are
        /// held side by side. The class does not relate or sync them.
        /// </summary>
        public BatchStatus? U_SapDfBS { get; set; }

        public BatchStatus? U_PFDfBS { get; set; }

        public QCStatus? U_SapDfQCS { get; set; }

        public QCStatus? U_PFDfQCS { get; set; }

        public string U_ExpTmpl { get; set; }

        /// <summary>
        /// Nullable enum, so null means no evaluation type was chosen.
        /// </summary>
        public ExpiryDateEvaluation? U_ExpTyp { get; set; }

        public string U_DftOrigin { get; set; }

        public YesNoType? U_InheritFromItmGrp { get; set; }

        public YesNoType? U_BatchCreate { get; set; }

        public GeneratingBatchStatus? U_GenBatchPoint { get; set; }

        public YesNoType? U_InhCstTpFromItmGrp { get; set; }

        public string U_DfltCostType { get; set; }

        public string U_DfltCostPriceList { get; set; }

        public string U_DfltPrMod { get; set; }

        public YesNoType? U_IgnoreYield { get; set; }

        /// <summary>
        /// Stored independently of U_IgnoreYield; nothing in this class applies the flag to this
        /// value.
        /// </summary>
        public double? U_Yield { get; set; }

        /// <summary>
        /// Each Contained list is a containment navigation. Its lines are reached through the
        /// parent ItemDetails and their U_LineNum only has to be unique within that list.
        /// </summary>
        [Contained]
        public List<ItemDetailsRevisions> Revisions { get; set; }
        [Contained]
        public List<ItemDetailsAttachments> Attachments { get; set; }
        [Contained]
        public List<ItemDetailsClassifications> Classifications { get; set; }
        [Contained]
        public List<ItemDetailsProperties> Properties { get; set; }
        [Contained]
        public List<ItemDetailsGroups> Groups { get; set; }
        [Contained]
        public List<ItemDetailsPhrases> Phrases { get; set; }
        [Contained]
        public List<ItemDetailsTexts> Texts { get; set; }
        [Contained]
        public List<ItemDetailsOrigins> Origins { get; set; }
        [Contained]
        public List<ItemDetailsInventoryLines> InventoryLines { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Shallow copy: all nine list properties of the clone reference the same List objects as
        /// the source, so line edits on either one affect both.
        /// </summary>
        public ItemDetails Clone()
        {
            return (ItemDetails)MemberwiseClone();
        }
    }

    /// <summary>
    /// Attachment line. Besides its U_LineNum key it carries Code, Object and LogInst as ReadOnly
    /// values, none of which form part of the key.
    /// </summary>
    public class ItemDetailsAttachments : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// U_FullPath is kept separately from U_AttPath and U_AttFileName. Nothing here builds one
        /// from the others, so updating only one leaves them out of step.
        /// </summary>
        public string U_FullPath { get; set; }

        public string U_AttPath { get; set; }

        public string U_AttFileName { get; set; }

        public DateTime? U_AttDate { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsAttachments Clone()
        {
            return (ItemDetailsAttachments)MemberwiseClone();
        }
    }

    /// <summary>
    /// Classification line with a date range. U_FromDate and U_ToDate are independent nullable
    /// dates, and the class does not check their order.
    /// </summary>
    public class ItemDetailsClassifications : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_ClsCode { get; set; }

        public DateTime? U_FromDate { get; set; }

        public DateTime? U_ToDate { get; set; }

        public DateTime? U_AddDate { get; set; }

        public DateTime? U_UpdateDate { get; set; }

        /// <summary>
        /// These usage flags are YesNoType? here. The same-named fields on ItemDetailsGroups,
        /// ItemDetailsPhrases, ItemDetailsTexts and ItemGroup are plain strings, so code mapping
        /// between them must convert.
        /// </summary>
        public YesNoType? U_ProdOrders { get; set; }

        public YesNoType? U_ShipDoc { get; set; }

        public YesNoType? U_PickLists { get; set; }

        public YesNoType? U_MSDS { get; set; }

        public YesNoType? U_PurOrders { get; set; }

        public YesNoType? U_Returns { get; set; }

        public YesNoType? U_Other { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsClassifications Clone()
        {
            return (ItemDetailsClassifications)MemberwiseClone();
        }
    }

    /// <summary>
    /// Group assignment line with the same date range and usage columns as
    /// ItemDetailsClassifications, except that the usage columns are strings.
    /// </summary>
    public class ItemDetailsGroups : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_GrpCode { get; set; }

        public DateTime? U_FromDate { get; set; }

        public DateTime? U_ToDate { get; set; }

        public DateTime? U_AddDate { get; set; }

        public DateTime? U_UpdateDate { get; set; }

        public string U_ProdOrders { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsGroups Clone()
        {
            return (ItemDetailsGroups)MemberwiseClone();
        }
    }

    /// <summary>
    /// Per-warehouse stock line. The three stock values are nullable and are not checked against
    /// each other.
    /// </summary>
    public class ItemDetailsInventoryLines : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_ParentItemCode { get; set; }

        public string U_RevisionCode { get; set; }

        public string U_WhsCode { get; set; }

        public double? U_MinStock { get; set; }

        public double? U_MaxStock { get; set; }

        public double? U_ReqStock { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsInventoryLines Clone()
        {
            return (ItemDetailsInventoryLines)MemberwiseClone();
        }
    }

    /// <summary>
    /// Origin line holding only a country code and its line key.
    /// </summary>
    public class ItemDetailsOrigins : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_CountryCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsOrigins Clone()
        {
            return (ItemDetailsOrigins)MemberwiseClone();
        }
    }

    /// <summary>
    /// Same shape as ItemDetailsGroups and ItemDetailsTexts, differing only in its code field
    /// U_PhCode.
    /// </summary>
    public class ItemDetailsPhrases : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_PhCode { get; set; }

        public DateTime? U_FromDate { get; set; }

        public DateTime? U_ToDate { get; set; }

        public DateTime? U_AddDate { get; set; }

        public DateTime? U_UpdateDate { get; set; }

        public string U_ProdOrders { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsPhrases Clone()
        {
            return (ItemDetailsPhrases)MemberwiseClone();
        }
    }

    /// <summary>
    /// Property line: U_Expression holds a ConditionType next to numeric range bounds and a word
    /// code. The class stores all of them and does not decide which apply for a given
    /// ConditionType.
    /// </summary>
    public class ItemDetailsProperties : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsProperties Clone()
        {
            return (ItemDetailsProperties)MemberwiseClone();
        }
    }

    /// <summary>
    /// Revision line carrying per-revision planning settings. The default flags (U_Default,
    /// U_IsCostingDefault, U_IsMrpDefault) are independent nullable values per line, so this class
    /// does not stop two revisions in the list from both setting the same flag.
    /// </summary>
    public class ItemDetailsRevisions : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_Code { get; set; }

        public string U_ParentItemCode { get; set; }

        public string U_Description { get; set; }

        public RevisionStatus? U_Status { get; set; }

        public DateTime? U_ValidFrom { get; set; }

        public DateTime? U_ValidTo { get; set; }

        public string U_Remarks { get; set; }

        public YesNoType? U_Default { get; set; }

        public YesNoType? U_IsCostingDefault { get; set; }

        public YesNoType? U_IsMrpDefault { get; set; }

        public YesNoType? U_MatPhantom { get; set; }

        /// <summary>
        /// U_ILeadTime and U_ILeadTimeScope are strings, while U_LeadTime and
        /// U_InternalLeadTimeTransfer are nullable ints.
        /// </summary>
        public string U_ILeadTime { get; set; }

        public string U_ILeadTimeScope { get; set; }

        public YesNoType? U_ManagInvByWhs { get; set; }

        public double? U_MinStock { get; set; }

        public double? U_MaxStock { get; set; }

        public double? U_ReqStock { get; set; }

        public string U_PlanningMethod { get; set; }

        public string U_ProcurementMethod { get; set; }

        public string U_ComponentWH { get; set; }

        public int? U_OrderInterval { get; set; }

        public double? U_OrderMultiple { get; set; }

        public int? U_LeadTime { get; set; }

        public int? U_ToleranceDays { get; set; }

        /// <summary>
        /// Order quantity limits are nullable doubles and are not compared with each other or with
        /// U_OrderMultiple.
        /// </summary>
        public double? U_MinOrderQty { get; set; }

        public double? U_MaxOrderQty { get; set; }

        public YesNoType? U_ForcePrimaryDemand { get; set; }

        public YesNoType? U_UseItmPerPurchUnit { get; set; }

        public int? U_InternalLeadTimeTransfer { get; set; }

        public int? U_PlanerI { get; set; }

        public int? U_PlanerII { get; set; }

        /// <summary>
        /// Key of the revision within its parent's Revisions list. It reads 0 until it is assigned.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsRevisions Clone()
        {
            return (ItemDetailsRevisions)MemberwiseClone();
        }
    }

    /// <summary>
    /// Same shape as ItemDetailsPhrases, with U_TxtCode as its code field.
    /// </summary>
    public class ItemDetailsTexts : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_TxtCode { get; set; }

        public DateTime? U_FromDate { get; set; }

        public DateTime? U_ToDate { get; set; }

        public DateTime? U_AddDate { get; set; }

        public DateTime? U_UpdateDate { get; set; }

        public string U_ProdOrders { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemDetailsTexts Clone()
        {
            return (ItemDetailsTexts)MemberwiseClone();
        }
    }
}
