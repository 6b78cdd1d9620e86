/*
 * Copies a test protocol model onto an existing UDO bean and returns that same bean: header fields
 * first, then seven child collections in a fixed order (Properties, Resources, Items,
 * FrequencyRules, QualityPlans, Attachments, ItemProperties). Every collection follows the same
 * steps. A null model list becomes an empty one, and the bean's existing rows are deleted unless
 * WithDefauls is true. Each model row is then written to the last bean row, or to a newly added
 * row when the last one is already filled. Nullable fields are written only when they hold a
 * value, so a null keeps whatever the bean already has, and UDFsToUdo runs after the typed fields
 * of the header and of every row.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API;
using System.Collections.Generic;
using System.Linq;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<Models.Models.TestProtocol.TestProtocol, ITestProtocol>
    {
        /// <summary>
        /// Fills the bean in place from the model and hands the same instance back to the caller.
        /// The method also changes the model: any null child list on it is replaced by an empty
        /// list. It requires model.WithDefauls to hold a value, and every child collection on the
        /// bean must implement IAdvancedUDOChildBean; otherwise a `.Value` or member access below
        /// throws partway through, leaving the bean partly filled.
        /// </summary>
        protected override ITestProtocol FillNewExtended(ITestProtocol udo, Models.Models.TestProtocol.TestProtocol model)
        {
            // These six system fields go through the string indexer and are copied even when the
            // model value is null, so a null here is written to the bean instead of being skipped.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // U_TestPrclCode is the only typed header field set without a null check, so a null
            // code is passed straight to the bean.
            udo.U_TestPrclCode = model.U_TestPrclCode;
            // From here on each optional field is guarded: a null model value leaves the bean's
            // current or default value in place, and it never clears it.
            if (model.U_TestPrclName != null)
            {
                udo.U_TestPrclName = model.U_TestPrclName;
            }
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_ItemCode != null)
            {
                udo.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_RevCode != null)
            {
                udo.U_RevCode = model.U_RevCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_BinCode != null)
            {
                udo.U_BinCode = model.U_BinCode;
            }
            if (model.U_TemplateCode != null)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_ValidFrom != null)
            {
                // The null check comes before `.Value`, because reading `.Value` on an empty
                // nullable throws InvalidOperationException.
                udo.U_ValidFrom = model.U_ValidFrom.Value;
            }
            if (model.U_ValidTo != null)
            {
                udo.U_ValidTo = model.U_ValidTo.Value;
            }
            if (model.U_Project != null)
            {
                udo.U_Project = model.U_Project;
            }
            if (model.U_FrqQuantity != null)
            {
                // The explicit double cast on a nullable value throws when the value is empty, so
                // it must stay inside the null guard, like the other casts below.
                udo.U_FrqQuantity = (double)model.U_FrqQuantity;
            }
            if (model.U_FrqPercentage != null)
            {
                // Unlike the quantity above, the percentage is assigned without a cast, so the
                // model and bean types must already be compatible.
                udo.U_FrqPercentage = model.U_FrqPercentage;
            }
            if (model.U_FrqUoM != null)
            {
                udo.U_FrqUoM = model.U_FrqUoM;
            }
            if (model.U_FrqRemarks != null)
            {
                udo.U_FrqRemarks = model.U_FrqRemarks;
            }
            if (model.U_FrqTimeBtwnTests != null)
            {
                udo.U_FrqTimeBtwnTests = model.U_FrqTimeBtwnTests;
            }
            if (model.U_FrqAfterNoBatch != null)
            {
                // The value is converted with an explicit int cast. Keep the guard, because an
                // empty nullable cannot be cast to int.
                udo.U_FrqAfterNoBatch = (int)model.U_FrqAfterNoBatch;
            }
            if (model.U_FrqRecInspDate != null)
            {
                udo.U_FrqRecInspDate = model.U_FrqRecInspDate;
            }
            if (model.U_FrqSpecDate != null)
            {
                udo.U_FrqSpecDate = model.U_FrqSpecDate.Value;
            }
            if (model.U_FrqLastTestDate != null)
            {
                udo.U_FrqLastTestDate = model.U_FrqLastTestDate.Value;
            }
            if (model.U_FrqNextTestDate != null)
            {
                udo.U_FrqNextTestDate = model.U_FrqNextTestDate.Value;
            }
            if (model.U_TrsPurGdsRcptPo != null)
            {
                // The YES/NO style flags are cast to Enums.YesNoType by their underlying value. C#
                // enum casts do not check that a value is defined, so an out-of-range number
                // reaches the bean unchanged.
                udo.U_TrsPurGdsRcptPo = (Enums.YesNoType)model.U_TrsPurGdsRcptPo;
            }
            if (model.U_TrsPurGdsRcptPoBp != null)
            {
                udo.U_TrsPurGdsRcptPoBp = model.U_TrsPurGdsRcptPoBp;
            }
            if (model.U_TrsPurApInv != null)
            {
                udo.U_TrsPurApInv = (Enums.YesNoType)model.U_TrsPurApInv;
            }
            if (model.U_TrsMnfPickRcpt != null)
            {
                udo.U_TrsMnfPickRcpt = (Enums.YesNoType)model.U_TrsMnfPickRcpt;
            }
            if (model.U_TrsMnfPickRcptBp != null)
            {
                udo.U_TrsMnfPickRcptBp = model.U_TrsMnfPickRcptBp;
            }
            // This flag is handled like the other YesNoType flags: it is written only when the
            // model supplies a value.
            if (model.U_TrsMnfPickRcptEmptyBpNot4All != null)
            {
                udo.U_TrsMnfPickRcptEmptyBpNot4All = (Enums.YesNoType)model.U_TrsMnfPickRcptEmptyBpNot4All;
            }
            if (model.U_TrsMnfGdsRcpt != null)
            {
                udo.U_TrsMnfGdsRcpt = (Enums.YesNoType)model.U_TrsMnfGdsRcpt;
            }
            if (model.U_TrsMnfOrder != null)
            {
                udo.U_TrsMnfOrder = (Enums.YesNoType)model.U_TrsMnfOrder;
            }
            if (model.U_TrsLinkSNsBatchesAuto != null)
            {
                udo.U_TrsLinkSNsBatchesAuto = (Enums.YesNoType)model.U_TrsLinkSNsBatchesAuto;
            }
            if (model.U_TrsOprCode != null)
            {
                udo.U_TrsOprCode = model.U_TrsOprCode;
            }
            if (model.U_TsrOnly4MorWithOperation != null)
            {
                udo.U_TsrOnly4MorWithOperation = (Enums.YesNoType)model.U_TsrOnly4MorWithOperation;
            }
            if (model.U_TrsInvBtchReTest != null)
            {
                udo.U_TrsInvBtchReTest = (Enums.YesNoType)model.U_TrsInvBtchReTest;
            }
            if (model.U_TrsInvSnReTest != null)
            {
                udo.U_TrsInvSnReTest = (Enums.YesNoType)model.U_TrsInvSnReTest;
            }
            // Free-text and code fields such as instructions and stock transaction settings are
            // copied as they stand, with no trimming or checks.
            if (model.U_Instructions != null)
            {
                udo.U_Instructions = model.U_Instructions;
            }
            if (model.U_StockTrans != null)
            {
                udo.U_StockTrans = model.U_StockTrans;
            }
            if (model.U_TrsCpl != null)
            {
                udo.U_TrsCpl = model.U_TrsCpl;
            }
            if (model.U_UseFreqRules != null)
            {
                udo.U_UseFreqRules = (Enums.YesNoType)model.U_UseFreqRules;
            }
            if (model.U_FrqParamsFromQPlan != null)
            {
                udo.U_FrqParamsFromQPlan = (Enums.YesNoType)model.U_FrqParamsFromQPlan;
            }
            // The sampling counts (samples, acceptance and rejection numbers) are cast to int, and
            // the input quantity range is cast to double. No check is made that the From value is
            // less than or equal to the To value.
            if (model.U_FrqNumberOfSamples != null)
            {
                udo.U_FrqNumberOfSamples = (int)model.U_FrqNumberOfSamples;
            }
            if (model.U_FrqInputQuantityFrom != null)
            {
                udo.U_FrqInputQuantityFrom = (double)model.U_FrqInputQuantityFrom;
            }
            if (model.U_FrqInputQuantityTo != null)
            {
                udo.U_FrqInputQuantityTo = (double)model.U_FrqInputQuantityTo;
            }
            if (model.U_FrqAcceptanceNumber != null)
            {
                udo.U_FrqAcceptanceNumber = (int)model.U_FrqAcceptanceNumber;
            }
            if (model.U_FrqAutoCreate != null)
            {
                udo.U_FrqAutoCreate = (Enums.YesNoType)model.U_FrqAutoCreate;
            }
            if (model.U_FrqRejectionNumber != null)
            {
                udo.U_FrqRejectionNumber = (int)model.U_FrqRejectionNumber;
            }
            if (model.U_FrqCreatePool != null)
            {
                udo.U_FrqCreatePool = (Enums.YesNoType)model.U_FrqCreatePool;
            }
            if (model.U_FrqRefersTo != null)
            {
                udo.U_FrqRefersTo = model.U_FrqRefersTo;
            }
            if (model.U_FrqARObligatory != null)
            {
                udo.U_FrqARObligatory = (Enums.YesNoType)model.U_FrqARObligatory;
            }
            // Copies user-defined fields from the model onto the header after the typed fields, so
            // if UDFsToUdo sets any of those fields as well, its value is the one that stays.
            this.UDFsToUdo(udo, model, true);
            // Replacing a null list with an empty one lets ForEach below run safely, and it also
            // leaves the caller's model holding the new empty list.
            if (model.Properties == null)
            {
                model.Properties = new List<TestProtocolProperties>();
            }
            // ToList takes a snapshot of the current child rows, so the positions can be listed
            // before any row is deleted and the loop does not walk a collection that changes under
            // it.
            List<IUDOChildBean> existingRows = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            // When WithDefauls is false, the model's rows replace the bean's rows. When it is
            // true, the rows already on the bean are kept and the model rows are added after them.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted from highest to lowest so that each deletion leaves the
                // positions still waiting unchanged. For example, with rows at 0, 1 and 2,
                // deleting 2, then 1, then 0 removes all three. Deleting in ascending order would
                // move old row 1 into position 0 after the first delete.
                foreach (int position in existingRows.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.Properties.DelRowAtPos(position);
            }
            model.Properties.ForEach((System.Action<TestProtocolProperties>)(properties =>
            {
                // Each model row first targets the bean's last row. If that row is already filled,
                // a new row is added and selected, and otherwise the empty last row is reused. For
                // example, a bean with one blank row takes the first model row there, and the
                // second model row finds it filled and so adds row 1.
                udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Properties.Add();
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                }
                // Object, LogInst and U_LineNum are written through the indexer without a null
                // check, so null values are passed on as they are.
                udo.Properties["Object"] = properties.Object;
                udo.Properties["LogInst"] = properties.LogInst;
                udo.Properties["U_LineNum"] = properties.U_LineNum;
                if (properties.U_PrpCode != null)
                {
                    udo.Properties.U_PrpCode = properties.U_PrpCode;
                }
                if (properties.U_Expression != null)
                {
                    // The expression flag is cast to bool, which is another reason it can only run
                    // once the null guard has passed.
                    udo.Properties.U_Expression = (bool)properties.U_Expression;
                }
                if (properties.U_RangeValueFrom != null)
                {
                    udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom;
                }
                if (properties.U_RangeValueTo != null)
                {
                    udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo;
                }
                if (properties.U_ValidFromDate != null)
                {
                    udo.Properties.U_ValidFromDate = properties.U_ValidFromDate.Value;
                }
                if (properties.U_ValidToDate != null)
                {
                    udo.Properties.U_ValidToDate = properties.U_ValidToDate.Value;
                }
                if (properties.U_UnitOfMeasure != null)
                {
                    udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;
                }
                if (properties.U_RefCode != null)
                {
                    udo.Properties.U_RefCode = properties.U_RefCode;
                }
                if (properties.U_Remarks != null)
                {
                    udo.Properties.U_Remarks = properties.U_Remarks;
                }
                if (properties.U_Sequence != null)
                {
                    udo.Properties.U_Sequence = (int)properties.U_Sequence;
                }
                // The row's user-defined fields are copied after its typed fields, using the same
                // flag as the header call.
                this.UDFsToUdo(udo.Properties, properties, true);
            }));
            // Resources go through the same steps as Properties: a null list becomes empty, rows
            // are cleared unless defaults are kept, and then each model row is appended.
            if (model.Resources == null)
            {
                model.Resources = new List<TestProtocolResources>();
            }
            List<IUDOChildBean> existingResourceRows = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                // Rows are deleted in descending position order so that the snapshot positions
                // stay valid during the loop.
                foreach (int position in existingResourceRows.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.Resources.DelRowAtPos(position);
            }
            model.Resources.ForEach((System.Action<TestProtocolResources>)(resources =>
            {
                // Reuses an unfilled last row, or adds a new one, in the same way as for
                // Properties.
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }
                udo.Resources["Object"] = resources.Object;
                udo.Resources["LogInst"] = resources.LogInst;
                udo.Resources["U_LineNum"] = resources.U_LineNum;
                if (resources.U_RscCode != null)
                {
                    udo.Resources.U_RscCode = resources.U_RscCode;
                }
                if (resources.U_ValidFrom != null)
                {
                    udo.Resources.U_ValidFrom = resources.U_ValidFrom.Value;
                }
                if (resources.U_ValidTo != null)
                {
                    udo.Resources.U_ValidTo = resources.U_ValidTo.Value;
                }
                if (resources.U_Quantity != null)
                {
                    // The resource quantity is cast to double. Zero or negative values are passed
                    // through without any check.
                    udo.Resources.U_Quantity = (double)resources.U_Quantity;
                }
                if (resources.U_Remarks != null)
                {
                    udo.Resources.U_Remarks = resources.U_Remarks;
                }
                if (resources.U_WhsCode != null)
                {
                    udo.Resources.U_WhsCode = resources.U_WhsCode;
                }
                // The resource row's user-defined fields are applied last, after its typed fields.
                this.UDFsToUdo(udo.Resources, resources, true);
            }));
            if (model.Items == null)
            {
                model.Items = new List<TestProtocolItems>();
            }
            // Items take the same path: a snapshot of the rows, an optional reverse-order delete,
            // and then one row per model entry.
            List<IUDOChildBean> existingItemRows = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                foreach (int position in existingItemRows.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.Items.DelRowAtPos(position);
            }
            model.Items.ForEach((System.Action<TestProtocolItems>)(items =>
            {
                // The current line is set to the last item row before checking whether it is
                // filled, so at most one new row is added for each model item.
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }
                udo.Items["Object"] = items.Object;
                udo.Items["LogInst"] = items.LogInst;
                udo.Items["U_LineNum"] = items.U_LineNum;
                if (items.U_ItemCode != null)
                {
                    udo.Items.U_ItemCode = items.U_ItemCode;
                }
                if (items.U_WhsCode != null)
                {
                    udo.Items.U_WhsCode = items.U_WhsCode;
                }
                if (items.U_Quantity != null)
                {
                    // As elsewhere in this method, the item quantity is cast to double only when
                    // present, and its value is not checked.
                    udo.Items.U_Quantity = (double)items.U_Quantity;
                }
                if (items.U_ValidFrom != null)
                {
                    udo.Items.U_ValidFrom = items.U_ValidFrom.Value;
                }
                if (items.U_ValidTo != null)
                {
                    udo.Items.U_ValidTo = items.U_ValidTo.Value;
                }
                if (items.U_Remarks != null)
                {
                    udo.Items.U_Remarks = items.U_Remarks;
                }
                // The item row's user-defined fields are written after the typed item fields.
                this.UDFsToUdo(udo.Items, items, true);
            }));
            if (model.FrequencyRules == null)
            {
                model.FrequencyRules = new List<TestProtocolFrequencyRules>();
            }
            // Frequency rules follow the same row pattern, though each row sets fewer system
            // fields than Properties does.
            List<IUDOChildBean> existingRows3 = (udo.FrequencyRules as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                foreach (int position in existingRows3.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.FrequencyRules.DelRowAtPos(position);
            }
            model.FrequencyRules.ForEach((System.Action<TestProtocolFrequencyRules>)(frequencyRules =>
            {
                // Writes into the empty last row, or adds one when the last row is already filled.
                udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                if ((udo.FrequencyRules as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.FrequencyRules.Add();
                    udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                }
                // Only U_LineNum is written through the indexer here. Object and LogInst are not
                // set on frequency-rule rows.
                udo.FrequencyRules["U_LineNum"] = frequencyRules.U_LineNum;
                if (frequencyRules.U_RuleCode != null)
                {
                    udo.FrequencyRules.U_RuleCode = frequencyRules.U_RuleCode;
                }
                if (frequencyRules.U_CounterSchemeCode != null)
                {
                    udo.FrequencyRules.U_CounterSchemeCode = frequencyRules.U_CounterSchemeCode;
                }
                if (frequencyRules.U_Active != null)
                {
                    // U_Active is assigned with no cast here, while the QualityPlans block below
                    // casts its U_Active to bool.
                    udo.FrequencyRules.U_Active = frequencyRules.U_Active;
                }
                if (frequencyRules.U_UseFor != null)
                {
                    // U_UseFor is cast to Enums.UseFor by underlying value, with no check that the
                    // value is defined.
                    udo.FrequencyRules.U_UseFor = (Enums.UseFor)frequencyRules.U_UseFor;
                }
                if (frequencyRules.U_BPQualCodeFrom != null)
                {
                    udo.FrequencyRules.U_BPQualCodeFrom = frequencyRules.U_BPQualCodeFrom;
                }
                if (frequencyRules.U_BPQualCodeTo != null)
                {
                    udo.FrequencyRules.U_BPQualCodeTo = frequencyRules.U_BPQualCodeTo;
                }
                // The rating bounds and counter values are cast to double. From and To are each
                // copied on their own, with no check of their order.
                if (frequencyRules.U_BPQualRatingFrom != null)
                {
                    udo.FrequencyRules.U_BPQualRatingFrom = (double)frequencyRules.U_BPQualRatingFrom;
                }
                if (frequencyRules.U_BPQualRatingTo != null)
                {
                    udo.FrequencyRules.U_BPQualRatingTo = (double)frequencyRules.U_BPQualRatingTo;
                }
                if (frequencyRules.U_CounterValue != null)
                {
                    udo.FrequencyRules.U_CounterValue = (double)frequencyRules.U_CounterValue;
                }
                if (frequencyRules.U_CloseQcTests != null)
                {
                    udo.FrequencyRules.U_CloseQcTests = frequencyRules.U_CloseQcTests;
                }
                if (frequencyRules.U_PenaltyQcTest != null)
                {
                    udo.FrequencyRules.U_PenaltyQcTest = frequencyRules.U_PenaltyQcTest;
                }
                if (frequencyRules.U_PenaltyCounterVal != null)
                {
                    udo.FrequencyRules.U_PenaltyCounterVal = (double)frequencyRules.U_PenaltyCounterVal;
                }
                if (frequencyRules.U_Remarks != null)
                {
                    udo.FrequencyRules.U_Remarks = frequencyRules.U_Remarks;
                }
                // The frequency-rule row's user-defined fields are applied last.
                this.UDFsToUdo(udo.FrequencyRules, frequencyRules, true);
            }));
            if (model.QualityPlans == null)
            {
                model.QualityPlans = new List<TestProtocolQualityPlans>();
            }
            // Quality plans are cleared and refilled in the same way as the collections above.
            List<IUDOChildBean> existingRows4 = (udo.QualityPlans as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                foreach (int position in existingRows4.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.QualityPlans.DelRowAtPos(position);
            }
            model.QualityPlans.ForEach((System.Action<TestProtocolQualityPlans>)(qualityPlans =>
            {
                udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                if ((udo.QualityPlans as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.QualityPlans.Add();
                    udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                }
                // As with frequency rules, only U_LineNum goes through the indexer. Object and
                // LogInst are left untouched.
                udo.QualityPlans["U_LineNum"] = qualityPlans.U_LineNum;
                if (qualityPlans.U_QualityPlanCode != null)
                {
                    udo.QualityPlans.U_QualityPlanCode = qualityPlans.U_QualityPlanCode;
                }
                if (qualityPlans.U_Active != null)
                {
                    // The active flag is cast to bool here, inside the null guard.
                    udo.QualityPlans.U_Active = (bool)qualityPlans.U_Active;
                }
                if (qualityPlans.U_UseFor != null)
                {
                    udo.QualityPlans.U_UseFor = (Enums.UseFor)qualityPlans.U_UseFor;
                }
                if (qualityPlans.U_BPQualCodeFrom != null)
                {
                    udo.QualityPlans.U_BPQualCodeFrom = qualityPlans.U_BPQualCodeFrom;
                }
                if (qualityPlans.U_BPQualCodeTo != null)
                {
                    udo.QualityPlans.U_BPQualCodeTo = qualityPlans.U_BPQualCodeTo;
                }
                if (qualityPlans.U_BPQualRatingFrom != null)
                {
                    udo.QualityPlans.U_BPQualRatingFrom = (double)qualityPlans.U_BPQualRatingFrom;
                }
                if (qualityPlans.U_BPQualRatingTo != null)
                {
                    udo.QualityPlans.U_BPQualRatingTo = (double)qualityPlans.U_BPQualRatingTo;
                }
                if (qualityPlans.U_Remarks != null)
                {
                    udo.QualityPlans.U_Remarks = qualityPlans.U_Remarks;
                }
                // The quality-plan row's user-defined fields are copied after its typed fields.
                this.UDFsToUdo(udo.QualityPlans, qualityPlans, true);
            }));
            if (model.Attachments == null)
            {
                model.Attachments = new List<TestProtocolAttachments>();
            }
            // Attachments follow the same pattern: snapshot, optional delete in reverse order,
            // then append.
            List<IUDOChildBean> existingAttachmentRows = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                foreach (int position in existingAttachmentRows.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.Attachments.DelRowAtPos(position);
            }
            model.Attachments.ForEach((System.Action<TestProtocolAttachments>)(attachments =>
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                // Attachments are the only child rows that also copy a Code field. Together with
                // Object, LogInst and U_LineNum, it is written even when null.
                udo.Attachments["Code"] = attachments.Code;
                udo.Attachments["Object"] = attachments.Object;
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;
                // The relative path, full path and file name are copied separately as strings. No
                // check is made that they agree with one another.
                if (attachments.U_Path != null)
                {
                    udo.Attachments.U_Path = attachments.U_Path;
                }
                if (attachments.U_FullPath != null)
                {
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                }
                if (attachments.U_FileName != null)
                {
                    udo.Attachments.U_FileName = attachments.U_FileName;
                }
                if (attachments.U_AttDate != null)
                {
                    udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
                }
                // The attachment row's user-defined fields are applied last.
                this.UDFsToUdo(udo.Attachments, attachments, true);
            }));
            if (model.ItemProperties == null)
            {
                model.ItemProperties = new List<TestProtocolItemProperties>();
            }
            // Item properties are the last collection, handled with the same row replacement
            // steps.
            List<IUDOChildBean> existingRows5 = (udo.ItemProperties as IAdvancedUDOChildBean).IMasterBean.Childs.ToList<IUDOChildBean>();
            if (!model.WithDefauls.Value)
            {
                foreach (int position in existingRows5.Select<IUDOChildBean, int>((Func<IUDOChildBean, int>)(i => (i as IAdvancedUDOChildBean).CurrentPosition)).OrderByDescending<int, int>((Func<int, int>)(i => i)))
                    udo.ItemProperties.DelRowAtPos(position);
            }
            model.ItemProperties.ForEach((System.Action<TestProtocolItemProperties>)(itemProperties =>
            {
                udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ItemProperties.Add();
                    udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                }
                // LogInst and U_LineNum are written through the indexer, but unlike Properties,
                // Object is not set on these rows.
                udo.ItemProperties["LogInst"] = itemProperties.LogInst;
                udo.ItemProperties["U_LineNum"] = itemProperties.U_LineNum;
                if (itemProperties.U_PrpCode != null)
                {
                    udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                }
                if (itemProperties.U_Expression != null)
                {
                    // The expression flag is cast to bool only once a value is present, as in the
                    // Properties block.
                    udo.ItemProperties.U_Expression = (bool)itemProperties.U_Expression;
                }
                if (itemProperties.U_RangeValueFrom != null)
                {
                    udo.ItemProperties.U_RangeValueFrom = (double)itemProperties.U_RangeValueFrom;
                }
                if (itemProperties.U_RangeValueTo != null)
                {
                    udo.ItemProperties.U_RangeValueTo = (double)itemProperties.U_RangeValueTo;
                }
                if (itemProperties.U_ValidFromDate != null)
                {
                    udo.ItemProperties.U_ValidFromDate = itemProperties.U_ValidFromDate.Value;
                }
                if (itemProperties.U_ValidToDate != null)
                {
                    udo.ItemProperties.U_ValidToDate = itemProperties.U_ValidToDate.Value;
                }
                if (itemProperties.U_RefCode != null)
                {
                    udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
                }
                if (itemProperties.U_Remarks != null)
                {
                    udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
                }
                if (itemProperties.U_Sequence != null)
                {
                    udo.ItemProperties.U_Sequence = (int)itemProperties.U_Sequence;
                }
                // The item-property row's user-defined fields are copied after its typed fields.
                this.UDFsToUdo(udo.ItemProperties, itemProperties, true);
            }));
            // The bean that was passed in is returned after all the changes above have been made
            // to it.
            return udo;
        }
    }
}
