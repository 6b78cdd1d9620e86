/*
 * A test protocol made of a large header of scalar settings and seven contained OData child lists,
 * each reached only through its protocol. The header refers to a group, a template and an item
 * only by plain code strings, with no typed link in this class. Clone makes a shallow copy that
 * shares all seven lists with the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    public class TestProtocol : AppEngineUdo, ICloneable
    {

        #region properties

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
        /// Only U_TestPrclCode is Required, so DataAnnotations validation fails on a null, empty or
        /// whitespace-only value here and on no other header field.
        /// </summary>
        [Required]
        public string U_TestPrclCode { get; set; }

        public string U_TestPrclName { get; set; }

        /// <summary>
        /// U_GrpCode and U_TemplateCode hold codes as strings, and nothing in this class resolves
        /// them to other records.
        /// </summary>
        public string U_GrpCode { get; set; }

        public string U_ItemCode { get; set; }

        public string U_RevCode { get; set; }


        public string U_WhsCode { get; set; }

        public string U_BinCode { get; set; }

        public string U_TemplateCode { get; set; }

        /// <summary>
        /// The validity dates are nullable and are not checked against each other here.
        /// </summary>
        public DateTime? U_ValidFrom { get; set; }

        public DateTime? U_ValidTo { get; set; }

        public string U_Project { get; set; }

        /// <summary>
        /// U_FrqQuantity is a nullable double while U_FrqPercentage is a string, so the percentage
        /// arrives as text that this class does not parse.
        /// </summary>
        public double? U_FrqQuantity { get; set; }

        public string U_FrqPercentage { get; set; }

        public string U_FrqUoM { get; set; }

        public string U_FrqRemarks { get; set; }

        public string U_FrqTimeBtwnTests { get; set; }


        public int? U_FrqAfterNoBatch { get; set; }

        public string U_FrqRecInspDate { get; set; }

        public DateTime? U_FrqSpecDate { get; set; }

        public DateTime? U_FrqLastTestDate { get; set; }

        public DateTime? U_FrqNextTestDate { get; set; }

        /// <summary>
        /// The YesNoType? switches below are null when unset, so code that reads them must handle
        /// null separately from either enum value.
        /// </summary>
        public YesNoType? U_TrsPurGdsRcptPo { get; set; }

        public string U_TrsPurGdsRcptPoBp { get; set; }

        public YesNoType? U_TrsPurApInv { get; set; }

        public YesNoType? U_TrsMnfPickRcpt { get; set; }

        public string U_TrsMnfPickRcptBp { get; set; }

        public YesNoType? U_TrsMnfPickRcptEmptyBpNot4All { get; set; }

        public YesNoType? U_TrsMnfGdsRcpt { get; set; }

        public YesNoType? U_TrsMnfOrder { get; set; }

        public YesNoType? U_TrsLinkSNsBatchesAuto { get; set; }

        public string U_TrsOprCode { get; set; }

        public YesNoType? U_TsrOnly4MorWithOperation { get; set; }

        public YesNoType? U_TrsInvBtchReTest { get; set; }

        public YesNoType? U_TrsInvSnReTest { get; set; }

        public string U_Instructions { get; set; }

        public string U_StockTrans { get; set; }

        public string U_TrsCpl { get; set; }

        public YesNoType? U_UseFreqRules { get; set; }

        public YesNoType? U_FrqParamsFromQPlan { get; set; }

        public int? U_FrqNumberOfSamples { get; set; }

        /// <summary>
        /// U_FrqInputQuantityFrom and U_FrqInputQuantityTo form a nullable pair with no ordering
        /// check in this class.
        /// </summary>
        public double? U_FrqInputQuantityFrom { get; set; }

        public double? U_FrqInputQuantityTo { get; set; }

        public int? U_FrqAcceptanceNumber { get; set; }

        public YesNoType? U_FrqAutoCreate { get; set; }

        public int? U_FrqRejectionNumber { get; set; }

        public YesNoType? U_FrqCreatePool { get; set; }

        public string U_FrqRefersTo { get; set; }


        public YesNoType? U_FrqARObligatory { get; set; }

        #endregion




        #region Nav


        /// <summary>
        /// Each child list is null until set. With Contained, OData addresses each list's rows
        /// under the protocol's key and keys them by U_LineNum within the list.
        /// </summary>
        [ContainedAttribute]
        public List<TestProtocolProperties> Properties { get; set; }

        [ContainedAttribute]
        public List<TestProtocolResources> Resources { get; set; }

        [ContainedAttribute]
        public List<TestProtocolItems> Items { get; set; }

        [ContainedAttribute]
        public List<TestProtocolFrequencyRules> FrequencyRules { get; set; }

        [ContainedAttribute]
        public List<TestProtocolQualityPlans> QualityPlans { get; set; }

        [ContainedAttribute]
        public List<TestProtocolAttachments> Attachments { get; set; }

        [ContainedAttribute]
        public List<TestProtocolItemProperties> ItemProperties { get; set; }

        #endregion

        object ICloneable.Clone()
        {
            return (TestProtocol)MemberwiseClone();
        }

        public TestProtocol Clone()
        {
            return (TestProtocol)MemberwiseClone();
        }
    }
}
