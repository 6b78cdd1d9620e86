/*
 * Copies a test-protocol model onto its ProcessForce UDO object, one child collection after
 * another. Properties and Resources write every model line to the last row: that row is reused
 * when it is empty, and otherwise a row is added after it. Items, FrequencyRules, QualityPlans,
 * Attachments and ItemProperties first take a CloneBean snapshot of the live rows and call Delete
 * once for each snapshot row that the model no longer names or that is empty. They then write
 * model lines with U_LineNum 0 to a fresh row and every other line to the snapshot row with the
 * same U_LineNum. In every collection a field is written only when its model value is non-null,
 * and UDFsToUdo runs last for each line.
 */
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<Models.Models.TestProtocol.TestProtocol, ITestProtocol>
    {
        /// <summary>
        /// Handles the seven collections in a fixed order. Because of the null checks, a null model
        /// value means the UDO field is left as it is, so a partial model changes only the fields
        /// it carries. If a nonzero U_LineNum is missing from the snapshot in any of the five
        /// matched collections, NotFoundException is thrown, and whatever was already written to
        /// earlier collections stays on the udo.
        /// </summary>
        protected override void FillValues(Models.Models.TestProtocol.TestProtocol model, ITestProtocol udo)
        {
            // The bean udo.Properties also acts as a cursor: the setters below write to whichever
            // row SetCurrentLine selected last.
            foreach (TestProtocolProperties properties in model.Properties)
            {
                var existingLine =
                    SBOCompanyProvider.FindLine(udo.Properties, childBean =>
                        childBean.U_LineNum == properties.U_LineNum);

                // Selects the last row; with Count 3 that is index 2. Checking this row before
                // adding means an empty trailing row is filled instead of a second row being
                // appended.
                udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                // When the last row already holds data, a row is added and the cursor moves to it,
                // so the writes below never overwrite an earlier row.
                if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Properties.Add();
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                }

                // Each model field is copied only when it is set; a null keeps the value the
                // selected row already has.
                if (properties.U_PrpCode != null)
                {
                    udo.Properties.U_PrpCode = properties.U_PrpCode;
                }

                if (properties.U_Expression != null)
                {
                    // The cast to ExpressionTypeEnum does no range check on the model value.
                    udo.Properties.U_Expression = (ExpressionTypeEnum)properties.U_Expression;
                }

                if (properties.U_RangeValueFrom != null)
                {
                    // The cast to double runs only after the null check, so a null value never
                    // reaches it.
                    udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom;
                }

                if (properties.U_RangeValueTo != null)
                {
                    udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo;
                }

                if (properties.U_ValidFromDate != null)
                {
                    // Dates are unwrapped to System.DateTime; a missing date leaves the stored
                    // date unchanged.
                    udo.Properties.U_ValidFromDate = (System.DateTime)properties.U_ValidFromDate;
                }

                if (properties.U_ValidToDate != null)
                {
                    udo.Properties.U_ValidToDate = (System.DateTime)properties.U_ValidToDate;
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

                // Runs after all the named fields for this row are set, with the current
                // Properties row as target, this model line as source, and the flag set to true.
                UDFsToUdo(udo.Properties, properties, true);
            }

            // Resources use the same path as Properties: each model line goes to the empty last
            // row or to a newly added row, never to an earlier one.
            foreach (TestProtocolResources resources in model.Resources)
            {
                var existingLine =
                    SBOCompanyProvider.FindLine(udo.Resources, childBean =>
                        childBean.U_LineNum == resources.U_LineNum);

                // With Count 4, the cursor goes to index 3, and a new row is added only if index 3
                // is filled.
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }

                if (resources.U_RscCode != null)
                {
                    udo.Resources.U_RscCode = resources.U_RscCode;
                }

                if (resources.U_ValidFrom != null)
                {
                    // The validity dates are copied independently, so nothing here checks that
                    // U_ValidFrom comes before U_ValidTo.
                    udo.Resources.U_ValidFrom = (System.DateTime)resources.U_ValidFrom;
                }

                if (resources.U_ValidTo != null)
                {
                    udo.Resources.U_ValidTo = (System.DateTime)resources.U_ValidTo;
                }

                if (resources.U_Quantity != null)
                {
                    // The quantity is unwrapped to double only when the model supplies one.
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

                // Called once per resource line, after its fixed fields, on the row the cursor
                // points to.
                UDFsToUdo(udo.Resources, resources, true);
            }

            // Snapshot of the Items rows, taken before any Delete call. Both the delete filter and
            // the lookup of numbered lines below read this snapshot, not the live collection.
            var itemsMasterBean = SBOCompanyProvider.CloneBean(udo.Items);

            foreach (var childBean in itemsMasterBean
                .Where(childBean => !model.Items.Any(items => childBean.U_LineNum == items.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                // Delete is called on the live udo.Items bean rather than on childBean, once for
                // each picked snapshot row.
                udo.Items.Delete();
            }
            // U_LineNum 0 marks a line to be created; any other number must name a row in the
            // snapshot.
            foreach (TestProtocolItems items in model.Items)
            {
                ITestProtocolItems existingLine = null;
                if (items.U_LineNum == 0)
                {
                    // New lines reuse an empty last row or get an appended one, as in Properties.
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }

                    // The live bean itself becomes the target, so the setters below write to its
                    // current row.
                    existingLine = udo.Items;
                }
                else
                {
                    // The lookup searches the snapshot. A model line whose snapshot row was empty
                    // is therefore picked for Delete above and still found here.
                    existingLine =
                        itemsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == items.U_LineNum) as
                            ITestProtocolItems;
                    if (existingLine == null)
                        throw new NotFoundException(
                            typeof(ITestProtocolItems).FullName + ".U_LineNum",
                            $@"{items.U_LineNum}");
                }

                // From here on, fields are written through existingLine, whichever branch set it.
                if (items.U_ItemCode != null)
                {
                    existingLine.U_ItemCode = items.U_ItemCode;
                }

                if (items.U_WhsCode != null)
                {
                    existingLine.U_WhsCode = items.U_WhsCode;
                }

                if (items.U_Quantity != null)
                {
                    // The quantity is unwrapped to double after the null check.
                    existingLine.U_Quantity = (double)items.U_Quantity;
                }

                if (items.U_ValidFrom != null)
                {
                    existingLine.U_ValidFrom = (System.DateTime)items.U_ValidFrom;
                }

                if (items.U_ValidTo != null)
                {
                    existingLine.U_ValidTo = (System.DateTime)items.U_ValidTo;
                }

                if (items.U_Remarks != null)
                {
                    existingLine.U_Remarks = items.U_Remarks;
                }

                // Receives the same target the fixed fields went to: the live bean for new lines,
                // the snapshot row for numbered ones.
                UDFsToUdo(existingLine, items, true);
            }

            // FrequencyRules repeat the Items steps: snapshot, Delete calls for rows the model
            // drops or that are empty, then writes to new or matched lines.
            var frequencyRulesMasterBean = SBOCompanyProvider.CloneBean(udo.FrequencyRules);

            // The rule is the same as for Items: a row absent from the model by U_LineNum, or an
            // empty row, produces one Delete call on the live collection.
            foreach (var childBean in frequencyRulesMasterBean
                .Where(childBean => !model.FrequencyRules.Any(frequencyRules =>
                    childBean.U_LineNum == frequencyRules.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                udo.FrequencyRules.Delete();
            }

            foreach (TestProtocolFrequencyRules frequencyRules in model.FrequencyRules)
            {
                ITestProtocolFrequencyRules existingLine = null;
                // A zero line number takes the append path; any other value is looked up in the
                // snapshot below.
                if (frequencyRules.U_LineNum == 0)
                {
                    udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                    if ((udo.FrequencyRules as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FrequencyRules.Add();
                        udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                    }

                    // For a new rule the live FrequencyRules bean is the target, positioned on its
                    // last row.
                    existingLine = udo.FrequencyRules;
                }
                else
                {
                    existingLine =
                        frequencyRulesMasterBean.FirstOrDefault(childBean =>
                            childBean.U_LineNum == frequencyRules.U_LineNum) as ITestProtocolFrequencyRules;
                    // An unknown rule line number aborts the whole fill with NotFoundException,
                    // naming ITestProtocolFrequencyRules.
                    if (existingLine == null)
                        throw new NotFoundException(
                            typeof(ITestProtocolFrequencyRules).FullName + ".U_LineNum",
                            $@"{frequencyRules.U_LineNum}");
                }

                if (frequencyRules.U_RuleCode != null)
                {
                    existingLine.U_RuleCode = frequencyRules.U_RuleCode;
                }

                if (frequencyRules.U_CounterSchemeCode != null)
                {
                    existingLine.U_CounterSchemeCode = frequencyRules.U_CounterSchemeCode;
                }

                // U_Active is assigned without a cast, so the model and row types must be directly
                // compatible here.
                if (frequencyRules.U_Active != null)
                {
                    existingLine.U_Active = frequencyRules.U_Active;
                }

                if (frequencyRules.U_UseFor != null)
                {
                    // The cast to ApplyOnEnum does no range check.
                    existingLine.U_UseFor = (ApplyOnEnum)frequencyRules.U_UseFor;
                }

                if (frequencyRules.U_BPQualCodeFrom != null)
                {
                    existingLine.U_BPQualCodeFrom = frequencyRules.U_BPQualCodeFrom;
                }

                if (frequencyRules.U_BPQualCodeTo != null)
                {
                    existingLine.U_BPQualCodeTo = frequencyRules.U_BPQualCodeTo;
                }

                if (frequencyRules.U_BPQualRatingFrom != null)
                {
                    // Qualification ratings are unwrapped to decimal, while the counter values
                    // below are unwrapped to double.
                    existingLine.U_BPQualRatingFrom = (decimal)frequencyRules.U_BPQualRatingFrom;
                }

                if (frequencyRules.U_BPQualRatingTo != null)
                {
                    existingLine.U_BPQualRatingTo = (decimal)frequencyRules.U_BPQualRatingTo;
                }

                if (frequencyRules.U_CounterValue != null)
                {
                    // The counter value and the penalty counter value are copied independently of
                    // each other.
                    existingLine.U_CounterValue = (double)frequencyRules.U_CounterValue;
                }

                if (frequencyRules.U_CloseQcTests != null)
                {
                    existingLine.U_CloseQcTests = frequencyRules.U_CloseQcTests;
                }

                if (frequencyRules.U_PenaltyQcTest != null)
                {
                    existingLine.U_PenaltyQcTest = frequencyRules.U_PenaltyQcTest;
                }

                if (frequencyRules.U_PenaltyCounterVal != null)
                {
                    existingLine.U_PenaltyCounterVal = (double)frequencyRules.U_PenaltyCounterVal;
                }

                if (frequencyRules.U_Remarks != null)
                {
                    existingLine.U_Remarks = frequencyRules.U_Remarks;
                }

                // Runs after every fixed rule field has been written for this line.
                UDFsToUdo(existingLine, frequencyRules, true);
            }

            // QualityPlans follow the same snapshot, delete and match steps as Items.
            var qualityPlansMasterBean = SBOCompanyProvider.CloneBean(udo.QualityPlans);

            // A QualityPlans row in the snapshot produces one Delete call on the live collection
            // when it is empty or when no model line has its number.
            foreach (var childBean in qualityPlansMasterBean
                .Where(childBean => !model.QualityPlans.Any(qualityPlans =>
                    childBean.U_LineNum == qualityPlans.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                udo.QualityPlans.Delete();
            }

            foreach (TestProtocolQualityPlans qualityPlans in model.QualityPlans)
            {
                ITestProtocolQualityPlans existingLine = null;
                // With U_LineNum 0, the plan goes to the empty last row or to an appended one.
                if (qualityPlans.U_LineNum == 0)
                {
                    udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                    if ((udo.QualityPlans as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.QualityPlans.Add();
                        udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                    }

                    existingLine = udo.QualityPlans;
                }
                else
                {
                    existingLine =
                        qualityPlansMasterBean.FirstOrDefault(childBean =>
                            childBean.U_LineNum == qualityPlans.U_LineNum) as ITestProtocolQualityPlans;
                    // A nonzero line number that is not in the snapshot throws, with the interface
                    // name and the number as arguments.
                    if (existingLine == null)
                        throw new NotFoundException(
                            typeof(ITestProtocolQualityPlans).FullName + ".U_LineNum",
                            $@"{qualityPlans.U_LineNum}");
                }

                if (qualityPlans.U_QualityPlanCode != null)
                {
                    existingLine.U_QualityPlanCode = qualityPlans.U_QualityPlanCode;
                }

                if (qualityPlans.U_Active != null)
                {
                    // Unlike the FrequencyRules block, U_Active is unwrapped here with an explicit
                    // cast to bool.
                    existingLine.U_Active = (bool)qualityPlans.U_Active;
                }

                if (qualityPlans.U_UseFor != null)
                {
                    // The cast to ApplyOnEnum, as in FrequencyRules, does no range check.
                    existingLine.U_UseFor = (ApplyOnEnum)qualityPlans.U_UseFor;
                }

                if (qualityPlans.U_BPQualCodeFrom != null)
                {
                    existingLine.U_BPQualCodeFrom = qualityPlans.U_BPQualCodeFrom;
                }

                if (qualityPlans.U_BPQualCodeTo != null)
                {
                    existingLine.U_BPQualCodeTo = qualityPlans.U_BPQualCodeTo;
                }

                if (qualityPlans.U_BPQualRatingFrom != null)
                {
                    // The rating bounds are unwrapped to decimal, and neither is compared with the
                    // other.
                    existingLine.U_BPQualRatingFrom = (decimal)qualityPlans.U_BPQualRatingFrom;
                }

                if (qualityPlans.U_BPQualRatingTo != null)
                {
                    existingLine.U_BPQualRatingTo = (decimal)qualityPlans.U_BPQualRatingTo;
                }

                if (qualityPlans.U_Remarks != null)
                {
                    existingLine.U_Remarks = qualityPlans.U_Remarks;
                }

                // Called for each plan line with the same target as its fixed fields.
                UDFsToUdo(existingLine, qualityPlans, true);
            }

            // Attachments go through the same snapshot, delete and match steps as the other
            // matched collections.
            var attachmentsMasterBean = SBOCompanyProvider.CloneBean(udo.Attachments);

            // One Delete call is made for each snapshot attachment that is empty or missing from
            // the model.
            foreach (var childBean in attachmentsMasterBean
                .Where(childBean => !model.Attachments.Any(attachments =>
                    childBean.U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                udo.Attachments.Delete();
            }

            foreach (TestProtocolAttachments attachments in model.Attachments)
            {
                ITestProtocolAttachments existingLine = null;
                if (attachments.U_LineNum == 0)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    existingLine = udo.Attachments;
                }
                else
                {
                    existingLine =
                        attachmentsMasterBean.FirstOrDefault(childBean =>
                            childBean.U_LineNum == attachments.U_LineNum) as ITestProtocolAttachments;
                    // An attachment line number that is missing from the snapshot throws
                    // NotFoundException naming ITestProtocolAttachments.
                    if (existingLine == null)
                        throw new NotFoundException(
                            typeof(ITestProtocolAttachments).FullName + ".U_LineNum",
                            $@"{attachments.U_LineNum}");
                }

                // U_Path, U_FullPath and U_FileName are copied separately; nothing here derives
                // one from another or checks that they agree.
                if (attachments.U_Path != null)
                {
                    existingLine.U_Path = attachments.U_Path;
                }

                if (attachments.U_FullPath != null)
                {
                    existingLine.U_FullPath = attachments.U_FullPath;
                }

                if (attachments.U_FileName != null)
                {
                    existingLine.U_FileName = attachments.U_FileName;
                }

                if (attachments.U_AttDate != null)
                {
                    // The attachment date is unwrapped to System.DateTime only when it is present.
                    existingLine.U_AttDate = (System.DateTime)attachments.U_AttDate;
                }

                // Runs last for each attachment line.
                UDFsToUdo(existingLine, attachments, true);
            }

            // ItemProperties use the snapshot, delete and match steps, with the same fields as
            // Properties except U_UnitOfMeasure.
            var itemPropertiesMasterBean = SBOCompanyProvider.CloneBean(udo.ItemProperties);

            // The filter is the same as for Items: absent from the model by U_LineNum, or empty.
            foreach (var childBean in itemPropertiesMasterBean
                .Where(childBean => !model.ItemProperties.Any(itemProperties =>
                    childBean.U_LineNum == itemProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                udo.ItemProperties.Delete();
            }

            foreach (TestProtocolItemProperties itemProperties in model.ItemProperties)
            {
                ITestProtocolItemProperties existingLine = null;
                if (itemProperties.U_LineNum == 0)
                {
                    udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ItemProperties.Add();
                        udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    }

                    existingLine = udo.ItemProperties;
                }
                else
                {
                    existingLine =
                        itemPropertiesMasterBean.FirstOrDefault(childBean =>
                            childBean.U_LineNum == itemProperties.U_LineNum) as ITestProtocolItemProperties;
                    // A numbered item property that is not in the snapshot throws, naming
                    // ITestProtocolItemProperties.
                    if (existingLine == null)
                        throw new NotFoundException(
                            typeof(ITestProtocolItemProperties).FullName + ".U_LineNum",
                            $@"{itemProperties.U_LineNum}");
                }

                // From here on, only non-null model fields overwrite the target row.
                if (itemProperties.U_PrpCode != null)
                {
                    existingLine.U_PrpCode = itemProperties.U_PrpCode;
                }

                if (itemProperties.U_Expression != null)
                {
                    // The cast to ExpressionTypeEnum, as in Properties, does no range check.
                    existingLine.U_Expression = (ExpressionTypeEnum)itemProperties.U_Expression;
                }

                if (itemProperties.U_RangeValueFrom != null)
                {
                    existingLine.U_RangeValueFrom = (double)itemProperties.U_RangeValueFrom;
                }

                if (itemProperties.U_RangeValueTo != null)
                {
                    existingLine.U_RangeValueTo = (double)itemProperties.U_RangeValueTo;
                }

                if (itemProperties.U_ValidFromDate != null)
                {
                    existingLine.U_ValidFromDate = (System.DateTime)itemProperties.U_ValidFromDate;
                }

                if (itemProperties.U_ValidToDate != null)
                {
                    existingLine.U_ValidToDate = (System.DateTime)itemProperties.U_ValidToDate;
                }

                if (itemProperties.U_RefCode != null)
                {
                    existingLine.U_RefCode = itemProperties.U_RefCode;
                }

                if (itemProperties.U_Remarks != null)
                {
                    existingLine.U_Remarks = itemProperties.U_Remarks;
                }

                if (itemProperties.U_Sequence != null)
                {
                    // The sequence is unwrapped to int only when the model supplies it.
                    existingLine.U_Sequence = (int)itemProperties.U_Sequence;
                }

                // The last step for each item property: UDFsToUdo gets the same target row with
                // the flag set to true.
                UDFsToUdo(existingLine, itemProperties, true);
            }
        }
    }
}
