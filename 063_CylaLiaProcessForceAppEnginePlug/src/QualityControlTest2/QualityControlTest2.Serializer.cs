/*
 * Maps a quality control test between its API model and its UDO bean in both directions, covering
 * three header dates and eight child collections. FillUDO walks each non-null model collection row
 * by row. A row with U_LineNum 0 is written into the UDO's last line if that line is blank, or
 * into a newly appended line; any other line number must match a master bean. Only non-null model
 * fields overwrite bean values, and then UDFsToUdo copies the row's user fields. FillModel works
 * the other way, appending to each model collection the non-empty UDO lines whose line numbers the
 * model does not already hold. Both methods override hooks of the base serializer and rely on its
 * LoadMasters flag and MasterBeansHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<QualityControlTest2, IQualityControlTest2>
    {
        /// <summary>
        /// Writes the model into the UDO one collection after another, in a fixed order, with no
        /// collection depending on another. A null model collection leaves its UDO collection
        /// untouched, while an empty one only fetches master beans and writes nothing. If a
        /// NotFoundException is thrown partway through, the collections and rows handled before it
        /// stay written to the bean, because nothing here is rolled back.
        /// </summary>
        protected override void FillUDO(QualityControlTest2 model, IQualityControlTest2 udo)
        {
            // The three header dates each go through SetDocDate, one after another, before any
            // child row is touched.
            SetDocDate(model.DocDate);
            SetDocDate(model.CreateDate);
            SetDocDate(model.UpdateDate);

            // A null TestResults list means the caller sent no results, so existing UDO result
            // lines are neither added nor changed.
            if (model.TestResults != null)
            {
                // Starts empty, so when LoadMasters is false the lookup below finds nothing, and
                // every row with a nonzero U_LineNum ends in NotFoundException.
                List<IUDOChildBean> testResultsMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    // The master list for udo.TestResults is fetched once, before the loop, and
                    // each nonzero line number is matched against that same list.
                    testResultsMasterBean= MasterBeansHelper.GetMasterBeans(udo.TestResults);
                }
                foreach (var testResults in model.TestResults)
                {
                    IQualityControlTestTestResults testResultsBean = null;
                    // U_LineNum 0 marks a row to add; any other value names an existing line to
                    // update.
                    if (testResults.U_LineNum == 0)
                    {
                        udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                        if (udo.TestResults.IsRowFilled())
                        {
                            udo.TestResults.Add();
                            udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                        }
                        // The collection object itself serves as the bean for its current line, so
                        // the assignments below land on the line just selected.
                        testResultsBean = udo.TestResults;
                    }
                    else
                    {
                        // Matching uses U_LineNum only, and the first master bean with that number
                        // wins. The cast inside the lambda throws if a master bean does not
                        // implement IQualityControlTestTestResults.
                        testResultsBean = testResultsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestTestResults)childBean).U_LineNum == testResults.U_LineNum) as IQualityControlTestTestResults;
                        if (testResultsBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestTestResults).FullName + "." + "U_LineNum", string.Format("{0}", testResults.U_LineNum));
                        }
                    }
                    // Each field is written only when the model supplies a value, so a null keeps
                    // whatever the bean already holds. Nullable model values are unwrapped by
                    // cast, and U_PassFail is converted to BoYesNoEnum.
                    if (testResults.U_PassFail != null)
                        testResultsBean.U_PassFail = (BoYesNoEnum)testResults.U_PassFail;
                    if (testResults.U_PrpCode != null)
                        testResultsBean.U_PrpCode = testResults.U_PrpCode;
                    if (testResults.U_Expression != null)
                        testResultsBean.U_Expression = (int)testResults.U_Expression;
                    if (testResults.U_RangeValueFrom != null)
                        testResultsBean.U_RangeValueFrom = (double)testResults.U_RangeValueFrom;
                    if (testResults.U_RangeValueTo != null)
                        testResultsBean.U_RangeValueTo = (double)testResults.U_RangeValueTo;
                    if (testResults.U_UnitOfMeasure != null)
                        testResultsBean.U_UnitOfMeasure = testResults.U_UnitOfMeasure;
                    if (testResults.U_RefCode != null)
                        testResultsBean.U_RefCode = testResults.U_RefCode;
                    if (testResults.U_TestedValue != null)
                        testResultsBean.U_TestedValue = (double)testResults.U_TestedValue;
                    if (testResults.U_TestedRefCode != null)
                        testResultsBean.U_TestedRefCode = testResults.U_TestedRefCode;
                    if (testResults.U_RsnCode != null)
                        testResultsBean.U_RsnCode = testResults.U_RsnCode;
                    if (testResults.U_Remarks != null)
                        testResultsBean.U_Remarks = testResults.U_Remarks;
                    if (testResults.U_Sequence != null)
                        testResultsBean.U_Sequence = (int)testResults.U_Sequence;

                    // User-defined fields are copied after the fixed fields, while this row's line
                    // is still current on the collection.
                    UDFsToUdo(testResultsBean, testResults, true);
                }
            }

            // Item properties follow the same add-or-update pattern as test results, with validity
            // dates in place of a unit of measure.
            if (model.ItemProperties != null)
            {
                // Stays empty unless LoadMasters is set, which makes any nonzero line number
                // unmatchable.
                List<IUDOChildBean> itemPropertiesMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    itemPropertiesMasterBean= MasterBeansHelper.GetMasterBeans(udo.ItemProperties);
                }
                foreach (var itemProperties in model.ItemProperties)
                {
                    IQualityControlTestItemProperties itemPropertiesBean = null;
                    // Line number 0 again selects either the blank last line or a newly appended
                    // one.
                    if (itemProperties.U_LineNum == 0)
                    {
                        udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                        if (udo.ItemProperties.IsRowFilled())
                        {
                            udo.ItemProperties.Add();
                            udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                        }
                        itemPropertiesBean = udo.ItemProperties;
                    }
                    else
                    {
                        // The lookup is by U_LineNum alone within the master list fetched above.
                        itemPropertiesBean = itemPropertiesMasterBean.FirstOrDefault(childBean => ((IQualityControlTestItemProperties)childBean).U_LineNum == itemProperties.U_LineNum) as IQualityControlTestItemProperties;
                        if (itemPropertiesBean == null)
                        {
                            // Reports the interface's U_LineNum property and the unmatched number.
                            throw new NotFoundException(typeof(IQualityControlTestItemProperties).FullName + "." + "U_LineNum", string.Format("{0}", itemProperties.U_LineNum));
                        }
                    }
                    // As above, a null model value leaves the bean's field unchanged.
                    if (itemProperties.U_PassFail != null)
                        itemPropertiesBean.U_PassFail = (BoYesNoEnum)itemProperties.U_PassFail;
                    if (itemProperties.U_PrpCode != null)
                        itemPropertiesBean.U_PrpCode = itemProperties.U_PrpCode;
                    if (itemProperties.U_Expression != null)
                        itemPropertiesBean.U_Expression = (int)itemProperties.U_Expression;
                    if (itemProperties.U_RangeValueFrom != null)
                        itemPropertiesBean.U_RangeValueFrom = (double)itemProperties.U_RangeValueFrom;
                    if (itemProperties.U_RangeValueTo != null)
                        itemPropertiesBean.U_RangeValueTo = (double)itemProperties.U_RangeValueTo;
                    // Validity dates are unwrapped from nullable DateTime and written only when
                    // given.
                    if (itemProperties.U_ValidFromDate != null)
                        itemPropertiesBean.U_ValidFromDate = (DateTime)itemProperties.U_ValidFromDate;
                    if (itemProperties.U_ValidToDate != null)
                        itemPropertiesBean.U_ValidToDate = (DateTime)itemProperties.U_ValidToDate;
                    if (itemProperties.U_RefCode != null)
                        itemPropertiesBean.U_RefCode = itemProperties.U_RefCode;
                    if (itemProperties.U_TestedValue != null)
                        itemPropertiesBean.U_TestedValue = (double)itemProperties.U_TestedValue;
                    if (itemProperties.U_TestedRefCode != null)
                        itemPropertiesBean.U_TestedRefCode = itemProperties.U_TestedRefCode;
                    if (itemProperties.U_RsnCode != null)
                        itemPropertiesBean.U_RsnCode = itemProperties.U_RsnCode;
                    if (itemProperties.U_Remarks != null)
                        itemPropertiesBean.U_Remarks = itemProperties.U_Remarks;
                    if (itemProperties.U_Sequence != null)
                        itemPropertiesBean.U_Sequence = (int)itemProperties.U_Sequence;

                    // The row's user-defined fields are copied last, onto the same bean.
                    UDFsToUdo(itemPropertiesBean, itemProperties, true);
                }
            }

            // Besides their line number and user fields, batch rows carry only U_QcTestNo, written
            // as long, and U_Batch.
            if (model.Batches != null)
            {
                List<IUDOChildBean> batchesMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    batchesMasterBean= MasterBeansHelper.GetMasterBeans(udo.Batches);
                }
                foreach (var batches in model.Batches)
                {
                    IQualityControlTestBatches batchesBean = null;
                    // A zero line number fills or appends the last batch line.
                    if (batches.U_LineNum == 0)
                    {
                        udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                        if (udo.Batches.IsRowFilled())
                        {
                            udo.Batches.Add();
                            udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                        }
                        batchesBean = udo.Batches;
                    }
                    else
                    {
                        // Nonzero batch line numbers must match a master bean, or the row is
                        // rejected with NotFoundException.
                        batchesBean = batchesMasterBean.FirstOrDefault(childBean => ((IQualityControlTestBatches)childBean).U_LineNum == batches.U_LineNum) as IQualityControlTestBatches;
                        if (batchesBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestBatches).FullName + "." + "U_LineNum", string.Format("{0}", batches.U_LineNum));
                        }
                    }
                    if (batches.U_QcTestNo != null)
                        batchesBean.U_QcTestNo = (long)batches.U_QcTestNo;
                    if (batches.U_Batch != null)
                        batchesBean.U_Batch = batches.U_Batch;

                    // User fields are copied once the batch's fixed fields are set.
                    UDFsToUdo(batchesBean, batches, true);
                }
            }

            // Multiple test results use the same pattern, with their own date, time and instrument
            // fields.
            if (model.MultipleTestResults != null)
            {
                List<IUDOChildBean> multipleTestResultsMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    multipleTestResultsMasterBean= MasterBeansHelper.GetMasterBeans(udo.MultipleTestResults);
                }
                foreach (var multipleTestResults in model.MultipleTestResults)
                {
                    IQualityControlTestMultipleTestResults multipleTestResultsBean = null;
                    // A zero line number appends a new result line or reuses a blank one.
                    if (multipleTestResults.U_LineNum == 0)
                    {
                        udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                        if (udo.MultipleTestResults.IsRowFilled())
                        {
                            udo.MultipleTestResults.Add();
                            udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                        }
                        multipleTestResultsBean = udo.MultipleTestResults;
                    }
                    else
                    {
                        // An existing result line is located by U_LineNum among the masters.
                        multipleTestResultsBean = multipleTestResultsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestMultipleTestResults)childBean).U_LineNum == multipleTestResults.U_LineNum) as IQualityControlTestMultipleTestResults;
                        if (multipleTestResultsBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestMultipleTestResults).FullName + "." + "U_LineNum", string.Format("{0}", multipleTestResults.U_LineNum));
                        }
                    }
                    if (multipleTestResults.U_TestLineNo != null)
                        multipleTestResultsBean.U_TestLineNo = (int)multipleTestResults.U_TestLineNo;
                    if (multipleTestResults.U_TestType != null)
                        multipleTestResultsBean.U_TestType = multipleTestResults.U_TestType;
                    if (multipleTestResults.U_TestedValue != null)
                        multipleTestResultsBean.U_TestedValue = (double)multipleTestResults.U_TestedValue;
                    if (multipleTestResults.U_TestedRefCode != null)
                        multipleTestResultsBean.U_TestedRefCode = multipleTestResults.U_TestedRefCode;
                    if (multipleTestResults.U_Date != null)
                        multipleTestResultsBean.U_Date = (DateTime)multipleTestResults.U_Date;
                    // U_Time is written here as a plain int cast, while FillModel reads it back
                    // through GetTime.
                    if (multipleTestResults.U_Time != null)
                        multipleTestResultsBean.U_Time = (int)multipleTestResults.U_Time;
                    if (multipleTestResults.U_InsCode != null)
                        multipleTestResultsBean.U_InsCode = multipleTestResults.U_InsCode;

                    UDFsToUdo(multipleTestResultsBean, multipleTestResults, true);
                }
            }

            // Serial number rows follow the same add-or-update scheme, with U_QcTestNo and
            // U_SysNumber unwrapped as long.
            if (model.SerialNumbers != null)
            {
                List<IUDOChildBean> serialNumbersMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    serialNumbersMasterBean= MasterBeansHelper.GetMasterBeans(udo.SerialNumbers);
                }
                foreach (var serialNumbers in model.SerialNumbers)
                {
                    IQualityControlTestSerialNumbers serialNumbersBean = null;
                    // Line number 0 routes the row to the blank last line or a newly added one.
                    if (serialNumbers.U_LineNum == 0)
                    {
                        udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                        if (udo.SerialNumbers.IsRowFilled())
                        {
                            udo.SerialNumbers.Add();
                            udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                        }
                        serialNumbersBean = udo.SerialNumbers;
                    }
                    else
                    {
                        // Nonzero line numbers are resolved against the serial number masters
                        // only.
                        serialNumbersBean = serialNumbersMasterBean.FirstOrDefault(childBean => ((IQualityControlTestSerialNumbers)childBean).U_LineNum == serialNumbers.U_LineNum) as IQualityControlTestSerialNumbers;
                        if (serialNumbersBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestSerialNumbers).FullName + "." + "U_LineNum", string.Format("{0}", serialNumbers.U_LineNum));
                        }
                    }
                    if (serialNumbers.U_QcTestNo != null)
                        serialNumbersBean.U_QcTestNo = (long)serialNumbers.U_QcTestNo;
                    if (serialNumbers.U_SysNumber != null)
                        serialNumbersBean.U_SysNumber = (long)serialNumbers.U_SysNumber;
                    if (serialNumbers.U_BatchId != null)
                        serialNumbersBean.U_BatchId = serialNumbers.U_BatchId;
                    if (serialNumbers.U_SuppSerial != null)
                        serialNumbersBean.U_SuppSerial = serialNumbers.U_SuppSerial;
                    if (serialNumbers.U_IntrSerial != null)
                        serialNumbersBean.U_IntrSerial = serialNumbers.U_IntrSerial;
                    // U_IsSample needs no cast here, unlike the numeric fields above.
                    if (serialNumbers.U_IsSample != null)
                        serialNumbersBean.U_IsSample = serialNumbers.U_IsSample;

                    // User fields are copied to the serial number line last.
                    UDFsToUdo(serialNumbersBean, serialNumbers, true);
                }
            }

            // Defect rows carry only U_QcTestNo and U_DefCode besides their line number and user
            // fields.
            if (model.Defects != null)
            {
                List<IUDOChildBean> defectsMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    defectsMasterBean= MasterBeansHelper.GetMasterBeans(udo.Defects);
                }
                foreach (var defects in model.Defects)
                {
                    IQualityControlTestDefects defectsBean = null;
                    // New defect rows reuse a blank last line or append one.
                    if (defects.U_LineNum == 0)
                    {
                        udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                        if (udo.Defects.IsRowFilled())
                        {
                            udo.Defects.Add();
                            udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                        }
                        defectsBean = udo.Defects;
                    }
                    else
                    {
                        // Existing defect lines are matched by U_LineNum, and a miss throws below.
                        defectsBean = defectsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestDefects)childBean).U_LineNum == defects.U_LineNum) as IQualityControlTestDefects;
                        if (defectsBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestDefects).FullName + "." + "U_LineNum", string.Format("{0}", defects.U_LineNum));
                        }
                    }
                    if (defects.U_QcTestNo != null)
                        defectsBean.U_QcTestNo = (long)defects.U_QcTestNo;
                    if (defects.U_DefCode != null)
                        defectsBean.U_DefCode = defects.U_DefCode;

                    UDFsToUdo(defectsBean, defects, true);
                }
            }

            // Resource rows add planned and actual quantities, both unwrapped as double.
            if (model.Resources != null)
            {
                List<IUDOChildBean> resourcesMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    resourcesMasterBean= MasterBeansHelper.GetMasterBeans(udo.Resources);
                }
                foreach (var resources in model.Resources)
                {
                    IQualityControlTestResources resourcesBean = null;
                    // Line number 0 adds or reuses the last resource line.
                    if (resources.U_LineNum == 0)
                    {
                        udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                        if (udo.Resources.IsRowFilled())
                        {
                            udo.Resources.Add();
                            udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                        }
                        resourcesBean = udo.Resources;
                    }
                    else
                    {
                        // Any other line number must match a resource master bean.
                        resourcesBean = resourcesMasterBean.FirstOrDefault(childBean => ((IQualityControlTestResources)childBean).U_LineNum == resources.U_LineNum) as IQualityControlTestResources;
                        if (resourcesBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestResources).FullName + "." + "U_LineNum", string.Format("{0}", resources.U_LineNum));
                        }
                    }
                    if (resources.U_RscCode != null)
                        resourcesBean.U_RscCode = resources.U_RscCode;
                    if (resources.U_WhsCode != null)
                        resourcesBean.U_WhsCode = resources.U_WhsCode;
                    if (resources.U_PlannedQty != null)
                        resourcesBean.U_PlannedQty = (double)resources.U_PlannedQty;
                    if (resources.U_ActualQty != null)
                        resourcesBean.U_ActualQty = (double)resources.U_ActualQty;
                    if (resources.U_Remarks != null)
                        resourcesBean.U_Remarks = resources.U_Remarks;

                    // User fields are copied to the resource line last.
                    UDFsToUdo(resourcesBean, resources, true);
                }
            }

            // Item rows have no fixed fields besides the line number, so each iteration only picks
            // or adds the line and copies user fields.
            if (model.Items != null)
            {
                List<IUDOChildBean> itemsMasterBean = new List<IUDOChildBean>();
                if(this.LoadMasters){
                    itemsMasterBean= MasterBeansHelper.GetMasterBeans(udo.Items);
                }
                foreach (var items in model.Items)
                {
                    IQualityControlTestItems itemsBean = null;
                    // A zero line number adds an item line unless the last one is still blank.
                    if (items.U_LineNum == 0)
                    {
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                        if (udo.Items.IsRowFilled())
                        {
                            udo.Items.Add();
                            udo.Items.SetCurrentLine(udo.Items.Count - 1);
                        }
                        itemsBean = udo.Items;
                    }
                    else
                    {
                        // Nonzero item line numbers must exist among the item masters.
                        itemsBean = itemsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestItems)childBean).U_LineNum == items.U_LineNum) as IQualityControlTestItems;
                        if (itemsBean == null)
                        {
                            throw new NotFoundException(typeof(IQualityControlTestItems).FullName + "." + "U_LineNum", string.Format("{0}", items.U_LineNum));
                        }
                    }

                    // User-defined fields are the only item data written to the UDO.
                    UDFsToUdo(itemsBean, items, true);
                }
            }
        }

        /// <summary>
        /// Gives the base serializer the fixed value 7, whatever the model or UDO holds.
        /// </summary>
        protected override decimal GetCodeLength()
        {
            return 7;
        }

        /// <summary>
        /// Reads the UDO back into the model. Header dates are overwritten outright, but each child
        /// collection is merged: rows already in the model are never replaced or changed, and only
        /// UDO lines whose U_LineNum the model lacks are appended. Every model collection must
        /// already be non-null, because each one is searched with Any and then extended with
        /// AddRange.
        /// </summary>
        protected override void FillModel(QualityControlTest2 model, IQualityControlTest2 udo)
        {

            // Header dates are copied from the UDO's U_ fields with no null check, unlike the
            // child fields in FillUDO.
            model.DocDate = udo.U_DocDate;
            model.CreateDate = udo.U_CreateDate;
            model.UpdateDate = udo.U_UpdateDate;

            {

                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.TestResults)
                    where !model.TestResults.Any(testResults => ((IQualityControlTestTestResults)childBean).U_LineNum ==
                        testResults.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestTestResults
                {
                    // Every fixed field is copied straight from the bean. ToList runs the filter
                    // before AddRange, so the comparison sees only rows the model held before this
                    // block, and two UDO lines sharing a number would both be added.
                    U_LineNum = ((IQualityControlTestTestResults)childBean).U_LineNum,
                    U_PassFail = ((IQualityControlTestTestResults)childBean).U_PassFail,
                    U_PrpCode = ((IQualityControlTestTestResults)childBean).U_PrpCode,
                    U_Expression = ((IQualityControlTestTestResults)childBean).U_Expression,
                    U_RangeValueFrom = ((IQualityControlTestTestResults)childBean).U_RangeValueFrom,
                    U_RangeValueTo = ((IQualityControlTestTestResults)childBean).U_RangeValueTo,
                    U_UnitOfMeasure = ((IQualityControlTestTestResults)childBean).U_UnitOfMeasure,
                    U_RefCode = ((IQualityControlTestTestResults)childBean).U_RefCode,
                    U_TestedValue = ((IQualityControlTestTestResults)childBean).U_TestedValue,
                    U_TestedRefCode = ((IQualityControlTestTestResults)childBean).U_TestedRefCode,
                    U_RsnCode = ((IQualityControlTestTestResults)childBean).U_RsnCode,
                    U_Remarks = ((IQualityControlTestTestResults)childBean).U_Remarks,
                    U_Sequence = ((IQualityControlTestTestResults)childBean).U_Sequence
                }).ToList();
                // Only the newly built rows go to the UDF helper; rows the model already had are
                // not passed to it.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                // New rows go after the existing ones, in the order the UDO list yields them.
                model.TestResults.AddRange(childBeans);

            }

            {

                // Item property lines missing from the model by line number are selected for
                // copying.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.ItemProperties)
                    where !model.ItemProperties.Any(itemProperties => ((IQualityControlTestItemProperties)childBean).U_LineNum ==
                        itemProperties.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestItemProperties
                {
                    // Validity dates are copied along with the other fixed fields.
                    U_LineNum = ((IQualityControlTestItemProperties)childBean).U_LineNum,
                    U_PassFail = ((IQualityControlTestItemProperties)childBean).U_PassFail,
                    U_PrpCode = ((IQualityControlTestItemProperties)childBean).U_PrpCode,
                    U_Expression = ((IQualityControlTestItemProperties)childBean).U_Expression,
                    U_RangeValueFrom = ((IQualityControlTestItemProperties)childBean).U_RangeValueFrom,
                    U_RangeValueTo = ((IQualityControlTestItemProperties)childBean).U_RangeValueTo,
                    U_ValidFromDate = ((IQualityControlTestItemProperties)childBean).U_ValidFromDate,
                    U_ValidToDate = ((IQualityControlTestItemProperties)childBean).U_ValidToDate,
                    U_RefCode = ((IQualityControlTestItemProperties)childBean).U_RefCode,
                    U_TestedValue = ((IQualityControlTestItemProperties)childBean).U_TestedValue,
                    U_TestedRefCode = ((IQualityControlTestItemProperties)childBean).U_TestedRefCode,
                    U_RsnCode = ((IQualityControlTestItemProperties)childBean).U_RsnCode,
                    U_Remarks = ((IQualityControlTestItemProperties)childBean).U_Remarks,
                    U_Sequence = ((IQualityControlTestItemProperties)childBean).U_Sequence
                }).ToList();
                // UDF inflation applies only to the item property rows just created.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                // Appended after the item properties the model already held.
                model.ItemProperties.AddRange(childBeans);

            }

            {

                // Batch lines already present in the model by U_LineNum are skipped.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.Batches)
                    where !model.Batches.Any(batches => ((IQualityControlTestBatches)childBean).U_LineNum ==
                        batches.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestBatches
                {
                    // Only line number, U_QcTestNo and U_Batch exist as fixed batch fields.
                    U_LineNum = ((IQualityControlTestBatches)childBean).U_LineNum,
                    U_QcTestNo = ((IQualityControlTestBatches)childBean).U_QcTestNo,
                    U_Batch = ((IQualityControlTestBatches)childBean).U_Batch
                }).ToList();
                // Newly built batch rows are inflated before they are appended below.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                model.Batches.AddRange(childBeans);

            }

            {

                // Multiple test result lines absent from the model are selected by line number.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.MultipleTestResults)
                    where !model.MultipleTestResults.Any(multipleTestResults => ((IQualityControlTestMultipleTestResults)childBean).U_LineNum ==
                        multipleTestResults.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestMultipleTestResults
                {
                    // Unlike the other fields, U_Time passes through GetTime instead of being
                    // copied directly.
                    U_LineNum = ((IQualityControlTestMultipleTestResults)childBean).U_LineNum,
                    U_TestLineNo = ((IQualityControlTestMultipleTestResults)childBean).U_TestLineNo,
                    U_TestType = ((IQualityControlTestMultipleTestResults)childBean).U_TestType,
                    U_TestedValue = ((IQualityControlTestMultipleTestResults)childBean).U_TestedValue,
                    U_TestedRefCode = ((IQualityControlTestMultipleTestResults)childBean).U_TestedRefCode,
                    U_Date = ((IQualityControlTestMultipleTestResults)childBean).U_Date,
                    U_Time = GetTime(((IQualityControlTestMultipleTestResults)childBean).U_Time),
                    U_InsCode = ((IQualityControlTestMultipleTestResults)childBean).U_InsCode
                }).ToList();
                // UDF inflation runs on the new multiple test result rows only.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                model.MultipleTestResults.AddRange(childBeans);

            }

            {

                // Serial number lines are filtered by U_LineNum against the model's current rows.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.SerialNumbers)
                    where !model.SerialNumbers.Any(serialNumbers => ((IQualityControlTestSerialNumbers)childBean).U_LineNum ==
                        serialNumbers.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestSerialNumbers
                {
                    // All six serial number fields come straight from the bean.
                    U_LineNum = ((IQualityControlTestSerialNumbers)childBean).U_LineNum,
                    U_QcTestNo = ((IQualityControlTestSerialNumbers)childBean).U_QcTestNo,
                    U_SysNumber = ((IQualityControlTestSerialNumbers)childBean).U_SysNumber,
                    U_BatchId = ((IQualityControlTestSerialNumbers)childBean).U_BatchId,
                    U_SuppSerial = ((IQualityControlTestSerialNumbers)childBean).U_SuppSerial,
                    U_IntrSerial = ((IQualityControlTestSerialNumbers)childBean).U_IntrSerial,
                    U_IsSample = ((IQualityControlTestSerialNumbers)childBean).U_IsSample
                }).ToList();
                // Only the new serial number rows are inflated with UDFs.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                model.SerialNumbers.AddRange(childBeans);

            }

            {

                // Defect lines already in the model by line number are skipped.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.Defects)
                    where !model.Defects.Any(defects => ((IQualityControlTestDefects)childBean).U_LineNum ==
                        defects.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestDefects
                {
                    // Defect rows carry line number, U_QcTestNo and U_DefCode.
                    U_LineNum = ((IQualityControlTestDefects)childBean).U_LineNum,
                    U_QcTestNo = ((IQualityControlTestDefects)childBean).U_QcTestNo,
                    U_DefCode = ((IQualityControlTestDefects)childBean).U_DefCode
                }).ToList();
                // UDF inflation covers only the new defect rows.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                model.Defects.AddRange(childBeans);

            }

            {

                // Resource lines missing from the model are selected for copying.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.Resources)
                    where !model.Resources.Any(resources => ((IQualityControlTestResources)childBean).U_LineNum ==
                        resources.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestResources
                {
                    // Quantities and remarks are copied as the bean holds them.
                    U_LineNum = ((IQualityControlTestResources)childBean).U_LineNum,
                    U_RscCode = ((IQualityControlTestResources)childBean).U_RscCode,
                    U_WhsCode = ((IQualityControlTestResources)childBean).U_WhsCode,
                    U_PlannedQty = ((IQualityControlTestResources)childBean).U_PlannedQty,
                    U_ActualQty = ((IQualityControlTestResources)childBean).U_ActualQty,
                    U_Remarks = ((IQualityControlTestResources)childBean).U_Remarks
                }).ToList();
                // Only the new resource rows are inflated with UDFs.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                model.Resources.AddRange(childBeans);

            }

            {

                // Item lines are compared only by U_LineNum, their one fixed field.
                var childBeans =
                (
                    from childBean in this.MasterBeansHelper.CreateNotEmptyChildBeansList(udo.Items)
                    where !model.Items.Any(items => ((IQualityControlTestItems)childBean).U_LineNum ==
                        items.U_LineNum)
                    select childBean

                ).Select(childBean => new QualityControlTestItems
                {
                    // A new item row starts with nothing but its line number.
                    U_LineNum = ((IQualityControlTestItems)childBean).U_LineNum
                }).ToList();
                // The UDF helper receives only the new item rows, which carry nothing else.
                UdfHelper.InflateModelWithNotDefinedUDFs(childBeans);

                // New item rows are appended last, after every other collection has been merged.
                model.Items.AddRange(childBeans);

            }
        }
    }
}
