/*
 * Represents the child rows of quality control test results, each row exposing its columns as
 * typed properties that read and write FieldDictionary entries under the property's own name.
 * InitChild registers six extra DS_ fields, each with a column code and a type, and sets the
 * row-number column before the base initialization runs. IsRowFilled decides whether a row holds
 * enough data to count. DS_Passed is not read from storage but worked out on each read by
 * IsPassed, which compares the tested value or reference against the expected values and
 * expression code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    class QualityControlTestMultipleTestResults : ChildBeans, IQualityControlTestMultipleTestResults
    {
        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields rows typed as
        /// IQualityControlTestMultipleTestResults.
        /// </summary>
        public new IEnumerator<IQualityControlTestMultipleTestResults> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityControlTestMultipleTestResults>(this);
        }

        /// <summary>
        /// Sends the non-generic IEnumerable path to the typed enumerator, so both ways of
        /// iterating walk the rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public QualityControlTestMultipleTestResults(bool master) : base(master) { }

        public QualityControlTestMultipleTestResults(ChildBeans childBeans) : base(childBeans) { }

        public QualityControlTestMultipleTestResults(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Each declaration pairs the property name used as the FieldDictionary key with a column
        /// code and a CLR type; the base call comes last, after all six are added and RowNumUDS is
        /// set.
        /// </summary>
        public override void InitChild()
        {
            UDSDeclaration DS_Expression = new UDSDeclaration("DS_Expression", "QCT9_Expr", typeof(string));
            UDSDeclaration.Add(DS_Expression);

            UDSDeclaration DS_ExpectedValueFrom = new UDSDeclaration("DS_ExpectedValueFrom", "QCT9_ExpVF", typeof(double));
            UDSDeclaration.Add(DS_ExpectedValueFrom);

            UDSDeclaration DS_ExpectedValueTo = new UDSDeclaration("DS_ExpectedValueTo", "QCT9_ExpVT", typeof(double));
            UDSDeclaration.Add(DS_ExpectedValueTo);

            UDSDeclaration DS_ExpectedReferenceCode = new UDSDeclaration("DS_ExpectedReferenceCode", "QCT9_ExpRf", typeof(string));
            UDSDeclaration.Add(DS_ExpectedReferenceCode);

            UDSDeclaration DS_Passed = new UDSDeclaration("DS_Passed", "QCT9_Pass", typeof(string));
            UDSDeclaration.Add(DS_Passed);

            UDSDeclaration DS_TestedReferenceName = new UDSDeclaration("DS_TestedReferenceName", "QCT9_TsRNm", typeof(string));
            UDSDeclaration.Add(DS_TestedReferenceName);

            RowNumUDS = "QCT9_RowNo";
            base.InitChild();
        }

        /// <summary>
        /// A row counts as filled only when all of these hold: the test line number is positive,
        /// the test type and inspector code are non-empty, and the date is neither
        /// DateTime.MinValue, DateTime.MaxValue nor a value whose first ten formatted characters
        /// read 1899-12-30. For example, a row with U_TestLineNo 0 is not filled whatever its other
        /// fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            bool result;
            if (U_TestLineNo > 0 && !string.IsNullOrEmpty(U_TestType) && U_Date != DateTime.MinValue && U_Date != DateTime.MaxValue && U_Date.ToString().Substring(0, 10) != "1899-12-30" && !string.IsNullOrEmpty(U_InsCode))
                result = true;
            else
                result = false;

            return result;
        }


        /// <summary>
        /// Returns "Y" or "N". A row with no positive test line number or no test type always
        /// fails. A non-empty tested reference code equal to the expected one passes before any
        /// numeric check is made. Otherwise DS_Expression selects the comparison against the tested
        /// value.
        /// </summary>
        private string IsPassed()
        {

            if (U_TestLineNo <= 0 || string.IsNullOrEmpty(U_TestType))
                return "N";
            else
                if (!string.IsNullOrEmpty(U_TestedRefCode) && U_TestedRefCode == DS_ExpectedReferenceCode)
                return "Y";
            else
            {
                // The expected value sits on the left, so the operators read reversed: GT passes
                // when the tested value is strictly greater than From. For example, with From 3
                // and a tested value of 3, GT gives "N" and GE gives "Y". BT is inclusive at both
                // ends, so From 2, To 5 and a tested value of 5 give "Y". Only BT uses
                // DS_ExpectedValueTo.
                if (DS_Expression == "BT")
                {
                    if (DS_ExpectedValueFrom <= U_TestedValue && U_TestedValue <= DS_ExpectedValueTo)
                        return "Y";
                    else
                        return "N";

                }
                if (DS_Expression == "EQ")
                {
                    if (DS_ExpectedValueFrom == U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }
                if (DS_Expression == "NE")
                {
                    if (DS_ExpectedValueFrom != U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }
                if (DS_Expression == "GT")
                {
                    if (DS_ExpectedValueFrom < U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }
                if (DS_Expression == "GE")
                {
                    if (DS_ExpectedValueFrom <= U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }

                if (DS_Expression == "LT")
                {
                    if (DS_ExpectedValueFrom > U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }

                if (DS_Expression == "LE")
                {
                    if (DS_ExpectedValueFrom >= U_TestedValue)
                        return "Y";
                    else
                        return "N";
                }
            }

            // Reached when DS_Expression matches none of the seven codes, including when it is
            // null or empty, so such rows fail.
            return "N";
        }

        public int DocEntry { get => FieldDictionary["DocEntry"].Value; set => FieldDictionary["DocEntry"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public int VisOrder { get => FieldDictionary["VisOrder"].Value; set => FieldDictionary["VisOrder"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_TestLineNo { get => FieldDictionary["U_TestLineNo"].Value; set => FieldDictionary["U_TestLineNo"].Value = value; }
        public string U_TestType { get => FieldDictionary["U_TestType"].Value; set => FieldDictionary["U_TestType"].Value = value; }
        public double U_TestedValue { get => FieldDictionary["U_TestedValue"].Value; set => FieldDictionary["U_TestedValue"].Value = value; }
        public string U_TestedRefCode { get => FieldDictionary["U_TestedRefCode"].Value; set => FieldDictionary["U_TestedRefCode"].Value = value; }
        public DateTime U_Date { get => FieldDictionary["U_Date"].Value; set => FieldDictionary["U_Date"].Value = value; }
        public DateTime U_Time { get => FieldDictionary["U_Time"].Value; set => FieldDictionary["U_Time"].Value = value; }
        public string U_InsCode { get => FieldDictionary["U_InsCode"].Value; set => FieldDictionary["U_InsCode"].Value = value; }
        public string DS_Expression { get => FieldDictionary["DS_Expression"].Value; set => FieldDictionary["DS_Expression"].Value = value; }
        public double DS_ExpectedValueFrom { get => FieldDictionary["DS_ExpectedValueFrom"].Value; set => FieldDictionary["DS_ExpectedValueFrom"].Value = value; }
        public double DS_ExpectedValueTo { get => FieldDictionary["DS_ExpectedValueTo"].Value; set => FieldDictionary["DS_ExpectedValueTo"].Value = value; }
        public string DS_ExpectedReferenceCode { get => FieldDictionary["DS_ExpectedReferenceCode"].Value; set => FieldDictionary["DS_ExpectedReferenceCode"].Value = value; }
        /// <summary>
        /// The getter ignores the stored field and recomputes the result each time, so a value
        /// written through the setter is stored but never returned when the property is read.
        /// </summary>
        public string DS_Passed { get => IsPassed(); set => FieldDictionary["DS_Passed"].Value = value; }
        public string DS_TestedReferenceName { get => FieldDictionary["DS_TestedReferenceName"].Value; set => FieldDictionary["DS_TestedReferenceName"].Value = value; }
    }
}
