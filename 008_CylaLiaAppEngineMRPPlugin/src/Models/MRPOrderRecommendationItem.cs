using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.AppEngine.MRPPlugin.Models
{
    /// <summary>
    /// One order recommendation line (@CT_PF_ORCM with its item, business partner and units), as the serializer reads it
    /// and SaveAndCreateRecommendations writes it back.
    /// </summary>
    public class MRPOrderRecommendationItem
    {
        /// <summary>
        /// LineNum and Code identify the line when it is written back.
        /// </summary>
        public int LineNum { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// U_Create is a YesNoType from the ProcessForce API, not a bool like the U_Is flags below.
        /// </summary>
        public YesNoType U_Create { get; set; }
        /// <summary>
        /// The four quantities are separate values; none of them is derived from another here.
        /// </summary>
        public decimal RecommendationQuantity { get; set; }
        public decimal BaseQuantity { get; set; }
        public decimal Quantity { get; set; }
        public decimal SelectedQuantity { get; set; }
        public string UoM { get; set; }
        public int ItemsPerUnit { get; set; }
        public string UomCode { get; set; }
        public string UomName { get; set; }
        /// <summary>
        /// Starts at -1 and not 0, unlike IUoMEntry and PUoMEntry, so a line whose unit entry was
        /// never set can be told apart.
        /// </summary>
        public int UoMEntry { get; set; } = -1;
        public string IUomCode { get; set; }
        public string PUomCode { get; set; }
        public string IUomName { get; set; }
        public string PUomName { get; set; }
        public int IUoMEntry { get; set; }
        public int PUoMEntry { get; set; }
        public string Classification { get; set; }
        public string Project { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        public string Canceled { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Each time-of-day value is kept in its own DateTime, next to the matching date field.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public DateTime UpdateDate { get; set; }
        public DateTime UpdateTime { get; set; }
        public string U_ScenarioCode { get; set; }
        public string U_Opened { get; set; }
        public DateTime U_RecomendationDate { get; set; }
        public DateTime U_RecomendationTime { get; set; }
        public bool U_CustomRcmDateSet { get; set; }
        public DateTime U_CustomRcmDate { get; set; }
        public DateTime U_CustomRcmTime { get; set; }
        public bool U_CustomPriceSet { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public decimal Discount { get; set; }
        public bool U_CustomDiscountSet { get; set; }
        public string U_DocumentType { get; set; }
        public string U_CardCode { get; set; }
        public string CardName { get; set; }
        public string U_ItemCode { get; set; }
        public string ItemName { get; set; }
        public string U_Revision { get; set; }
        public string RevisionName { get; set; }
        public DateTime U_DueDate { get; set; }
        public DateTime U_DueTime { get; set; }
        public string U_WhsCode { get; set; }
        public string U_ToWhsCode { get; set; }
        public string U_Remarks { get; set; }
        public decimal U_InvntQty { get; set; }
        public decimal U_OpenInvntQty { get; set; }
        public string U_InvntUoM { get; set; }
        public string U_InvntUoMCode { get; set; }
        public string U_InvntUoMGroupName { get; set; }
        public decimal NumInBuy { get; set; }
        public string BuyUnitMsr { get; set; }
        /// <summary>
        /// The three blanket agreement fields are nullable, so a line may carry none of them.
        /// </summary>
        public int? BlanketAgreementAbsID { get; set; }
        public int? BlanketAgreementNo { get; set; }
        public int? BlanketAgreementLineNum { get; set; }
        /// <summary>
        /// MinOrdrQty and OrdrMulti default to 0, while LeadTime, OrdrIntrvl and ToleranDay below
        /// may be null.
        /// </summary>
        public int MinOrdrQty { get; set; }
        public int OrdrMulti { get; set; }
        public int? LeadTime { get; set; }
        public int? OrdrIntrvl { get; set; }
        public int? ToleranDay { get; set; }
        public string PrcrmntMtd { get; set; }
        public string CompoWH { get; set; }
        public int BPLId { get; set; }
        public int U_DocSeries { get; set; }
        /// <summary>
        /// These plain bools default to false when a source leaves them unset.
        /// </summary>
        public bool U_IsExtraRecommendation { get; set; }
        public bool U_IsExtraRecommendationBOM { get; set; }
        public bool U_IsFromPlannedStock { get; set; }
        public string U_RunId { get; set; }
        public bool U_IsDelayedSupply { get; set; }
    }
}
