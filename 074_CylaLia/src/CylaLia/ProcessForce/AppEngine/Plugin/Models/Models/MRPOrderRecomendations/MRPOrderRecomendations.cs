/*
 * Models one MRP order recommendation. It has a read-only header of code, entry and system fields,
 * and editable status, scenario, document, partner, item, quantity, warehouse and due-date fields.
 * Custom date, price and discount overrides each come with a yes/no flag, and the link lines sit
 * in a contained list. Read-only value properties use non-nullable types, so a new instance reads
 * 0 or DateTime.MinValue there, while most editable ones are nullable.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPOrderRecomendations
{
    public class MRPOrderRecomendations : AppEngineUdo, ICloneable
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
        public Enums.RecommendationStatus? U_Opened { get; set; }
        public string U_ScenarioCode { get; set; }
        [ReadOnly(true)]
        public string U_RecToken { get; set; }
        /// <summary>
        /// The recommendation date and time are held in two separate read-only DateTime properties;
        /// the due and custom dates below are split the same way but nullable.
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_RecomendationDate { get; set; }
        [ReadOnly(true)]
        public DateTime U_RecomendationTime { get; set; }
        public string U_DocumentType { get; set; }
        public string U_CardCode { get; set; }
        public string U_ItemCode { get; set; }
        public DateTime? U_DueDate { get; set; }
        public DateTime? U_DueTime { get; set; }
        public string U_Revision { get; set; }
        /// <summary>
        /// U_BaseInvntQty is read-only and non-nullable, unlike the editable U_InvntQty,
        /// U_OpenInvntQty and U_SelectedQty beside it, which can each be null on their own.
        /// </summary>
        [ReadOnly(true)]
        public double U_BaseInvntQty { get; set; }
        public double? U_InvntQty { get; set; }
        public double? U_OpenInvntQty { get; set; }
        public double? U_SelectedQty { get; set; }
        public string U_InvntUoM { get; set; }
        public string U_WhsCode { get; set; }
        public string U_ToWhsCode { get; set; }
        public string U_Remarks { get; set; }
        /// <summary>
        /// Each custom override comes as a YesNoType? flag followed by its value. Here
        /// U_CustomRcmDateSet pairs with U_CustomRcmDate and U_CustomRcmTime, and price and
        /// discount follow the same layout.
        /// </summary>
        public Enums.YesNoType? U_CustomRcmDateSet { get; set; }
        public DateTime? U_CustomRcmDate { get; set; }
        public DateTime? U_CustomRcmTime { get; set; }
        public Enums.YesNoType? U_CustomPriceSet { get; set; }
        public double? U_CustomPrice { get; set; }
        public string U_CustomCurrency { get; set; }
        public Enums.YesNoType? U_CustomDiscountSet { get; set; }
        public double? U_CusDiscount { get; set; }
        public Enums.YesNoType? U_Create { get; set; }
        public Enums.YesNoType? U_IsExtraRecommendation { get; set; }
        public Enums.YesNoType? U_IsExtraRecommendationBOM { get; set; }
        /// <summary>
        /// U_RunId and U_RecToken are read-only strings.
        /// </summary>
        [ReadOnly(true)]
        public string U_RunId { get; set; }
        public int? U_DocSeries { get; set; }
        public string U_InvntUoMCode { get; set; }
        public string U_InvntUoMGroupName { get; set; }
        public Enums.YesNoType? U_IsFromPlannedStock { get; set; }
        public Enums.YesNoType? U_IsDelayedSupply { get; set; }
        public string U_Classification { get; set; }
        public string U_Project { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }

        /// <summary>
        /// [Contained] makes Links an OData containment navigation, so link lines are addressed
        /// through their parent recommendation; the list is null until assigned.
        /// </summary>
        [Contained]
        public List<MRPOrderRecomendationLinks> Links { get; set; }
        object ICloneable.Clone()
        {
            return (MRPOrderRecomendations)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone copies references, so the copy and the original share one Links list and
        /// adding a line to either shows in both.
        /// </summary>
        public MRPOrderRecomendations Clone()
        {
            return (MRPOrderRecomendations)this.MemberwiseClone();
        }

    }
}
