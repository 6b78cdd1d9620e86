/*
 * Holds the test-result rows of a quality control test document, one row per tested property, and
 * keeps each row's pass/fail status in step with its measured values. InitChild subscribes
 * OnValueChanged to field changes, declares the display data sources and then runs the base setup.
 * Edits to the tested value, the reference codes or the range recompute U_PassFail in
 * SetResultStatus, which then asks the parent QualityControlTest2 to recompute its overall status.
 * Changing the property code removes this line's "T" entries from the parent's multiple-results
 * collection and, unless the change came from the UDO, copies business partner relations from the
 * matching test property. BeforeAdd and BeforeUpdate reject an inverted Between range, and reject
 * a failed row with no reason code when configuration demands one.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    /// <summary>
    /// Row collection of the parent QualityControlTest2, reached through BaseUdo; every column is
    /// read and written through FieldDictionary, and the cursor of the ChildBeans base decides
    /// which row the properties address.
    /// </summary>
    internal class QualityControlTestTestResults : ChildBeans, IQualityControlTestTestResults
    {
        /// <summary>
        /// The three constructors only pass their arguments on to ChildBeans and add no logic of
        /// their own.
        /// </summary>
        public QualityControlTestTestResults(bool master) : base(master)
        {
        }

        public QualityControlTestTestResults(ChildBeans childBeans) : base(childBeans)
        {
        }

        public QualityControlTestTestResults(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Dispatches by changed column name; columns not listed here are ignored, so they never
        /// trigger a status recalculation.
        /// </summary>
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            string propertyName = eventArgs.PropertyName;
            switch (propertyName)
            {
                case "U_PrpCode":
                    OnPrpCodeChanged(sender, eventArgs);
                    break;
                case "U_Expression":
                    OnExpressionChanged(sender, eventArgs);
                    break;

                // These five columns are all inputs of the comparison in SetResultStatus, so a
                // change to any of them leads to the same recalculation.
                case "U_TestedValue":
                case "U_TestedRefCode":
                case "U_RefCode":
                case "U_RangeValueFrom":
                case "U_RangeValueTo":
                    OnTestedValueChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnTestedValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            SetResultStatus();
        }

        private void OnExpressionChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only the Between comparison reads U_RangeValueTo, so any other expression clears it
            // to 0 before the status is recomputed.
            if (U_Expression != ConditionType.Between)
            {
                U_RangeValueTo = 0;
            }
            SetResultStatus();
        }

        /// <summary>
        /// Rebuilds the state tied to this line when its property changes: it drops the parent's
        /// multiple results of type "T" for this line and may copy relations from the new property.
        /// </summary>
        private void OnPrpCodeChanged(object sender, EventArgs e)
        {
            var master = (BaseUdo as QualityControlTest2);
            // Walks from the last row down because DelRowAtPos shifts later rows; with three rows
            // where rows 0 and 2 match, row 2 is deleted first and index 0 still points at the
            // right row.
            for (int i = master.MultipleTestResults.Count - 1; i >= 0; i--)
            {
                // The collection exposes one row at a time, so the cursor must be moved before
                // U_TestLineNo and U_TestType are read.
                master.MultipleTestResults.SetCurrentLine(i);

                if (master.MultipleTestResults.U_TestLineNo == U_LineNum && master.MultipleTestResults.U_TestType == "T")
                {
                    master.MultipleTestResults.DelRowAtPos(i);
                }
            }
            master.MultipleTestResults.SetCurrentLine(master.MultipleTestResults.Count - 1);
            // Relations are copied only when the change did not come from the UDO itself.
            if (!master.ChangedFromUdo)
            {
                // Loads the test property whose Code is found in @CT_PF_OTPR by matching
                // U_TestPrpCode against this row's U_PrpCode.
                ITestProperty prp = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProperty);
                (prp as IUDOBean).GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTPR", "Code", "U_TestPrpCode", U_PrpCode));
                IQualityControlTest2 tr = BaseUdo as IQualityControlTest2;
                // Copied relations go into the parent's TestResultBusinessPartnerRelations, keyed
                // by this row's U_LineNum.
                BusinessPartnerRelationsHelper.CopyRelations((IEnumerable<IBusinessPartnerRelations>)prp.BusinessPartnerRelations, tr.TestResultBusinessPartnerRelations, U_LineNum);
            }
        }

        public override bool BeforeAdd()
        {
            try
            {
                // Equal bounds pass this check; a range of 5 to 5 is accepted and then passes only
                // a tested value of exactly 5.
                if (U_Expression == ConditionType.Between && U_RangeValueFrom > U_RangeValueTo)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_InvalidValueRange", U_PrpCode), "CT_PF_QCTest");
                }

                // Because && short-circuits, the configuration query runs only for failed rows
                // whose reason code is empty or whitespace.
                if (U_PassFail == PassFailType.Failed && string.IsNullOrWhiteSpace(U_RsnCode) && ForceReasonIfPropertyTestFailed())
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_EnterReasonCodeForTestProperty", U_PrpCode), "CT_PF_QCTest");
                }
                // The base validation runs only after both row checks have passed.
                return base.BeforeAdd();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Applies the same two checks as BeforeAdd before any update.
        /// </summary>
        public override bool BeforeUpdate()
        {
            try
            {
                if (U_Expression == ConditionType.Between && U_RangeValueFrom > U_RangeValueTo)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_InvalidValueRange", U_PrpCode), "CT_PF_QCTest");
                }
                if (U_PassFail == PassFailType.Failed && string.IsNullOrWhiteSpace(U_RsnCode) && ForceReasonIfPropertyTestFailed())
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_EnterReasonCodeForTestProperty", U_PrpCode), "CT_PF_QCTest");
                }
                return base.BeforeUpdate();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private bool ForceReasonIfPropertyTestFailed()
        {
            // Reads U_ForceReasonIfPropertyTestFailed from @CT_PF_CONFIG; only "Y" or "y" turns
            // the reason requirement on.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_ForceReasonIfPropertyTestFailed").Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public override void InitChild()
        {
            try
            {
                // This subscription is what connects OnValueChanged and the handlers above to
                // field edits.
                ValueChanged += OnValueChanged;
                // Each declaration pairs a name used by the DS_ properties below with a data
                // source identifier.
                UDSDeclaration.Add(new UDSDeclaration("DS_PrpTableCode", "TRsPrTCDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_PrpName", "TRsPrNmDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_RefTableCode", "TRsRfTCDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_RefName", "TRsRfNmDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_RsnTableCode", "TRsRsTCDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_RsnName", "TRsRsNmDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_WrdTableCode", "TRsWrTCDs", typeof(string)));
                UDSDeclaration.Add(new UDSDeclaration("DS_WrdName", "TRsWrNmDs", typeof(string)));
                RowNumUDS = "TRsRowDs";
                base.InitChild();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// A row counts as filled only when U_PrpCode is non-empty; a whitespace-only code still
        /// counts here, whereas SetResultStatus treats it as blank.
        /// </summary>
        public override bool IsRowFilled()
        {
            try
            {
                if (!string.IsNullOrEmpty(U_PrpCode))
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override void Added(UdoEventArguments e)
        {
            try
            {
                // Only rows added from outside and still empty get a sequence; with a current
                // maximum of 30 the new row gets 40, leaving gaps of ten.
                if (!e.Internal && !IsRowFilled())
                {
                    U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Derives U_PassFail either from reference codes or from the numeric comparison, and then
        /// asks the parent to recompute its status; every early return leaves both unchanged.
        /// </summary>
        internal void SetResultStatus()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(U_PrpCode))
                {
                    return;
                }

                // Rows marked NotAffect are never recalculated and never update the parent status
                // from here.
                if (U_PassFail == PassFailType.NotAffect)
                {
                    return;
                }

                // Starts as false, so an expression that matches no case yields Failed.
                bool? isPassed = false;
                // A reference code takes precedence; when one is set, the numeric fields are not
                // compared at all.
                if (!string.IsNullOrEmpty(U_RefCode))
                {
                    // Until a tested reference code is entered, the status and the parent are left
                    // as they are.
                    if (string.IsNullOrWhiteSpace(U_TestedRefCode))
                    {
                        return;
                    }
                    // Ordinal string equality, so codes differing only in letter case fail.
                    U_PassFail = (U_RefCode == U_TestedRefCode) ? PassFailType.Passed : PassFailType.Failed;
                }
                else
                {
                    switch (U_Expression)
                    {
                        case ConditionType.Between:
                            // Inclusive at both ends; with a range of 2 to 5, a tested value of 5
                            // passes and 5.1 fails.
                            isPassed = U_RangeValueFrom <= U_TestedValue && U_TestedValue <= U_RangeValueTo;
                            break;

                        case ConditionType.Equal:
                            isPassed = U_RangeValueFrom == U_TestedValue;
                            break;

                        case ConditionType.NotEqual:
                            isPassed = U_RangeValueFrom != U_TestedValue;
                            break;

                        // Every single-bound condition uses U_RangeValueFrom as its threshold;
                        // with From 10, a tested value of 10 fails GratherThan and passes
                        // GratherThanOrEqual.
                        case ConditionType.GratherThan:
                            isPassed = U_RangeValueFrom < U_TestedValue;
                            break;

                        case ConditionType.GratherThanOrEqual:
                            isPassed = U_RangeValueFrom <= U_TestedValue;
                            break;

                        // LessThan passes when the tested value lies below the threshold, so From
                        // 10 with tested 9.5 passes.
                        case ConditionType.LessThan:
                            isPassed = U_RangeValueFrom > U_TestedValue;
                            break;

                        case ConditionType.LessThanOrEqual:
                            isPassed = U_RangeValueFrom >= U_TestedValue;
                            break;
                    }

                    // The comparison with true is needed because isPassed is a bool?.
                    U_PassFail = isPassed == true ? PassFailType.Passed : PassFailType.Failed;
                }
                (BaseUdo as QualityControlTest2).SetQCTestsStatus();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region UDF properties

        /// <summary>
        /// Each property below is a pass-through to the FieldDictionary entry of the same name.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
            set { FieldDictionary["VisOrder"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_PrpCode
        {
            get { return FieldDictionary["U_PrpCode"].Value; }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }

        public ConditionType U_Expression
        {
            get { return FieldDictionary["U_Expression"].Value; }
            set { FieldDictionary["U_Expression"].Value = value; }
        }

        /// <summary>
        /// Lower bound for Between and the sole threshold for all other expressions.
        /// </summary>
        public double U_RangeValueFrom
        {
            get { return FieldDictionary["U_RangeValueFrom"].Value; }
            set { FieldDictionary["U_RangeValueFrom"].Value = value; }
        }

        /// <summary>
        /// Read only by Between, and reset to 0 when the expression changes to anything else.
        /// </summary>
        public double U_RangeValueTo
        {
            get { return FieldDictionary["U_RangeValueTo"].Value; }
            set { FieldDictionary["U_RangeValueTo"].Value = value; }
        }

        public string U_UnitOfMeasure
        {
            get { return FieldDictionary["U_UnitOfMeasure"].Value; }
            set { FieldDictionary["U_UnitOfMeasure"].Value = value; }
        }

        public string U_RefCode
        {
            get { return FieldDictionary["U_RefCode"].Value; }
            set { FieldDictionary["U_RefCode"].Value = value; }
        }

        public double U_TestedValue
        {
            get { return FieldDictionary["U_TestedValue"].Value; }
            set { FieldDictionary["U_TestedValue"].Value = value; }
        }

        public string U_TestedRefCode
        {
            get { return FieldDictionary["U_TestedRefCode"].Value; }
            set { FieldDictionary["U_TestedRefCode"].Value = value; }
        }

        /// <summary>
        /// Written by SetResultStatus; the NotAffect value stops that method from changing it.
        /// </summary>
        public PassFailType U_PassFail
        {
            get { return FieldDictionary["U_PassFail"].Value; }
            set { FieldDictionary["U_PassFail"].Value = value; }
        }

        public string U_RsnCode
        {
            get { return FieldDictionary["U_RsnCode"].Value; }
            set { FieldDictionary["U_RsnCode"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// Assigned in Added as the current maximum plus 10.
        /// </summary>
        public int U_Sequence
        {
            get { return FieldDictionary["U_Sequence"].Value; }
            set { FieldDictionary["U_Sequence"].Value = value; }
        }

        /// <summary>
        /// The DS_ properties match the data source declarations made in InitChild.
        /// </summary>
        public string DS_PrpTableCode
        {
            get { return FieldDictionary["DS_PrpTableCode"].Value; }
            set { FieldDictionary["DS_PrpTableCode"].Value = value; }
        }

        public string DS_PrpName
        {
            get { return FieldDictionary["DS_PrpName"].Value; }
            set { FieldDictionary["DS_PrpName"].Value = value; }
        }

        public string DS_RefTableCode
        {
            get { return FieldDictionary["DS_RefTableCode"].Value; }
            set { FieldDictionary["DS_RefTableCode"].Value = value; }
        }

        public string DS_RefName
        {
            get { return FieldDictionary["DS_RefName"].Value; }
            set { FieldDictionary["DS_RefName"].Value = value; }
        }

        public string DS_RsnTableCode
        {
            get { return FieldDictionary["DS_RsnTableCode"].Value; }
            set { FieldDictionary["DS_RsnTableCode"].Value = value; }
        }

        public string DS_RsnName
        {
            get { return FieldDictionary["DS_RsnName"].Value; }
            set { FieldDictionary["DS_RsnName"].Value = value; }
        }

        public string DS_WrdTableCode
        {
            get { return FieldDictionary["DS_WrdTableCode"].Value; }
            set { FieldDictionary["DS_WrdTableCode"].Value = value; }
        }

        public string DS_WrdName
        {
            get { return FieldDictionary["DS_WrdName"].Value; }
            set { FieldDictionary["DS_WrdName"].Value = value; }
        }

        #endregion UDF properties

        /// <summary>
        /// Hides the base enumerator to yield rows typed as IQualityControlTestTestResults.
        /// </summary>
        public new IEnumerator<IQualityControlTestTestResults> GetEnumerator()
        {
            return (new ChildBeansEnum<IQualityControlTestTestResults>(this));
        }

        /// <summary>
        /// The non-generic enumerator returns the same typed enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
