/*
 * Holds the item-property lines of a quality control test as a child collection. Every field is a
 * typed pass-through to FieldDictionary. InitChild declares the display-only user data sources and
 * subscribes OnValueChanged, which routes edits by field name. A property-code change removes this
 * line's test-type "I" rows from the parent's MultipleTestResults and, unless the parent reports
 * ChangedFromUdo, copies business partner relations from the matching item property. Value, range,
 * reference and expression edits recompute pass/fail through SetResultStatus, which then has the
 * parent refresh its overall test status; BeforeAdd and BeforeUpdate reject inverted validity
 * dates and, when configuration demands it, failed lines without a reason code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal class QualityControlTestItemProperties : ChildBeans, IQualityControlTestItemProperties
    {
        /// <summary>
        /// The constructors only forward to ChildBeans; the data-source fields and the change
        /// handler are set up later, in InitChild.
        /// </summary>
        public QualityControlTestItemProperties(ChildBeans childBeans) : base(childBeans)
        {
        }

        public QualityControlTestItemProperties(bool master) : base(master)
        {
        }

        public QualityControlTestItemProperties(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Dispatches on the name of the field that changed. Fields not listed here, such as
        /// U_PassFail and U_RsnCode, trigger nothing, so the U_PassFail assignment inside
        /// SetResultStatus does not route back into this switch.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    OnPrpCodeChanged(sender, eventArgs);
                    break;
                // Both range bounds, both reference codes and the tested value all lead to the
                // same pass/fail recomputation.
                case "U_RangeValueFrom":
                case "U_RangeValueTo":
                case "U_RefCode":
                case "U_TestedRefCode":
                case "U_TestedValue":
                    OnTestedValueChanged(sender, eventArgs);
                    break;
                case "U_Expression":
                    OnExpressionChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnTestedValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            SetResultStatus();
        }

        private void OnExpressionChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An upper bound only matters for Between, so any other expression resets it to 0
            // before re-evaluating.
            if (U_Expression != ConditionType.Between)
                U_RangeValueTo = 0;
            SetResultStatus();
        }

        private void OnPrpCodeChanged(object sender, EventArgs e)
        {
            // BaseUdo must be a QualityControlTest2 here; the as-cast result is used without a
            // check.
            var qualityControlTest = BaseUdo as QualityControlTest2;
            // The loop walks backwards so that DelRowAtPos, which shifts later rows down, never
            // causes a row to be skipped. With 3 rows where positions 2 and 0 match, position 2 is
            // deleted first, then 1 is checked, then 0 is deleted.
            for (var i = qualityControlTest.MultipleTestResults.Count - 1; i >= 0; i--)
            {
                qualityControlTest.MultipleTestResults.SetCurrentLine(i);
                // Only result rows that belong to this line number and have test type "I" are
                // removed; rows from other lines or other test types stay.
                if (qualityControlTest.MultipleTestResults.U_TestLineNo == U_LineNum &&
                    qualityControlTest.MultipleTestResults.U_TestType == "I")
                    qualityControlTest.MultipleTestResults.DelRowAtPos(i);
            }

            // Puts the cursor back on the last remaining row. If every row was deleted, Count is 0
            // and this passes -1.
            qualityControlTest.MultipleTestResults.SetCurrentLine(qualityControlTest.MultipleTestResults.Count - 1);
            // Relations are copied only when the change did not come through the UDO itself. The
            // item property is loaded by first looking up its Code in @CT_PF_OIPR where U_PrpCode
            // matches, and its relations are then attached to this line number.
            if (!qualityControlTest.ChangedFromUdo)
            {
                IItemProperty ipr = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemProperty);
                ipr.GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OIPR", "Code", "U_PrpCode", U_PrpCode));
                var item = BaseUdo as IQualityControlTest2;
                BusinessPartnerRelationsHelper.CopyRelations(ipr.BusinessPartnerRelations, item.ItemPropertyBusinessPartnerRelations, U_LineNum);
            }
        }

        /// <summary>
        /// Each declaration maps a display field (DS_ name) to a short user data source id; these
        /// names match the DS_ properties below. The change handler is attached before
        /// base.InitChild runs.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "IPrRowDs";

            var uDSDeclaration = new UDSDeclaration("DS_PropertyTableCode", "IPrCodDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_PropertyName", "IPrNamDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_UnitOfMeasure", "IPrUoMsDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_ReferenceTableCode", "IPrRfCdDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_ReferenceName", "IPrRfNmDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_RsnTableCode", "IPrRsTCDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_RsnName", "IPrRsNmDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);

            uDSDeclaration = new UDSDeclaration("DS_CreateDate", "IPrCrDDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);

            uDSDeclaration = new UDSDeclaration("DS_UpdateDate", "IPrUpDDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);

            uDSDeclaration = new UDSDeclaration("DS_WrdName", "IPrWrNmDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);

            uDSDeclaration = new UDSDeclaration("DS_WrdTableCode", "IPrWrTCDs", typeof(string));
            UDSDeclaration.Add(uDSDeclaration);


            ValueChanged += OnValueChanged;

            base.InitChild();
        }

        /// <summary>
        /// A line counts as filled only when it has a property code and its validity dates are not
        /// inverted. A line with a property code whose from date is later than its to date is
        /// treated as not filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_PrpCode) && ValidateDates(U_ValidFromDate, U_ValidToDate);
        }

        public override bool BeforeAdd()
        {
            // The date check runs first, so an inverted range is reported even when the
            // reason-code rule would also fail.
            if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
            // The configuration lookup is reached only for a failed line with no reason code.
            // Whitespace-only codes count as missing.
            if (U_PassFail == PassFailType.Failed && String.IsNullOrWhiteSpace(U_RsnCode))
            {
                if (ForceReasonIfPropertyTestFailed())
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_EnterReasonCodeForItemProperty", U_PrpCode), "CT_PF_QCTest");
            }
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            // Applies the same date and reason-code rules as BeforeAdd, so edits cannot bypass
            // them.
            if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
            if (U_PassFail == PassFailType.Failed && String.IsNullOrWhiteSpace(U_RsnCode))
            {
                if (ForceReasonIfPropertyTestFailed())
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QcTestUDOTestResults_EnterReasonCodeForItemProperty", U_PrpCode), "CT_PF_QCTest");
            }
            return base.BeforeUpdate();
        }

        public override void Added(UdoEventArguments e)
        {
            // Only for non-internal adds of a line that is not yet filled, the sequence is placed
            // after the current largest. With a maximum U_Sequence of 30, the new line gets 40.
            if (!e.Internal && !IsRowFilled())
                U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;

        }

        private bool ForceReasonIfPropertyTestFailed()
        {
            // Reads the U_ForceReasonIfPropertyTestFailed setting and treats "Y" in any letter
            // case as on.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_ForceReasonIfPropertyTestFailed").Equals("Y",
                 StringComparison.CurrentCultureIgnoreCase);
        }

        private bool ValidateDates(DateTime from, DateTime to)
        {
            // DateTime.MinValue and MaxValue act as "not set", so a missing bound never fails the
            // check. Equal dates pass; only two real dates where from is later than to return
            // false.
            if (from != DateTime.MinValue && from != DateTime.MaxValue &&
                to != DateTime.MinValue && to != DateTime.MaxValue && from > to)
                return false;

            return true;
        }

        /// <summary>
        /// Recomputes U_PassFail from either the reference codes or the numeric comparison. It
        /// returns early without touching the parent when there is no property code, when the line
        /// is NotAffect, or when a reference test has no tested code yet.
        /// </summary>
        internal void SetResultStatus()
        {
            if (string.IsNullOrWhiteSpace(U_PrpCode))
            {
                return;
            }

            // NotAffect is sticky: once a line holds it, no later edit re-evaluates that line.
            if (U_PassFail == PassFailType.NotAffect)
            {
                return;
            }
            var check = false;
            // A reference code switches the line to code comparison, and the numeric fields are
            // ignored. The comparison is an exact, case-sensitive string match.
            if (!string.IsNullOrEmpty(U_RefCode))
            {
                if (String.IsNullOrWhiteSpace(U_TestedRefCode))
                    return;
                U_PassFail = U_RefCode == U_TestedRefCode ? PassFailType.Passed : PassFailType.Failed;
            }
            else
            {
                // Every comparison keeps U_RangeValueFrom on the left. With a from value of 5 and
                // a tested value of 7, GratherThan passes and LessThan fails. Between includes
                // both ends, so from 5 and to 10 with a tested value of 10 passes.
                switch (U_Expression)
                {
                    case ConditionType.Between:
                        check = U_RangeValueFrom <= U_TestedValue && U_TestedValue <= U_RangeValueTo;
                        break;
                    case ConditionType.Equal:
                        check = U_RangeValueFrom == U_TestedValue;
                        break;
                    case ConditionType.NotEqual:
                        check = U_RangeValueFrom != U_TestedValue;
                        break;
                    case ConditionType.GratherThan:
                        check = U_RangeValueFrom < U_TestedValue;
                        break;
                    case ConditionType.GratherThanOrEqual:
                        check = U_RangeValueFrom <= U_TestedValue;
                        break;
                    case ConditionType.LessThan:
                        check = U_RangeValueFrom > U_TestedValue;
                        break;
                    case ConditionType.LessThanOrEqual:
                        check = U_RangeValueFrom >= U_TestedValue;
                        break;
                }

                // An expression value not handled above leaves check false, so the line is marked
                // Failed.
                U_PassFail = check ? PassFailType.Passed : PassFailType.Failed;
            }

            (BaseUdo as QualityControlTest2).SetQCTestsStatus();
        }

        /// <summary>
        /// Each property below reads and writes FieldDictionary under its own field name; the DS_
        /// entries are the data sources declared in InitChild.
        /// </summary>
        public int DocEntry
        {
            get => FieldDictionary["DocEntry"].Value;
            set => FieldDictionary["DocEntry"].Value = value;
        }


        public string DS_CreateDate
        {
            get => FieldDictionary["DS_CreateDate"].Value;
            set => FieldDictionary["DS_CreateDate"].Value = value;
        }


        public string DS_PropertyName
        {
            get => FieldDictionary["DS_PropertyName"].Value;
            set => FieldDictionary["DS_PropertyName"].Value = value;
        }


        public string DS_PropertyTableCode
        {
            get => FieldDictionary["DS_PropertyTableCode"].Value;
            set => FieldDictionary["DS_PropertyTableCode"].Value = value;
        }


        public string DS_ReferenceName
        {
            get => FieldDictionary["DS_ReferenceName"].Value;
            set => FieldDictionary["DS_ReferenceName"].Value = value;
        }


        public string DS_ReferenceTableCode
        {
            get => FieldDictionary["DS_ReferenceTableCode"].Value;
            set => FieldDictionary["DS_ReferenceTableCode"].Value = value;
        }


        public string DS_RsnName
        {
            get => FieldDictionary["DS_RsnName"].Value;
            set => FieldDictionary["DS_RsnName"].Value = value;
        }


        public string DS_RsnTableCode
        {
            get => FieldDictionary["DS_RsnTableCode"].Value;
            set => FieldDictionary["DS_RsnTableCode"].Value = value;
        }


        public string DS_UnitOfMeasure
        {
            get => FieldDictionary["DS_UnitOfMeasure"].Value;
            set => FieldDictionary["DS_UnitOfMeasure"].Value = value;
        }


        public string DS_UpdateDate
        {
            get => FieldDictionary["DS_UpdateDate"].Value;
            set => FieldDictionary["DS_UpdateDate"].Value = value;
        }


        public string DS_WrdName
        {
            get => FieldDictionary["DS_WrdName"].Value;
            set => FieldDictionary["DS_WrdName"].Value = value;
        }


        public string DS_WrdTableCode
        {
            get => FieldDictionary["DS_WrdTableCode"].Value;
            set => FieldDictionary["DS_WrdTableCode"].Value = value;
        }


        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }


        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }


        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }


        /// <summary>
        /// Selects the comparison in SetResultStatus. Changing it to anything other than Between
        /// zeroes U_RangeValueTo.
        /// </summary>
        public ConditionType U_Expression
        {
            get => FieldDictionary["U_Expression"].Value;
            set => FieldDictionary["U_Expression"].Value = value;
        }


        /// <summary>
        /// Written by SetResultStatus. Holding NotAffect stops recomputation, and Failed together
        /// with an empty U_RsnCode can block saving.
        /// </summary>
        public PassFailType U_PassFail
        {
            get => FieldDictionary["U_PassFail"].Value;
            set => FieldDictionary["U_PassFail"].Value = value;
        }


        /// <summary>
        /// A change here starts the result cleanup and relation copy in OnPrpCodeChanged. An empty
        /// value makes IsRowFilled false and SetResultStatus a no-op.
        /// </summary>
        public string U_PrpCode
        {
            get => FieldDictionary["U_PrpCode"].Value;
            set => FieldDictionary["U_PrpCode"].Value = value;
        }


        public double U_RangeValueFrom
        {
            get => FieldDictionary["U_RangeValueFrom"].Value;
            set => FieldDictionary["U_RangeValueFrom"].Value = value;
        }


        public double U_RangeValueTo
        {
            get => FieldDictionary["U_RangeValueTo"].Value;
            set => FieldDictionary["U_RangeValueTo"].Value = value;
        }


        /// <summary>
        /// When non-empty, pass/fail compares this value with U_TestedRefCode instead of the
        /// numeric range.
        /// </summary>
        public string U_RefCode
        {
            get => FieldDictionary["U_RefCode"].Value;
            set => FieldDictionary["U_RefCode"].Value = value;
        }


        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }


        public string U_RsnCode
        {
            get => FieldDictionary["U_RsnCode"].Value;
            set => FieldDictionary["U_RsnCode"].Value = value;
        }


        public string U_TestedRefCode
        {
            get => FieldDictionary["U_TestedRefCode"].Value;
            set => FieldDictionary["U_TestedRefCode"].Value = value;
        }


        public double U_TestedValue
        {
            get => FieldDictionary["U_TestedValue"].Value;
            set => FieldDictionary["U_TestedValue"].Value = value;
        }


        /// <summary>
        /// MinValue or MaxValue here counts as an open bound in ValidateDates.
        /// </summary>
        public DateTime U_ValidFromDate
        {
            get => FieldDictionary["U_ValidFromDate"].Value;
            set => FieldDictionary["U_ValidFromDate"].Value = value;
        }


        public DateTime U_ValidToDate
        {
            get => FieldDictionary["U_ValidToDate"].Value;
            set => FieldDictionary["U_ValidToDate"].Value = value;
        }


        /// <summary>
        /// Assigned in Added as the current maximum plus 10 for user-added lines that are not yet
        /// filled.
        /// </summary>
        public int U_Sequence
        {
            get => FieldDictionary["U_Sequence"].Value;
            set => FieldDictionary["U_Sequence"].Value = value;
        }


        public int VisOrder
        {
            get => FieldDictionary["VisOrder"].Value;
            set => FieldDictionary["VisOrder"].Value = value;
        }

        /// <summary>
        /// Hides the base enumerator so callers get typed IQualityControlTestItemProperties rows
        /// through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IQualityControlTestItemProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityControlTestItemProperties>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both iterate the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
