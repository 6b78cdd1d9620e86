/*
 * Declares the test protocol master record, bound to object code CT_PF_TestPrcl and table
 * @CT_PF_OTCL, and the FrequencyRuleUseFor enum used by its frequency-rule rows. The record has
 * read-only system fields and a Required U_TestPrclCode. Its U_ fields cover item, revision,
 * warehouse, bin, validity dates, frequency settings and Trs switches, many typed as YesNoType,
 * and its DS_ fields carry AppEnginePropertyIgnore. Seven child collections and two third-level
 * business partner relation collections hang off it, and it declares one method. Instances are
 * IDisposable.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
    using CylaLia.ProcessForce.API.Enumerators;

    [AppEngineUDOBean(Ignore = false, ObjectType = "TestProtocol", ObjectCode = "CT_PF_TestPrcl", TableName = "@CT_PF_OTCL")]
    public interface ITestProtocol : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is get-only and the master key. The Required field that callers set is
        /// U_TestPrclCode.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        /// Begin System Fields
        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// End System Fields
        /// Begin External Fields

        [AppEnginePropertyAttribute(Required = true)]
        string U_TestPrclCode { get; set; }

        string U_TestPrclName { get; set; }

        string U_GrpCode { get; set; }

        string U_ItemCode { get; set; }

        string U_RevCode { get; set; }

        string U_WhsCode { get; set; }

        string U_BinCode { get; set; }

        string U_TemplateCode { get; set; }

        /// <summary>
        /// U_ValidFrom and U_ValidTo are separate DateTime values, and nothing in this interface
        /// enforces their order.
        /// </summary>
        System.DateTime U_ValidFrom { get; set; }

        System.DateTime U_ValidTo { get; set; }

        string U_Project { get; set; }

        /// <summary>
        /// Frequency settings mix types: U_FrqQuantity is a double and U_FrqAfterNoBatch an int,
        /// while U_FrqPercentage and U_FrqTimeBtwnTests are strings, so those two arrive as text
        /// rather than numbers.
        /// </summary>
        double U_FrqQuantity { get; set; }

        string U_FrqPercentage { get; set; }

        string U_FrqUoM { get; set; }

        string U_FrqRemarks { get; set; }

        string U_FrqTimeBtwnTests { get; set; }

        int U_FrqAfterNoBatch { get; set; }

        string U_FrqRecInspDate { get; set; }

        System.DateTime U_FrqSpecDate { get; set; }

        System.DateTime U_FrqLastTestDate { get; set; }

        System.DateTime U_FrqNextTestDate { get; set; }

        /// <summary>
        /// The Trs switches are YesNoType values, while their partner fields, such as
        /// U_TrsPurGdsRcptPoBp and U_TrsMnfPickRcptBp, are plain strings.
        /// </summary>
        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsPurGdsRcptPo { get; set; }

        string U_TrsPurGdsRcptPoBp { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsPurApInv { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsMnfPickRcpt { get; set; }

        string U_TrsMnfPickRcptBp { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsMnfPickRcptEmptyBpNot4All { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsMnfGdsRcpt { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsMnfOrder { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsLinkSNsBatchesAuto { get; set; }

        string U_TrsOprCode { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TsrOnly4MorWithOperation { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsInvBtchReTest { get; set; }

        CylaLia.ProcessForce.API.Enumerators.YesNoType U_TrsInvSnReTest { get; set; }

        string U_Instructions { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_GroupTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_GroupName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ItemName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ItemUnitOfMeasure { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RevisionName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WarehouseName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestProtocolTemplateTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestProtocolTemplateName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_UsedCount { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TransactionOperationTableCode { get; set; }

        /// <summary>
        /// U_StockTrans and the fields after it carry no AppEnginePropertyIgnore, even though they
        /// follow the DS_ block, just like the U_ fields above it.
        /// </summary>
        string U_StockTrans { get; set; }

        string U_TrsCpl { get; set; }

        YesNoType U_UseFreqRules { get; set; }

        YesNoType U_FrqParamsFromQPlan { get; set; }

        int U_FrqNumberOfSamples { get; set; }

        /// <summary>
        /// The input quantity from and to values are doubles, while the sample, acceptance and
        /// rejection numbers are ints.
        /// </summary>
        double U_FrqInputQuantityFrom { get; set; }

        double U_FrqInputQuantityTo { get; set; }

        int U_FrqAcceptanceNumber { get; set; }

        YesNoType U_FrqAutoCreate { get; set; }

        int U_FrqRejectionNumber { get; set; }

        YesNoType U_FrqCreatePool { get; set; }

        string U_FrqRefersTo { get; set; }

        YesNoType U_FrqARObligatory { get; set; }

        /// End External Fields
        /// Begin Childbean Fields

        ITestProtocolProperties Properties { get; set; }

        ITestProtocolResources Resources { get; set; }

        ITestProtocolItems Items { get; set; }

        ITestProtocolFrequencyRules FrequencyRules { get; set; }

        ITestProtocolQualityPlans QualityPlans { get; set; }

        /// <summary>
        /// Attachments is the only child collection of the test protocol that carries
        /// AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore()]
        ITestProtocolAttachments Attachments { get; set; }

        ITestProtocolItemProperties ItemProperties { get; set; }

        /// <summary>
        /// Both partner relation collections use IBusinessPartnerRelationsThridLevel, so only the
        /// property name tells them apart.
        /// </summary>
        IBusinessPartnerRelationsThridLevel PropertiesBusinessPartnerRelations { get; set; }

        IBusinessPartnerRelationsThridLevel ItemPropertiesBusinessPartnerRelations { get; set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect lands on the implementing object's
        /// own state.
        /// </summary>
        void UpdateItemPropertiesFromItemDetails();
    }

    /// <summary>
    /// The attribute lists the values 1, 2, 3 and the codes "Q", "R", "N" in the same order as the
    /// members below, followed by the number 1.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3 }, new string[] { "Q", "R", "N" }, 1)]
    public enum FrequencyRuleUseFor
    {
        RangeBasedOnQcQualificationCode = 1,
        RangeBasedOnQcRating = 2,
        None = 3
    }

}
