/*
 * Declares the item details document, bound to table @CT_PF_OIDT under object code
 * CT_PF_ItemDetails. It joins read-only system columns, a set of writable U_ settings keyed by a
 * required item code, and ten child collections for revisions, attachments, classifications,
 * properties, groups, phrases, texts, partner relations, origins and inventory lines. It also
 * defines the RevisionStatus enum used by revision rows.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemDetails", TableName = "@CT_PF_OIDT", ObjectCode = "CT_PF_ItemDetails")]
        public partial interface IItemDetails : IUDOBean
    {
        /// <summary>
        /// Code is the master key, while GetByItemCode looks the record up by U_ItemCode instead.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        String Code { get; }
        String Name { get; }
        int DocEntry { get; }

        #region System fields
        String Canceled  {get;} 
        String Object    {get;}
        int LogInst      {get;}
        int UserSign     {get;}
        String Transfered {get;}

        /// <summary>
        /// Only the audit timestamps and DataSource are excluded from binding; the other system
        /// fields above stay bound as read-only values.
        /// </summary>
        [AppEnginePropertyIgnore]
        DateTime CreateDate    {get;}
        [AppEnginePropertyIgnore]
        DateTime CreateTime    {get;}
        [AppEnginePropertyIgnore]
        DateTime UpdateDate    {get;}
        [AppEnginePropertyIgnore]
        DateTime UpdateTime    {get;}
        [AppEnginePropertyIgnore]
        String DataSource       {get;}
        #endregion

        /// <summary>
        /// U_ItemCode is both Required and given Priority 2, the same priority the child rows give
        /// their own code fields.
        /// </summary>
        [AppEngineProperty(Priority = 2, Required = true)]
        String U_ItemCode { get; set; }
        String U_Remarks { get; set; }
        String U_BtchTmpl { get; set; }
        String U_SrlTmpl { get; set; }
        /// <summary>
        /// Yes/no settings use the YesNoType enum, while batch queue, batch and QC statuses and
        /// expiry evaluation each have their own enum type.
        /// </summary>
        YesNoType U_AcptLowerQty { get; set; }
        int U_InspDays { get; set; }
        int U_ExpWarn { get; set; }
        int U_ConsWarn { get; set; }
        YesNoType U_Expiry { get; set; }
        YesNoType U_Consume { get; set; }
        String U_ShelfTime { get; set; }
        YesNoType U_Inherit { get; set; }
        YesNoType U_InheritSerial { get; set; }
        YesNoType U_InheritBatch { get; set; }
        double U_BatchSize { get; set; }
        BatchQueueType U_BatchQueue { get; set; }
        YesNoType U_InheritQueue { get; set; }
        YesNoType U_InheritStatus { get; set; }

        /// <summary>
        /// These statuses come in pairs: each Sap-prefixed default sits beside a PF-prefixed
        /// default of the same enum type, for batch status and then QC status.
        /// </summary>
        BatchStatus U_SapDfBS { get; set; }
        BatchStatus U_PFDfBS { get; set; }
        QCStatus U_SapDfQCS { get; set; }
        QCStatus U_PFDfQCS { get; set; }

        string U_ExpTmpl { get; set; }

        ExpiryDateEvaluation U_ExpTyp { get; set; }
        String U_DftOrigin { get; set; }
        YesNoType U_InheritFromItmGrp { get; set; }

        YesNoType U_BatchCreate { get; set; }
        GeneratingBatchStatus U_GenBatchPoint { get; set; }
        YesNoType U_InhCstTpFromItmGrp { get; set; }
        string U_DfltCostType { get; set; }
        string U_DfltCostPriceList { get; set; }
        string U_DfltPrMod { get; set; }

        /// <summary>
        /// DS_ properties are get-only and excluded from binding, so they carry display values such
        /// as the item name and unit of measure rather than stored columns.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_ItemName { get; }
        [AppEnginePropertyIgnore]
        string DS_UnitOfMeasure { get; }

        YesNoType U_IgnoreYield { get; set; }
        double U_Yield { get; set; }

        /// <summary>
        /// Looks the record up by item code rather than by Code; the bool result is all the caller
        /// gets back about the outcome.
        /// </summary>
        bool GetByItemCode(string itemCode);

        void MarkIntentionalItemCodeChange();

        #region Child interfaces
        /// <summary>
        /// Each child collection has a setter, so a caller can replace a whole collection, not only
        /// edit its rows.
        /// </summary>
        IItemDetailsRevisions Revisions { get; set; }
        IItemDetailsAttachments Attachments { get; set; }
        IItemDetailsClassifications Classifications { get; set; }
        IItemDetailsProperties Properties { get; set; }
        IItemDetailsGroups Groups { get; set; }
        IItemDetailsPhrases Phrases { get; set; }
        IItemDetailsTexts Texts { get; set; }
        IBusinessPartnerRelationsThridLevel BusinessPartnerRelations { get; set; }
        IItemDetailsOrigins Origins { get; set; }
        IItemDetailsInventoryLines InventoryLines { get; set; }
        #endregion
    }

    #region enums

    /// <summary>
    /// The int array and the code array pair by position, so Engineering (3) lines up with "ENG"
    /// and Obsolete (4) with "OBS". Adding or reordering a member means keeping both arrays and the
    /// enum values aligned.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "ACT", "BPO", "ENG", "OBS" }, 1)]
    public enum RevisionStatus
    {
        Active = 1,
        BeingPhrasedOut = 2,
        Engineering = 3,
        Obsolete = 4,
    }
    #endregion
}
