/*
 * Turns a test protocol object from the API into a new plugin model of type TestProtocol. The
 * header fields are copied first. Flag-like values are converted with nullable enum casts. Then
 * each of the seven child collections (Properties, Resources, Items, FrequencyRules, QualityPlans,
 * Attachments, ItemProperties) is filtered to rows that report themselves as filled, and each such
 * row is copied into a fresh model row. The base serializer's UDFsToModel runs after the header
 * fields and after each row's fixed fields, so user-defined fields are added on top of the named
 * ones.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using System.Collections.Generic;
using System.Linq;
using modelsTestProtocol = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<modelsTestProtocol.TestProtocol, ITestProtocol>
    {
        /// <summary>
        /// Builds and returns a new model on each call and keeps no state between calls. A null udo
        /// throws at the first member access, before any list is created.
        /// </summary>
        public override modelsTestProtocol.TestProtocol ToModel(ITestProtocol udo)
        {
            // A fresh model means no values from an earlier conversion can leak into this result.
            var model = new modelsTestProtocol.TestProtocol();

            // Plain header fields are assigned as-is, so strings, numbers and dates keep their
            // source values, including nulls where the source type allows them.
            model.Code         =  udo.Code;
            model.Name         =  udo.Name;
            model.DocEntry     =  udo.DocEntry;
            model.Object       =  udo.Object;
            model.LogInst      =  udo.LogInst;
            model.UserSign     =  udo.UserSign;
            model.U_TestPrclCode =  udo.U_TestPrclCode;
            model.U_TestPrclName =  udo.U_TestPrclName;
            model.U_GrpCode      =  udo.U_GrpCode;
            model.U_ItemCode     =  udo.U_ItemCode;
            model.U_RevCode      =  udo.U_RevCode;
            model.U_WhsCode      =  udo.U_WhsCode;
            model.U_BinCode      =  udo.U_BinCode;
            model.U_TemplateCode =  udo.U_TemplateCode;
            // The validity dates are copied unchanged, with no check that U_ValidFrom comes before
            // U_ValidTo.
            model.U_ValidFrom    = udo.U_ValidFrom;
            model.U_ValidTo      = udo.U_ValidTo;
            model.U_Project      =  udo.U_Project;
            model.U_FrqQuantity  = udo.U_FrqQuantity;
            model.U_FrqPercentage =  udo.U_FrqPercentage;
            model.U_FrqUoM       =  udo.U_FrqUoM;
            model.U_FrqRemarks   =  udo.U_FrqRemarks;
            model.U_FrqTimeBtwnTests =  udo.U_FrqTimeBtwnTests;
            model.U_FrqAfterNoBatch =  udo.U_FrqAfterNoBatch;
            model.U_FrqRecInspDate =  udo.U_FrqRecInspDate;
            model.U_FrqSpecDate  = udo.U_FrqSpecDate;
            model.U_FrqLastTestDate = udo.U_FrqLastTestDate;
            model.U_FrqNextTestDate = udo.U_FrqNextTestDate;
            // This explicit cast converts by underlying numeric value, not by member name, so each
            // source value maps to the YesNoType member with the same number. A null source value
            // stays null. The same rule applies to every YesNoType? cast below.
            model.U_TrsPurGdsRcptPo =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsPurGdsRcptPo);
            model.U_TrsPurGdsRcptPoBp =  udo.U_TrsPurGdsRcptPoBp;
            model.U_TrsPurApInv  =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsPurApInv);
            model.U_TrsMnfPickRcpt  =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsMnfPickRcpt);
            model.U_TrsMnfPickRcptBp =  udo.U_TrsMnfPickRcptBp;
            // This flag is copied through the same numeric cast as the other transaction flags;
            // the code treats it no differently.
            model.U_TrsMnfPickRcptEmptyBpNot4All =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsMnfPickRcptEmptyBpNot4All);
            model.U_TrsMnfGdsRcpt =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsMnfGdsRcpt);
            model.U_TrsMnfOrder  =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsMnfOrder);
            model.U_TrsLinkSNsBatchesAuto =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsLinkSNsBatchesAuto);
            // The operation code is a plain value, unlike the YesNoType flags around it, so it is
            // copied without conversion.
            model.U_TrsOprCode   =  udo.U_TrsOprCode;
            model.U_TsrOnly4MorWithOperation =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TsrOnly4MorWithOperation);
            model.U_TrsInvBtchReTest =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsInvBtchReTest);
            model.U_TrsInvSnReTest =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TrsInvSnReTest);
            model.U_Instructions =  udo.U_Instructions;
            model.U_StockTrans   =  udo.U_StockTrans;
            model.U_TrsCpl       =  udo.U_TrsCpl;
            // U_UseFreqRules and U_FrqParamsFromQPlan are only converted to YesNoType? here. No
            // frequency rule or quality plan row is filtered by them in this method.
            model.U_UseFreqRules =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseFreqRules);
            model.U_FrqParamsFromQPlan =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FrqParamsFromQPlan);
            // The sampling numbers (samples, input quantity range, acceptance and rejection
            // numbers) are copied as-is, with no check that the From value is below the To value.
            model.U_FrqNumberOfSamples = udo.U_FrqNumberOfSamples;
            model.U_FrqInputQuantityFrom = udo.U_FrqInputQuantityFrom;
            model.U_FrqInputQuantityTo = udo.U_FrqInputQuantityTo;
            model.U_FrqAcceptanceNumber = udo.U_FrqAcceptanceNumber;
            model.U_FrqAutoCreate =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FrqAutoCreate);
            model.U_FrqRejectionNumber = udo.U_FrqRejectionNumber;
            model.U_FrqCreatePool =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FrqCreatePool);
            model.U_FrqRefersTo  =  udo.U_FrqRefersTo;
            model.U_FrqARObligatory = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FrqARObligatory);
            // UDFsToModel copies the header's user-defined fields before the child lists are
            // built. Each child list is then always assigned a new List, so a protocol with no
            // filled rows yields an empty list rather than null.
            UDFsToModel(udo, model);            model.Properties = new List<modelsTestProtocol.TestProtocolProperties>();
            // Each row is cast with as to IAdvancedUDOChildBean, and only rows whose IsRowFilled
            // returns true are kept. For example, three source rows whose last one is unfilled
            // give two model rows, in their original order. ToList materialises the filtered rows
            // before ForEach runs.
            udo.Properties.Where(udoProperties => (udoProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoProperties =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolProperties();
                // The row is added to the list before its fields are set. This is fine because the
                // list holds a reference to the same object, so the assignments below still show
                // up in model.Properties.
                model.Properties.Add(modelItem);

                modelItem.Object = udoProperties.Object;
                modelItem.LogInst = udoProperties.LogInst;
                modelItem.U_PrpCode = udoProperties.U_PrpCode;
                // ConditionType? is converted from the source expression by numeric value, just
                // like the YesNoType casts. A null expression stays null.
                modelItem.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoProperties.U_Expression);
                modelItem.U_RangeValueFrom = udoProperties.U_RangeValueFrom;
                modelItem.U_RangeValueTo = udoProperties.U_RangeValueTo;
                modelItem.U_ValidFromDate = udoProperties.U_ValidFromDate;
                modelItem.U_ValidToDate = udoProperties.U_ValidToDate;
                modelItem.U_UnitOfMeasure = udoProperties.U_UnitOfMeasure;
                modelItem.U_RefCode = udoProperties.U_RefCode;
                modelItem.U_Remarks = udoProperties.U_Remarks;
                // U_Sequence and U_LineNum are copied unchanged. The model rows are not renumbered
                // or re-sorted, so gaps left by skipped rows stay in the line numbers.
                modelItem.U_Sequence = udoProperties.U_Sequence;
                modelItem.U_LineNum = udoProperties.U_LineNum;
                // Per-row user-defined fields are copied after the fixed fields, so the row is
                // complete by the time the loop moves on.
                UDFsToModel(udoProperties, modelItem);
            });
            model.Resources = new List<modelsTestProtocol.TestProtocolResources>();
            // Resources use the same filled-row filter, so an unfilled resource row produces no
            // model entry and does not shift the others' order.
            udo.Resources.Where(udoResources => (udoResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoResources =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolResources();
                model.Resources.Add(modelItem);

                modelItem.Object = udoResources.Object;
                modelItem.LogInst = udoResources.LogInst;
                modelItem.U_RscCode = udoResources.U_RscCode;
                modelItem.U_ValidFrom = udoResources.U_ValidFrom;
                modelItem.U_ValidTo = udoResources.U_ValidTo;
                // The quantity is passed through unchanged, so zero or negative values reach the
                // model as they are.
                modelItem.U_Quantity = udoResources.U_Quantity;
                modelItem.U_Remarks = udoResources.U_Remarks;
                modelItem.U_WhsCode = udoResources.U_WhsCode;
                modelItem.U_LineNum = udoResources.U_LineNum;
                UDFsToModel(udoResources, modelItem);
            });
            model.Items = new List<modelsTestProtocol.TestProtocolItems>();
            // Item rows use the same filter-then-copy pattern. Their U_ItemCode belongs to the row
            // and is independent of the header's U_ItemCode.
            udo.Items.Where(udoItems => (udoItems as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItems =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolItems();
                model.Items.Add(modelItem);

                modelItem.Object = udoItems.Object;
                modelItem.LogInst = udoItems.LogInst;
                modelItem.U_ItemCode = udoItems.U_ItemCode;
                modelItem.U_WhsCode = udoItems.U_WhsCode;
                modelItem.U_Quantity = udoItems.U_Quantity;
                modelItem.U_ValidFrom = udoItems.U_ValidFrom;
                modelItem.U_ValidTo = udoItems.U_ValidTo;
                modelItem.U_Remarks = udoItems.U_Remarks;
                modelItem.U_LineNum = udoItems.U_LineNum;
                UDFsToModel(udoItems, modelItem);
            });
            model.FrequencyRules = new List<modelsTestProtocol.TestProtocolFrequencyRules>();
            // Frequency rule rows are filtered the same way. Only the fields listed below, plus
            // user-defined fields, reach the model.
            udo.FrequencyRules.Where(udoFrequencyRules => (udoFrequencyRules as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFrequencyRules =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolFrequencyRules();
                model.FrequencyRules.Add(modelItem);

                modelItem.U_RuleCode = udoFrequencyRules.U_RuleCode;
                modelItem.U_CounterSchemeCode = udoFrequencyRules.U_CounterSchemeCode;
                modelItem.U_Active = udoFrequencyRules.U_Active;
                // U_UseFor is cast to FrequencyRuleUseFor? by numeric value. The quality plan rows
                // below use the same enum for their U_UseFor.
                modelItem.U_UseFor = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FrequencyRuleUseFor?)(udoFrequencyRules.U_UseFor);
                // The business partner qualification code and rating bounds are copied as pairs,
                // with no ordering check between From and To.
                modelItem.U_BPQualCodeFrom = udoFrequencyRules.U_BPQualCodeFrom;
                modelItem.U_BPQualCodeTo = udoFrequencyRules.U_BPQualCodeTo;
                modelItem.U_BPQualRatingFrom = udoFrequencyRules.U_BPQualRatingFrom;
                modelItem.U_BPQualRatingTo = udoFrequencyRules.U_BPQualRatingTo;
                modelItem.U_CounterValue = udoFrequencyRules.U_CounterValue;
                modelItem.U_CloseQcTests = udoFrequencyRules.U_CloseQcTests;
                modelItem.U_PenaltyQcTest = udoFrequencyRules.U_PenaltyQcTest;
                // Penalty settings are copied as-is alongside the counter value. Nothing is
                // computed from them in this method.
                modelItem.U_PenaltyCounterVal = udoFrequencyRules.U_PenaltyCounterVal;
                modelItem.U_Remarks = udoFrequencyRules.U_Remarks;
                modelItem.U_LineNum = udoFrequencyRules.U_LineNum;
                UDFsToModel(udoFrequencyRules, modelItem);
            });
            model.QualityPlans = new List<modelsTestProtocol.TestProtocolQualityPlans>();
            // Quality plan rows use the same filled-row filter before conversion.
            udo.QualityPlans.Where(udoQualityPlans => (udoQualityPlans as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoQualityPlans =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolQualityPlans();
                model.QualityPlans.Add(modelItem);

                modelItem.U_QualityPlanCode = udoQualityPlans.U_QualityPlanCode;
                // Here U_Active goes through the YesNoType? cast, so the plan's active flag maps
                // by numeric value.
                modelItem.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoQualityPlans.U_Active);
                modelItem.U_UseFor = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FrequencyRuleUseFor?)(udoQualityPlans.U_UseFor);
                modelItem.U_BPQualCodeFrom = udoQualityPlans.U_BPQualCodeFrom;
                modelItem.U_BPQualCodeTo = udoQualityPlans.U_BPQualCodeTo;
                modelItem.U_BPQualRatingFrom = udoQualityPlans.U_BPQualRatingFrom;
                modelItem.U_BPQualRatingTo = udoQualityPlans.U_BPQualRatingTo;
                modelItem.U_Remarks = udoQualityPlans.U_Remarks;
                modelItem.U_LineNum = udoQualityPlans.U_LineNum;
                UDFsToModel(udoQualityPlans, modelItem);
            });
            model.Attachments = new List<modelsTestProtocol.TestProtocolAttachments>();
            // Attachment rows are filtered the same way, and each kept row copies its Code along
            // with the file details.
            udo.Attachments.Where(udoAttachments => (udoAttachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAttachments =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolAttachments();
                model.Attachments.Add(modelItem);

                modelItem.Code = udoAttachments.Code;
                modelItem.Object = udoAttachments.Object;
                modelItem.LogInst = udoAttachments.LogInst;
                modelItem.U_Path = udoAttachments.U_Path;
                // U_Path, U_FullPath and U_FileName are copied as separate strings. No path is
                // combined or checked here.
                modelItem.U_FullPath = udoAttachments.U_FullPath;
                modelItem.U_FileName = udoAttachments.U_FileName;
                modelItem.U_AttDate = udoAttachments.U_AttDate;
                modelItem.U_LineNum = udoAttachments.U_LineNum;
                UDFsToModel(udoAttachments, modelItem);
            });
            model.ItemProperties = new List<modelsTestProtocol.TestProtocolItemProperties>();
            // Item property rows use the same filter. Their fields mirror the protocol Properties
            // rows, except that no Object and no U_UnitOfMeasure are copied.
            udo.ItemProperties.Where(udoItemProperties => (udoItemProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItemProperties =>
            {
                var modelItem = new modelsTestProtocol.TestProtocolItemProperties();
                model.ItemProperties.Add(modelItem);

                modelItem.LogInst = udoItemProperties.LogInst;
                modelItem.U_PrpCode = udoItemProperties.U_PrpCode;
                // U_Expression is cast to ConditionType? by numeric value, matching the conversion
                // used for Properties.
                modelItem.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoItemProperties.U_Expression);
                modelItem.U_RangeValueFrom = udoItemProperties.U_RangeValueFrom;
                modelItem.U_RangeValueTo = udoItemProperties.U_RangeValueTo;
                modelItem.U_ValidFromDate = udoItemProperties.U_ValidFromDate;
                modelItem.U_ValidToDate = udoItemProperties.U_ValidToDate;
                modelItem.U_RefCode = udoItemProperties.U_RefCode;
                modelItem.U_Remarks = udoItemProperties.U_Remarks;
                modelItem.U_Sequence = udoItemProperties.U_Sequence;
                modelItem.U_LineNum = udoItemProperties.U_LineNum;
                UDFsToModel(udoItemProperties, modelItem);
            });


            // The returned model contains the header, the user-defined fields, and all seven
            // lists, each holding only filled rows in their source order.
            return model;
        }
    }
}
