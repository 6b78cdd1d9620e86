/*
 * Copies a test protocol model onto an ITestProtocol UDO object that the caller passes in, and
 * returns that same object. Header fields go first, then the header's user-defined fields, then
 * seven child collections in a fixed order. A null model value means "not supplied", so the
 * matching UDO field keeps whatever it already held. Every child collection follows the same
 * pattern: unless WithDefauls is true, the existing rows are deleted from the highest position
 * down. Each model row is then written into the last row, or into a newly appended row when that
 * last row is already filled.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<Models.Models.TestProtocol.TestProtocol, ITestProtocol>
    {
        /// <summary>
        /// Fills the UDO in place rather than building a new object. The model is changed as well,
        /// because any null child list is replaced with an empty one. WithDefauls is read through
        /// .Value once per collection, so it must hold a value before this method is called.
        /// </summary>
        public override ITestProtocol FillNew(ITestProtocol udo, Models.Models.TestProtocol.TestProtocol model)
        {
            // The code field is the only header field copied without a null check, so a null code
            // in the model overwrites the UDO's code. Every other header field is copied only when
            // the model supplies it.
            udo.U_TestPrclCode = model.U_TestPrclCode;
            if (model.U_TestPrclName != null) udo.U_TestPrclName = model.U_TestPrclName;
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_RevCode != null) udo.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
            if (model.U_TemplateCode != null) udo.U_TemplateCode = model.U_TemplateCode;
            // Dates and numbers are nullable in the model and are unwrapped with .Value only after
            // the null check, so an absent value never reaches the UDO's non-nullable property.
            if (model.U_ValidFrom != null) udo.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udo.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Project != null) udo.U_Project = model.U_Project;
            if (model.U_FrqQuantity != null) udo.U_FrqQuantity = model.U_FrqQuantity.Value;
            if (model.U_FrqPercentage != null) udo.U_FrqPercentage = model.U_FrqPercentage;
            if (model.U_FrqUoM != null) udo.U_FrqUoM = model.U_FrqUoM;
            if (model.U_FrqRemarks != null) udo.U_FrqRemarks = model.U_FrqRemarks;
            if (model.U_FrqTimeBtwnTests != null) udo.U_FrqTimeBtwnTests = model.U_FrqTimeBtwnTests;
            if (model.U_FrqAfterNoBatch != null) udo.U_FrqAfterNoBatch = model.U_FrqAfterNoBatch.Value;
            if (model.U_FrqRecInspDate != null) udo.U_FrqRecInspDate = model.U_FrqRecInspDate;
            if (model.U_FrqSpecDate != null) udo.U_FrqSpecDate = model.U_FrqSpecDate.Value;
            if (model.U_FrqLastTestDate != null) udo.U_FrqLastTestDate = model.U_FrqLastTestDate.Value;
            if (model.U_FrqNextTestDate != null) udo.U_FrqNextTestDate = model.U_FrqNextTestDate.Value;
            // The model's flag value is cast to YesNoType by its underlying number, so both sides
            // must use the same numbering. A C# enum cast does not validate, so a number with no
            // matching YesNoType member is stored unchanged.
            if (model.U_TrsPurGdsRcptPo != null) udo.U_TrsPurGdsRcptPo = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsPurGdsRcptPo.Value);
            if (model.U_TrsPurGdsRcptPoBp != null) udo.U_TrsPurGdsRcptPoBp = model.U_TrsPurGdsRcptPoBp;
            if (model.U_TrsPurApInv != null) udo.U_TrsPurApInv = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsPurApInv.Value);
            if (model.U_TrsMnfPickRcpt != null) udo.U_TrsMnfPickRcpt = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfPickRcpt.Value);
            if (model.U_TrsMnfPickRcptBp != null) udo.U_TrsMnfPickRcptBp = model.U_TrsMnfPickRcptBp;
            if (model.U_TrsMnfPickRcptEmptyBpNot4All != null) udo.U_TrsMnfPickRcptEmptyBpNot4All = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfPickRcptEmptyBpNot4All.Value);
            if (model.U_TrsMnfGdsRcpt != null) udo.U_TrsMnfGdsRcpt = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfGdsRcpt.Value);
            if (model.U_TrsMnfOrder != null) udo.U_TrsMnfOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsMnfOrder.Value);
            if (model.U_TrsLinkSNsBatchesAuto != null) udo.U_TrsLinkSNsBatchesAuto = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsLinkSNsBatchesAuto.Value);
            if (model.U_TrsOprCode != null) udo.U_TrsOprCode = model.U_TrsOprCode;
            if (model.U_TsrOnly4MorWithOperation != null) udo.U_TsrOnly4MorWithOperation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TsrOnly4MorWithOperation.Value);
            if (model.U_TrsInvBtchReTest != null) udo.U_TrsInvBtchReTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsInvBtchReTest.Value);
            if (model.U_TrsInvSnReTest != null) udo.U_TrsInvSnReTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TrsInvSnReTest.Value);
            if (model.U_Instructions != null) udo.U_Instructions = model.U_Instructions;
            if (model.U_StockTrans != null) udo.U_StockTrans = model.U_StockTrans;
            if (model.U_TrsCpl != null) udo.U_TrsCpl = model.U_TrsCpl;
            if (model.U_UseFreqRules != null) udo.U_UseFreqRules = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseFreqRules.Value);
            if (model.U_FrqParamsFromQPlan != null) udo.U_FrqParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqParamsFromQPlan.Value);
            if (model.U_FrqNumberOfSamples != null) udo.U_FrqNumberOfSamples = model.U_FrqNumberOfSamples.Value;
            if (model.U_FrqInputQuantityFrom != null) udo.U_FrqInputQuantityFrom = model.U_FrqInputQuantityFrom.Value;
            if (model.U_FrqInputQuantityTo != null) udo.U_FrqInputQuantityTo = model.U_FrqInputQuantityTo.Value;
            if (model.U_FrqAcceptanceNumber != null) udo.U_FrqAcceptanceNumber = model.U_FrqAcceptanceNumber.Value;
            if (model.U_FrqAutoCreate != null) udo.U_FrqAutoCreate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqAutoCreate.Value);
            if (model.U_FrqRejectionNumber != null) udo.U_FrqRejectionNumber = model.U_FrqRejectionNumber.Value;
            if (model.U_FrqCreatePool != null) udo.U_FrqCreatePool = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqCreatePool.Value);
            if (model.U_FrqRefersTo != null) udo.U_FrqRefersTo = model.U_FrqRefersTo;
            if (model.U_FrqARObligatory != null) udo.U_FrqARObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FrqARObligatory.Value);

            // Copies the header's user-defined fields after the fixed ones. The same helper is
            // called again inside each child loop below, with that collection's bean and the
            // current model row.
            UDFsToUdo(udo, model, true);

            // Replacing a null list with an empty one lets the ForEach below run without a null
            // check. With an empty list and WithDefauls false, the collection ends up with its
            // rows deleted and nothing added.
            if (model.Properties == null) model.Properties = new List<TestProtocolProperties>();
            // The rows that already exist are read from the master bean behind the Properties
            // collection. This must happen before any deletion, because their positions drive the
            // removal loop.
            var existedRows = ((IAdvancedUDOChildBean)udo.Properties).IMasterBean.Childs;
            // With WithDefauls false, the UDO's existing rows are discarded so that only the
            // model's rows remain. With it true, the existing rows stay and the model rows are
            // added after them.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted in descending order so that removing one row never shifts
                // the rows still waiting to be removed. For example, rows at positions 0, 1 and 2
                // are deleted as 2, then 1, then 0. In ascending order, deleting 0 would move the
                // old row 1 to position 0, and the later deletes would miss it.
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.Properties.DelRowAtPos(r);
                }
            }
            model.Properties.ForEach(properties =>
            {
                // Each model row first points the cursor at the collection's last row. If that row
                // is still empty, it is reused instead of adding a new one. With two model rows
                // and an empty last row, the first model row fills that row, and the second finds
                // it filled and appends another.
                udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Properties).IsRowFilled())
                {
                    // After appending, the cursor is set again to the new last index. This ensures
                    // the field assignments below go into the fresh row and not into the filled
                    // one.
                    udo.Properties.Add();
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                }

                // The setters on udo.Properties write into whichever line is current, so every
                // assignment in this block lands in the row chosen above. Null fields in the model
                // row leave that row's values untouched.
                if (properties.U_PrpCode != null) udo.Properties.U_PrpCode = properties.U_PrpCode;
                // The expression is cast to ConditionType by its underlying number, with the same
                // rule as the header flags: the numbering must match, and values are not
                // validated.
                if (properties.U_Expression != null) udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
                if (properties.U_RangeValueFrom != null) udo.Properties.U_RangeValueFrom = properties.U_RangeValueFrom.Value;
                if (properties.U_RangeValueTo != null) udo.Properties.U_RangeValueTo = properties.U_RangeValueTo.Value;
                if (properties.U_ValidFromDate != null) udo.Properties.U_ValidFromDate = properties.U_ValidFromDate.Value;
                if (properties.U_ValidToDate != null) udo.Properties.U_ValidToDate = properties.U_ValidToDate.Value;
                if (properties.U_UnitOfMeasure != null) udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;
                if (properties.U_RefCode != null) udo.Properties.U_RefCode = properties.U_RefCode;
                if (properties.U_Remarks != null) udo.Properties.U_Remarks = properties.U_Remarks;
                if (properties.U_Sequence != null) udo.Properties.U_Sequence = properties.U_Sequence.Value;

                // Copies the row's user-defined fields into the same current line, after its fixed
                // fields.
                UDFsToUdo(udo.Properties, properties, true);
            });

            // Resources repeats the Properties pattern. The null list is replaced with an empty
            // one, existing rows are cleared unless WithDefauls is true, and each model row fills
            // the last empty row or a new one.
            if (model.Resources == null) model.Resources = new List<TestProtocolResources>();
            existedRows = ((IAdvancedUDOChildBean)udo.Resources).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.Resources.DelRowAtPos(r);
                }
            }
            model.Resources.ForEach(resources =>
            {
                // The cursor is positioned again for each resource, because the previous iteration
                // may have left it on a row that is now filled.
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Resources).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }

                // Like the other child collections, only fields the model row supplies are
                // written. A row whose fields are all null still occupies a row if a new one had
                // to be appended for it.
                if (resources.U_RscCode != null) udo.Resources.U_RscCode = resources.U_RscCode;
                if (resources.U_ValidFrom != null) udo.Resources.U_ValidFrom = resources.U_ValidFrom.Value;
                if (resources.U_ValidTo != null) udo.Resources.U_ValidTo = resources.U_ValidTo.Value;
                if (resources.U_Quantity != null) udo.Resources.U_Quantity = resources.U_Quantity.Value;
                if (resources.U_Remarks != null) udo.Resources.U_Remarks = resources.U_Remarks;
                if (resources.U_WhsCode != null) udo.Resources.U_WhsCode = resources.U_WhsCode;

                UDFsToUdo(udo.Resources, resources, true);
            });

            // Items uses the same clear-then-fill sequence. Its existing rows are collected from
            // the Items bean before any are deleted.
            if (model.Items == null) model.Items = new List<TestProtocolItems>();
            existedRows = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.Items.DelRowAtPos(r);
                }
            }
            model.Items.ForEach(items =>
            {
                // Picks the last Items row and appends a new one only when that row already holds
                // data, so a single empty row is never left behind ahead of filled ones.
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Items).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }

                if (items.U_ItemCode != null) udo.Items.U_ItemCode = items.U_ItemCode;
                if (items.U_WhsCode != null) udo.Items.U_WhsCode = items.U_WhsCode;
                if (items.U_Quantity != null) udo.Items.U_Quantity = items.U_Quantity.Value;
                if (items.U_ValidFrom != null) udo.Items.U_ValidFrom = items.U_ValidFrom.Value;
                if (items.U_ValidTo != null) udo.Items.U_ValidTo = items.U_ValidTo.Value;
                if (items.U_Remarks != null) udo.Items.U_Remarks = items.U_Remarks;

                UDFsToUdo(udo.Items, items, true);
            });

            // Frequency rules follow the same pattern. These rows are written after the header's
            // frequency settings, which were copied above.
            if (model.FrequencyRules == null) model.FrequencyRules = new List<TestProtocolFrequencyRules>();
            existedRows = ((IAdvancedUDOChildBean)udo.FrequencyRules).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.FrequencyRules.DelRowAtPos(r);
                }
            }
            model.FrequencyRules.ForEach(frequencyRules =>
            {
                // The last frequency-rule row is reused if it is empty. Otherwise a new row is
                // added and selected.
                udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                if (((IAdvancedUDOChildBean)udo.FrequencyRules).IsRowFilled())
                {
                    udo.FrequencyRules.Add();
                    udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                }

                if (frequencyRules.U_RuleCode != null) udo.FrequencyRules.U_RuleCode = frequencyRules.U_RuleCode;
                if (frequencyRules.U_CounterSchemeCode != null) udo.FrequencyRules.U_CounterSchemeCode = frequencyRules.U_CounterSchemeCode;
                // Here the active flag is assigned directly, without an enum cast. In the
                // quality-plan rows below, the matching flag is cast to YesNoType.
                if (frequencyRules.U_Active != null) udo.FrequencyRules.U_Active = frequencyRules.U_Active;
                // The use-for value is cast by number to FrequencyRuleUseFor. The quality-plan
                // rows cast to the same enum type, so both collections depend on its numbering.
                if (frequencyRules.U_UseFor != null) udo.FrequencyRules.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)(frequencyRules.U_UseFor.Value);
                if (frequencyRules.U_BPQualCodeFrom != null) udo.FrequencyRules.U_BPQualCodeFrom = frequencyRules.U_BPQualCodeFrom;
                if (frequencyRules.U_BPQualCodeTo != null) udo.FrequencyRules.U_BPQualCodeTo = frequencyRules.U_BPQualCodeTo;
                if (frequencyRules.U_BPQualRatingFrom != null) udo.FrequencyRules.U_BPQualRatingFrom = frequencyRules.U_BPQualRatingFrom.Value;
                if (frequencyRules.U_BPQualRatingTo != null) udo.FrequencyRules.U_BPQualRatingTo = frequencyRules.U_BPQualRatingTo.Value;
                if (frequencyRules.U_CounterValue != null) udo.FrequencyRules.U_CounterValue = frequencyRules.U_CounterValue.Value;
                if (frequencyRules.U_CloseQcTests != null) udo.FrequencyRules.U_CloseQcTests = frequencyRules.U_CloseQcTests;
                if (frequencyRules.U_PenaltyQcTest != null) udo.FrequencyRules.U_PenaltyQcTest = frequencyRules.U_PenaltyQcTest;
                if (frequencyRules.U_PenaltyCounterVal != null) udo.FrequencyRules.U_PenaltyCounterVal = frequencyRules.U_PenaltyCounterVal.Value;
                if (frequencyRules.U_Remarks != null) udo.FrequencyRules.U_Remarks = frequencyRules.U_Remarks;

                UDFsToUdo(udo.FrequencyRules, frequencyRules, true);
            });

            // Quality plans repeat the same removal and fill steps. Their existing rows are
            // removed in descending position order unless WithDefauls is true.
            if (model.QualityPlans == null) model.QualityPlans = new List<TestProtocolQualityPlans>();
            existedRows = ((IAdvancedUDOChildBean)udo.QualityPlans).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.QualityPlans.DelRowAtPos(r);
                }
            }
            model.QualityPlans.ForEach(qualityPlans =>
            {
                // The cursor moves to the last quality-plan row before the filled check, so each
                // model row gets its own row.
                udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                if (((IAdvancedUDOChildBean)udo.QualityPlans).IsRowFilled())
                {
                    udo.QualityPlans.Add();
                    udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                }

                if (qualityPlans.U_QualityPlanCode != null) udo.QualityPlans.U_QualityPlanCode = qualityPlans.U_QualityPlanCode;
                // The active flag is converted to YesNoType by its underlying number before it is
                // stored.
                if (qualityPlans.U_Active != null) udo.QualityPlans.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(qualityPlans.U_Active.Value);
                if (qualityPlans.U_UseFor != null) udo.QualityPlans.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)(qualityPlans.U_UseFor.Value);
                if (qualityPlans.U_BPQualCodeFrom != null) udo.QualityPlans.U_BPQualCodeFrom = qualityPlans.U_BPQualCodeFrom;
                if (qualityPlans.U_BPQualCodeTo != null) udo.QualityPlans.U_BPQualCodeTo = qualityPlans.U_BPQualCodeTo;
                if (qualityPlans.U_BPQualRatingFrom != null) udo.QualityPlans.U_BPQualRatingFrom = qualityPlans.U_BPQualRatingFrom.Value;
                if (qualityPlans.U_BPQualRatingTo != null) udo.QualityPlans.U_BPQualRatingTo = qualityPlans.U_BPQualRatingTo.Value;
                if (qualityPlans.U_Remarks != null) udo.QualityPlans.U_Remarks = qualityPlans.U_Remarks;

                UDFsToUdo(udo.QualityPlans, qualityPlans, true);
            });

            // Attachments are cleared and refilled the same way. Only path, full path, file name
            // and date are copied, plus user-defined fields.
            if (model.Attachments == null) model.Attachments = new List<TestProtocolAttachments>();
            existedRows = ((IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.Attachments.DelRowAtPos(r);
                }
            }
            model.Attachments.ForEach(attachments =>
            {
                // As with the other collections, the last attachment row is reused when empty and
                // a new one is appended otherwise.
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Attachments).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }

                if (attachments.U_Path != null) udo.Attachments.U_Path = attachments.U_Path;
                if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_FileName != null) udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate != null) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;

                UDFsToUdo(udo.Attachments, attachments, true);
            });

            // Item properties are the last collection handled. They use the same pattern and
            // mostly the same fields as Properties, but there is no unit-of-measure field here.
            if (model.ItemProperties == null) model.ItemProperties = new List<TestProtocolItemProperties>();
            existedRows = ((IAdvancedUDOChildBean)udo.ItemProperties).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                var toRemove = existedRows.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).Select(i => i);
                foreach (var r in toRemove)
                {
                    udo.ItemProperties.DelRowAtPos(r);
                }
            }
            model.ItemProperties.ForEach(itemProperties =>
            {
                // The cursor goes to the last item-property row, and a row is appended only when
                // that one is already filled.
                udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                if (((IAdvancedUDOChildBean)udo.ItemProperties).IsRowFilled())
                {
                    udo.ItemProperties.Add();
                    udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                }

                if (itemProperties.U_PrpCode != null) udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                // The expression is cast by its underlying number to ConditionType, exactly as in
                // the Properties rows.
                if (itemProperties.U_Expression != null) udo.ItemProperties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(itemProperties.U_Expression.Value);
                if (itemProperties.U_RangeValueFrom != null) udo.ItemProperties.U_RangeValueFrom = itemProperties.U_RangeValueFrom.Value;
                if (itemProperties.U_RangeValueTo != null) udo.ItemProperties.U_RangeValueTo = itemProperties.U_RangeValueTo.Value;
                if (itemProperties.U_ValidFromDate != null) udo.ItemProperties.U_ValidFromDate = itemProperties.U_ValidFromDate.Value;
                if (itemProperties.U_ValidToDate != null) udo.ItemProperties.U_ValidToDate = itemProperties.U_ValidToDate.Value;
                if (itemProperties.U_RefCode != null) udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
                if (itemProperties.U_Remarks != null) udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
                if (itemProperties.U_Sequence != null) udo.ItemProperties.U_Sequence = itemProperties.U_Sequence.Value;

                UDFsToUdo(udo.ItemProperties, itemProperties, true);
            });

            // Returns the same instance that was passed in, now holding the header values, the
            // header's user-defined fields and all seven child collections.
            return udo;
        }
    }
}
