/*
 * Copies the child rows of a test protocol model, read from the Object member, into the matching
 * child collections of an ITestProtocol bean, row by row. Both SerializeChildren overloads walk
 * each source collection in turn and pick the bean row to fill. They copy each non-null typed
 * field with a cast, then pass the same bean collection to UDFsToUdo. The overload that takes an
 * IUdoManager also fills Properties and Resources and writes identity columns such as Object,
 * LogInst and U_LineNum through the string indexer. Before doing so it stores the manager and sets
 * wasRemoved on the instance.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    using System;
    using API.Documents.QualityControl.TestProtocol;
    using AppEngine.API.Documents.Core.Abstract;
    using API.Core;
    using Plugin.Models.Models.TestProtocol;
    using API.Documents.QualityControl;
    using Models.Models.TestProtocol;

    /// <summary>
    /// Serializer for Test Protocol.
    /// </summary>
    public partial class TestProtocolSerializer : ProcessForceUdoBeanSerializer<TestProtocol, ITestProtocol>
    {
        /// <summary>
        /// Fills five bean collections: Items, FrequencyRules, QualityPlans, Attachments and
        /// ItemProperties. The indexer columns Object, LogInst and U_LineNum are never written, so
        /// they keep whatever the bean row already holds. Properties and Resources are not touched
        /// by this overload.
        /// </summary>
        public override void SerializeChildren(ITestProtocol udo)
        {
            // Source rows are not matched against rows already in the bean. Each one goes either
            // into the bean's last row, if that row is empty, or into a newly appended row, so
            // existing filled rows are left as they are.
            foreach (TestProtocolItems items in Object.Items)
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                // Only a collection that also implements IAdvancedUDOChildBean can report whether
                // its last row is filled. For any other collection no row is added here, and the
                // writes below go to the last row.
                if (udo.Items is IAdvancedUDOChildBean)
                {
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }
                }

                // A null source field is skipped, so the bean row keeps its current value for that
                // column instead of being cleared. The same null check guards every typed field in
                // both overloads.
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
                    // The cast turns the model value into the bean's double. It runs only inside
                    // the null check, so a missing quantity never reaches the conversion.
                    udo.Items.U_Quantity = (double)items.U_Quantity;
                }
                if (items.U_ValidFrom != null)
                {
                    // The validity dates are copied one at a time, so a row may receive only a
                    // start date or only an end date. No check compares the two.
                    udo.Items.U_ValidFrom = (DateTime)items.U_ValidFrom;
                }
                if (items.U_ValidTo != null)
                {
                    udo.Items.U_ValidTo = (DateTime)items.U_ValidTo;
                }
                if (items.U_Remarks != null)
                {
                    udo.Items.U_Remarks = items.U_Remarks;
                }                
                // Runs last for the row, with the cursor still on the line the typed fields were
                // written to. The third argument is true in every call in both overloads.
                UDFsToUdo(udo.Items, items, true);
            }
            // Frequency rules go through the same row placement as Items, using their own
            // collection's Count and cursor.
            foreach (TestProtocolFrequencyRules frequencyRules in Object.FrequencyRules)
            {
                udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                // The same IAdvancedUDOChildBean test is repeated per collection, because each
                // child collection may or may not support the filled-row check.
                if (udo.FrequencyRules is IAdvancedUDOChildBean)
                {
                    if ((udo.FrequencyRules as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FrequencyRules.Add();
                        udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                    }
                }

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
                    // Frequency-rule U_Active is assigned without a cast, while the quality-plan
                    // loop casts its U_Active to int.
                    udo.FrequencyRules.U_Active = frequencyRules.U_Active;
                }
                if (frequencyRules.U_UseFor != null)
                {
                    // U_UseFor is converted to int for the bean; the quality-plan loop does the
                    // same for its own U_UseFor.
                    udo.FrequencyRules.U_UseFor = (int)frequencyRules.U_UseFor;
                }
                if (frequencyRules.U_BPQualCodeFrom != null)
                {
                    udo.FrequencyRules.U_BPQualCodeFrom = frequencyRules.U_BPQualCodeFrom;
                }
                if (frequencyRules.U_BPQualCodeTo != null)
                {
                    udo.FrequencyRules.U_BPQualCodeTo = frequencyRules.U_BPQualCodeTo;
                }
                if (frequencyRules.U_BPQualRatingFrom != null)
                {
                    // The rating bounds are cast to int and copied independently of each other and
                    // of the qualification code bounds. Any combination of From and To can
                    // therefore be set.
                    udo.FrequencyRules.U_BPQualRatingFrom = (int)frequencyRules.U_BPQualRatingFrom;
                }
                if (frequencyRules.U_BPQualRatingTo != null)
                {
                    udo.FrequencyRules.U_BPQualRatingTo = (int)frequencyRules.U_BPQualRatingTo;
                }
                // The counter value becomes a double; the penalty counter value further down is
                // handled the same way.
                if (frequencyRules.U_CounterValue != null)
                {
                    udo.FrequencyRules.U_CounterValue = (double)frequencyRules.U_CounterValue;
                }
                if (frequencyRules.U_CloseQcTests != null)
                {
                    // U_CloseQcTests and U_PenaltyQcTest are assigned without conversion, each
                    // only when present.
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
                UDFsToUdo(udo.FrequencyRules, frequencyRules, true);
            }
            // Quality-plan rows carry the plan code, active flag, use, partner qualification code
            // and rating bounds, and remarks. They are placed in the bean the same way as the
            // collections above.
            foreach (TestProtocolQualityPlans qualityPlans in Object.QualityPlans)
            {
                udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                if (udo.QualityPlans is IAdvancedUDOChildBean)
                {
                    if ((udo.QualityPlans as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.QualityPlans.Add();
                        udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                    }
                }

                if (qualityPlans.U_QualityPlanCode != null)
                {
                    udo.QualityPlans.U_QualityPlanCode = qualityPlans.U_QualityPlanCode;
                }
                if (qualityPlans.U_Active != null)
                {
                    // Here U_Active is cast to int before assignment, unlike the frequency-rule
                    // field of the same name.
                    udo.QualityPlans.U_Active = (int)qualityPlans.U_Active;
                }
                if (qualityPlans.U_UseFor != null)
                {
                    udo.QualityPlans.U_UseFor = (int)qualityPlans.U_UseFor;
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
                    udo.QualityPlans.U_BPQualRatingFrom = (int)qualityPlans.U_BPQualRatingFrom;
                }
                if (qualityPlans.U_BPQualRatingTo != null)
                {
                    udo.QualityPlans.U_BPQualRatingTo = (int)qualityPlans.U_BPQualRatingTo;
                }
                if (qualityPlans.U_Remarks != null)
                {
                    udo.QualityPlans.U_Remarks = qualityPlans.U_Remarks;
                }                
                UDFsToUdo(udo.QualityPlans, qualityPlans, true);
            }
            // Attachment rows copy path, full path, file name and attachment date. The date is
            // their only field that needs a cast.
            foreach (TestProtocolAttachments attachments in Object.Attachments)
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if (udo.Attachments is IAdvancedUDOChildBean)
                {
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }
                }

                // U_Path and U_FullPath are copied separately, so one can be set while the other
                // keeps the bean's existing value.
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
                    udo.Attachments.U_AttDate = (DateTime)attachments.U_AttDate;
                }                
                UDFsToUdo(udo.Attachments, attachments, true);
            }
            // Item properties are the last collection of this overload and use the same row
            // placement.
            foreach (TestProtocolItemProperties itemProperties in Object.ItemProperties)
            {
                udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                if (udo.ItemProperties is IAdvancedUDOChildBean)
                {
                    if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ItemProperties.Add();
                        udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    }
                }

                if (itemProperties.U_PrpCode != null)
                {
                    udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                }
                if (itemProperties.U_Expression != null)
                {
                    // U_Expression is cast to int; the range bounds below are cast to double.
                    udo.ItemProperties.U_Expression = (int)itemProperties.U_Expression;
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
                    // The date bounds are each copied only when present, like the numeric range
                    // bounds above.
                    udo.ItemProperties.U_ValidFromDate = (DateTime)itemProperties.U_ValidFromDate;
                }
                if (itemProperties.U_ValidToDate != null)
                {
                    udo.ItemProperties.U_ValidToDate = (DateTime)itemProperties.U_ValidToDate;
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
                // Ends the first overload. The bean is only changed in place; nothing here saves
                // it or returns a result.
                UDFsToUdo(udo.ItemProperties, itemProperties, true);
            }
        }
        /// <summary>
        /// Overload used when an IUdoManager is supplied. It fills seven collections, Properties
        /// and Resources first and then the five handled by the other overload. It also copies
        /// identity columns from each model row through the bean's string indexer.
        /// </summary>
        public override void SerializeChildren(ITestProtocol udo, IUdoManager manager)
        {
            // Both fields are set before any row is written. Any code reached from the loops below
            // that reads them therefore sees this manager and wasRemoved as true.
            this.wasRemoved = true;
            this.manager = manager;             
            foreach (TestProtocolProperties properties in Object.Properties)
            {
                // Properties follow the same placement: reuse the last row when it is empty,
                // otherwise append one and move the cursor to it.
                udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                if (udo.Properties is IAdvancedUDOChildBean)
                {
                    if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Properties.Add();
                        udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    }
                }
                // These indexer writes have no null check, unlike the typed fields below, so the
                // model's values are passed on every row even when null. What the bean does with a
                // null is decided by its indexer.
                udo.Properties["Object"] = properties.Object;
                udo.Properties["LogInst"] = properties.LogInst;
                udo.Properties["U_LineNum"] = properties.U_LineNum;

                if (properties.U_PrpCode != null)
                {
                    udo.Properties.U_PrpCode = properties.U_PrpCode;
                }
                if (properties.U_Expression != null)
                {
                    // From here on the typed fields are copied as in ItemProperties, each only
                    // when non-null and cast to the bean's type.
                    udo.Properties.U_Expression = (int)properties.U_Expression;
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
                    udo.Properties.U_ValidFromDate = (DateTime)properties.U_ValidFromDate;
                }
                if (properties.U_ValidToDate != null)
                {
                    udo.Properties.U_ValidToDate = (DateTime)properties.U_ValidToDate;
                }
                // U_UnitOfMeasure is copied for Properties; the ItemProperties loops copy the same
                // fields except this one.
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
                    // U_Sequence is cast to int; like every typed field, it is left unchanged on
                    // the bean when the model value is null.
                    udo.Properties.U_Sequence = (int)properties.U_Sequence;
                }
                UDFsToUdo(udo.Properties, properties, true);
            }
            // Resource rows copy the resource code, validity dates, quantity, remarks and
            // warehouse code, after the same identity columns as Properties.
            foreach (TestProtocolResources resources in Object.Resources)
            {
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if (udo.Resources is IAdvancedUDOChildBean)
                {
                    if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Resources.Add();
                        udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                    }
                }
                // Object, LogInst and U_LineNum are written unconditionally for resources, the
                // same three columns written for Properties and Items.
                udo.Resources["Object"] = resources.Object;
                udo.Resources["LogInst"] = resources.LogInst;
                udo.Resources["U_LineNum"] = resources.U_LineNum;

                if (resources.U_RscCode != null)
                {
                    udo.Resources.U_RscCode = resources.U_RscCode;
                }
                if (resources.U_ValidFrom != null)
                {
                    udo.Resources.U_ValidFrom = (DateTime)resources.U_ValidFrom;
                }
                if (resources.U_ValidTo != null)
                {
                    udo.Resources.U_ValidTo = (DateTime)resources.U_ValidTo;
                }
                if (resources.U_Quantity != null)
                {
                    // Quantity is cast to double only after its null check, as in the Items loop.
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
                UDFsToUdo(udo.Resources, resources, true);
            }
            // Copies the same typed fields as the Items loop of the first overload. Here the
            // Object, LogInst and U_LineNum columns are written before them.
            foreach (TestProtocolItems items in Object.Items)
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if (udo.Items is IAdvancedUDOChildBean)
                {
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }
                }
                // The model row's identity values are set on the current bean row, whether that
                // row was reused or just appended.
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
                    udo.Items.U_Quantity = (double)items.U_Quantity;
                }
                if (items.U_ValidFrom != null)
                {
                    udo.Items.U_ValidFrom = (DateTime)items.U_ValidFrom;
                }
                if (items.U_ValidTo != null)
                {
                    udo.Items.U_ValidTo = (DateTime)items.U_ValidTo;
                }
                if (items.U_Remarks != null)
                {
                    udo.Items.U_Remarks = items.U_Remarks;
                }
                UDFsToUdo(udo.Items, items, true);
            }
            // Frequency rules copy the same typed fields as in the first overload.
            foreach (TestProtocolFrequencyRules frequencyRules in Object.FrequencyRules)
            {
                udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                if (udo.FrequencyRules is IAdvancedUDOChildBean)
                {
                    if ((udo.FrequencyRules as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FrequencyRules.Add();
                        udo.FrequencyRules.SetCurrentLine(udo.FrequencyRules.Count - 1);
                    }
                }
                // Only U_LineNum is written through the indexer for frequency rules; Object and
                // LogInst are not copied for this collection or for quality plans.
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
                    udo.FrequencyRules.U_Active = frequencyRules.U_Active;
                }
                if (frequencyRules.U_UseFor != null)
                {
                    udo.FrequencyRules.U_UseFor = (int)frequencyRules.U_UseFor;
                }
                if (frequencyRules.U_BPQualCodeFrom != null)
                {
                    udo.FrequencyRules.U_BPQualCodeFrom = frequencyRules.U_BPQualCodeFrom;
                }
                if (frequencyRules.U_BPQualCodeTo != null)
                {
                    udo.FrequencyRules.U_BPQualCodeTo = frequencyRules.U_BPQualCodeTo;
                }
                if (frequencyRules.U_BPQualRatingFrom != null)
                {
                    udo.FrequencyRules.U_BPQualRatingFrom = (int)frequencyRules.U_BPQualRatingFrom;
                }
                if (frequencyRules.U_BPQualRatingTo != null)
                {
                    udo.FrequencyRules.U_BPQualRatingTo = (int)frequencyRules.U_BPQualRatingTo;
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
                UDFsToUdo(udo.FrequencyRules, frequencyRules, true);
            }
            // Quality plans repeat the first overload's field copy, with a line number set first.
            foreach (TestProtocolQualityPlans qualityPlans in Object.QualityPlans)
            {
                udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                if (udo.QualityPlans is IAdvancedUDOChildBean)
                {
                    if ((udo.QualityPlans as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.QualityPlans.Add();
                        udo.QualityPlans.SetCurrentLine(udo.QualityPlans.Count - 1);
                    }
                }
                // As with frequency rules, U_LineNum is the only indexer column copied for quality
                // plans.
                udo.QualityPlans["U_LineNum"] = qualityPlans.U_LineNum;

                if (qualityPlans.U_QualityPlanCode != null)
                {
                    udo.QualityPlans.U_QualityPlanCode = qualityPlans.U_QualityPlanCode;
                }
                if (qualityPlans.U_Active != null)
                {
                    // U_Active is cast to int here, as in the first overload's quality-plan loop.
                    udo.QualityPlans.U_Active = (int)qualityPlans.U_Active;
                }
                if (qualityPlans.U_UseFor != null)
                {
                    udo.QualityPlans.U_UseFor = (int)qualityPlans.U_UseFor;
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
                    udo.QualityPlans.U_BPQualRatingFrom = (int)qualityPlans.U_BPQualRatingFrom;
                }
                if (qualityPlans.U_BPQualRatingTo != null)
                {
                    udo.QualityPlans.U_BPQualRatingTo = (int)qualityPlans.U_BPQualRatingTo;
                }
                if (qualityPlans.U_Remarks != null)
                {
                    udo.QualityPlans.U_Remarks = qualityPlans.U_Remarks;
                }
                UDFsToUdo(udo.QualityPlans, qualityPlans, true);
            }
            // Attachments copy the most indexer columns of any collection in this overload.
            foreach (TestProtocolAttachments attachments in Object.Attachments)
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if (udo.Attachments is IAdvancedUDOChildBean)
                {
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }
                }
                // Attachments are the only collection whose Code column is copied from the model,
                // alongside Object, LogInst and U_LineNum.
                udo.Attachments["Code"] = attachments.Code;
                udo.Attachments["Object"] = attachments.Object;
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;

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
                    // The attachment date is cast from the model value only when present.
                    udo.Attachments.U_AttDate = (DateTime)attachments.U_AttDate;
                }
                UDFsToUdo(udo.Attachments, attachments, true);
            }
            // Item properties are filled last in this overload, after attachments.
            foreach (TestProtocolItemProperties itemProperties in Object.ItemProperties)
            {
                udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                if (udo.ItemProperties is IAdvancedUDOChildBean)
                {
                    if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ItemProperties.Add();
                        udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    }
                }
                // Item properties copy LogInst and U_LineNum through the indexer, but not Object.
                udo.ItemProperties["LogInst"] = itemProperties.LogInst;
                udo.ItemProperties["U_LineNum"] = itemProperties.U_LineNum;

                if (itemProperties.U_PrpCode != null)
                {
                    udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                }
                if (itemProperties.U_Expression != null)
                {
                    // The expression and range fields are cast exactly as in the first overload's
                    // item-property loop.
                    udo.ItemProperties.U_Expression = (int)itemProperties.U_Expression;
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
                    udo.ItemProperties.U_ValidFromDate = (DateTime)itemProperties.U_ValidFromDate;
                }
                if (itemProperties.U_ValidToDate != null)
                {
                    udo.ItemProperties.U_ValidToDate = (DateTime)itemProperties.U_ValidToDate;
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
                // Each row's user-defined fields are handled after its typed fields and identity
                // columns. This is the overload's final step; the bean is changed in place and
                // nothing is returned.
                UDFsToUdo(udo.ItemProperties, itemProperties, true);
            }
        }
    }
}
