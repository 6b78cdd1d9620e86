/*
 * Defines a quality plan master-data object: a header plus one child collection of lines,
 * registered under the key "QPLinesMtx" and mapped to table CT_PF_QPL1. Before an add or update,
 * Validate requires a Code and then checks each filled line. Each line must have From below To,
 * and letter codes must be unique. The lines must also form one continuous, non-overlapping range.
 * Delete throws unless QualityControlTools reports the entry as deletable. Header properties read
 * and write values in FieldDictionary, keyed by the property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan
{
    internal class QualityPlan : Core.UDOBean, IQualityPlan
    {
        public IQualityPlanLines QualityPlanLines
        {
            get
            {
                // The child is cast with "as", so this returns null if the current child is not an
                // IQualityPlanLines.
                return Childs["QPLinesMtx"].CurrentChild as IQualityPlanLines;
            }
            set
            {
                Childs["QPLinesMtx"].CurrentChild = value;
            }
        }

        public QualityPlan()
        {
            NewMechanism = true;
            DocumentType = Core.UDOTypes.MasterData;
            UDOCode = "CT_PF_QualityPlan";
            TableName = "CT_PF_OQPL";
            Childs = new Dictionary<string, Core.ChildBeans>(1);
            Childs.Add("QPLinesMtx", new QualityPlanLines(true, this));

            ChildDictionary = new Dictionary<string, string>(1);
            // The table name maps to the same "QPLinesMtx" key used in Childs, so the two keys
            // must stay identical.
            ChildDictionary.Add("CT_PF_QPL1", "QPLinesMtx");

            List_DynamicFields = new Dictionary<string, string>(1);
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
        }

        protected override bool BeforeAdd()
        {
            // Validate reports failures by throwing translated exceptions, so the true result is
            // reached only when every check passes.
            Validate();
            return true;
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return true;
        }

        private void Validate()
        {
            if (string.IsNullOrEmpty(Code))
            {
                throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_CodeIsNotDefinedError"));
            }
            ValidateQantityIntervals();
        }

        private void ValidateQantityIntervals()
        {
            List<QualityPlansLine> plansLines = new List<QualityPlansLine>();
            // The counter i increases for every row, filled or not, so row numbers in the messages
            // are 1-based positions that include empty rows.
            int i = 0;
            foreach (IQualityPlanLines qualityPlanLine in this.QualityPlanLines)
            {
                i++;
                // Unfilled rows are skipped entirely, so they are neither checked nor counted
                // toward continuity.
                if ((qualityPlanLine as Core.ChildBeans).IsRowFilled())
                {
                    // The check requires From to be strictly below To, so a zero-width row such as
                    // 5 to 5 is rejected.
                    if (qualityPlanLine.U_QuantityFrom >= qualityPlanLine.U_QuantityTo)
                    {
                        throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_QantityToIsLessThanQantityFrom", i, qualityPlanLine.U_LetterCode, qualityPlanLine.U_QuantityTo, qualityPlanLine.U_QuantityFrom));
                    }
                    QualityPlansLine value = plansLines.Where(x => x.CodeLetter == qualityPlanLine.U_LetterCode).FirstOrDefault();
                    if (value != null)
                    {
                        throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_CodeLetterIsTheSame", i, qualityPlanLine.U_LetterCode, value.RowNumber));
                    }
                    foreach (QualityPlansLine planLine in plansLines)
                    {
                        // This is a half-open overlap test: 0–10 and 10–20 pass because 10 < 10 is
                        // false, while 0–10 and 5–20 overlap and throw.
                        if (planLine.QuantityFrom < qualityPlanLine.U_QuantityTo && qualityPlanLine.U_QuantityFrom < planLine.QuantityTo)
                        {
                            throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_IntervalsAreOverlapped", planLine.RowNumber, planLine.CodeLetter, i, qualityPlanLine.U_LetterCode));
                        }
                    }
                    // A row is recorded only after it passes every check, so each later row is
                    // compared only against earlier accepted rows.
                    plansLines.Add(new QualityPlansLine(i, qualityPlanLine.U_LetterCode, qualityPlanLine.U_QuantityFrom, qualityPlanLine.U_QuantityTo));
                }
            }
            double qPlanSumCalculated = 0;
            foreach (QualityPlansLine plansLine in plansLines)
            {
                qPlanSumCalculated += plansLine.QuantityTo - plansLine.QuantityFrom;
            }
            // With no filled rows there is nothing to compare, so validation passes.
            if (plansLines.Count == 0)
            {
                return;
            }
            // Since the overlap check has already passed, the widths add up to the span only when
            // there are no gaps. For example, 0–10 and 20–30 sum to 20 against a span of 30 and
            // throw, while 0–10 and 10–30 sum to 30 and pass. The comparison is an exact double
            // equality.
            double qPlanInterval = plansLines.Max(x => x.QuantityTo) - plansLines.Min(x => x.QuantityFrom);
            if (qPlanSumCalculated != qPlanInterval) {
                throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_IntervalsAreDiscontinuous"));
            }
        }

        public override int Delete()
        {
            // Delete throws with the Code in the message instead of returning a failure value.
            if (!CanDelete())
            {
                throw new System.Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QualityPlan_CannotDeleteThisEntry", Code));
            }
            return base.Delete();
        }

        public override bool CanDelete()
        {
            // Deletability is decided by QualityControlTools from the session Token, the
            // QualityPlan object type and this Code.
            return QualityControlTools.GetDeletability(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.QualityPlan, Code);
        }

        #region Header properties
        /// <summary>
        /// Each header field is keyed in FieldDictionary by nameof its property, so renaming a
        /// property changes the key it reads and writes.
        /// </summary>
        public string Code { get => FieldDictionary[nameof(Code)].Value; set => FieldDictionary[nameof(Code)].Value = value; }

        public string Name { get => FieldDictionary[nameof(Name)].Value; set => FieldDictionary[nameof(Name)].Value = value; }

        [System.ComponentModel.DefaultValue(QualityPlanType.Single)]
        public QualityPlanType U_Type { get => FieldDictionary[nameof(U_Type)].Value; set => FieldDictionary[nameof(U_Type)].Value = value; }

        [System.ComponentModel.DefaultValue(QualityPlanInspectionSeverityType.Normal)]
        public QualityPlanInspectionSeverityType U_SeverityType { get => FieldDictionary[nameof(U_SeverityType)].Value; set => FieldDictionary[nameof(U_SeverityType)].Value = value; }

        public string U_SamplingTable { get => FieldDictionary[nameof(U_SamplingTable)].Value; set => FieldDictionary[nameof(U_SamplingTable)].Value = value; }

        public string U_InspectionLevel { get => FieldDictionary[nameof(U_InspectionLevel)].Value; set => FieldDictionary[nameof(U_InspectionLevel)].Value = value; }

        public string U_AcceptanceQualityLimit { get => FieldDictionary[nameof(U_AcceptanceQualityLimit)].Value; set => FieldDictionary[nameof(U_AcceptanceQualityLimit)].Value = value; }

        public string U_Remarks { get => FieldDictionary[nameof(U_Remarks)].Value; set => FieldDictionary[nameof(U_Remarks)].Value = value; }

        #endregion
        /// <summary>
        /// Holds a snapshot of one accepted line, used only within ValidateQantityIntervals for the
        /// duplicate, overlap and continuity checks.
        /// </summary>
        internal class QualityPlansLine 
        {
            public int RowNumber { get; set; }
            public string CodeLetter { get; set; }
            public double QuantityFrom { get; set; }
            public double QuantityTo { get; set; }
            public QualityPlansLine(int rowNumber, string codeLetter, double quantityFrom, double quantityTo)
            {
                RowNumber = rowNumber;
                CodeLetter = codeLetter;
                QuantityFrom = quantityFrom;
                QuantityTo = quantityTo;
            }
        }
    }
}
