/*
 * Models the rows of a quality plan's child table, keeping each field's value in the inherited
 * FieldDictionary and exposing it through typed properties keyed by the same column name.
 * InitChild sets the row-number column before the base initialisation runs. IsRowFilled decides
 * whether a row holds enough data to count as filled. BeforeAdd and BeforeUpdate defer entirely to
 * the base class, and enumeration goes through ChildBeansEnum over this same object.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan
{
    internal class QualityPlanLines : ChildBeans, IQualityPlanLines
    {
        public QualityPlanLines(Core.ChildBeans childBeans) : base(childBeans)
        { }

        public QualityPlanLines(bool master) : base(master)
        { }

        public QualityPlanLines(bool master, Core.IUDOBean masterbean) : base(master, masterbean)
        { }

        public override void InitChild()
        {
            // The row-number column name is assigned before base.InitChild so that it is already
            // set when the base initialisation runs.
            RowNumUDS = "QPL1_RowNo";
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when the letter code is non-empty, at least one quantity
            // bound is above zero and the sample count is above zero. For example, letter code "A"
            // with QuantityFrom 0, QuantityTo 50 and 5 samples gives true. The same row with 0
            // samples, or with both bounds at 0, gives false.
            return string.IsNullOrEmpty(U_LetterCode) == false
                 && (U_QuantityFrom > 0
                 || U_QuantityTo > 0)
                 && U_NumberOfSamples > 0;
        }

        /// <summary>
        /// No checks of its own are added here; the base result is returned unchanged, and
        /// BeforeUpdate below does the same.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Every property below reads and writes the FieldDictionary entry whose key is spelled
        /// exactly as the property name.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public string U_LetterCode
        {
            get
            {
                return FieldDictionary["U_LetterCode"].Value;
            }
            set
            {
                FieldDictionary["U_LetterCode"].Value = value;
            }
        }

        /// <summary>
        /// This lower quantity bound and the upper bound below take part in IsRowFilled, where
        /// either one being positive is enough.
        /// </summary>
        public double U_QuantityFrom
        {
            get
            {
                return FieldDictionary["U_QuantityFrom"].Value;
            }
            set
            {
                FieldDictionary["U_QuantityFrom"].Value = value;
            }
        }

        public double U_QuantityTo
        {
            get
            {
                return FieldDictionary["U_QuantityTo"].Value;
            }
            set
            {
                FieldDictionary["U_QuantityTo"].Value = value;
            }
        }

        public string U_Sample
        {
            get
            {
                return FieldDictionary["U_Sample"].Value;
            }
            set
            {
                FieldDictionary["U_Sample"].Value = value;
            }
        }

        /// <summary>
        /// This value must be above zero for IsRowFilled to report the row as filled.
        /// </summary>
        public int U_NumberOfSamples
        {
            get
            {
                return FieldDictionary["U_NumberOfSamples"].Value;
            }
            set
            {
                FieldDictionary["U_NumberOfSamples"].Value = value;
            }
        }

        public int U_CumulativeNumberOfSamples
        {
            get
            {
                return FieldDictionary["U_CumulativeNumberOfSamples"].Value;
            }
            set
            {
                FieldDictionary["U_CumulativeNumberOfSamples"].Value = value;
            }
        }

        public int U_AcceptanceNumber
        {
            get
            {
                return FieldDictionary["U_AcceptanceNumber"].Value;
            }
            set
            {
                FieldDictionary["U_AcceptanceNumber"].Value = value;
            }
        }

        public int U_RejectionNumber
        {
            get
            {
                return FieldDictionary["U_RejectionNumber"].Value;
            }
            set
            {
                FieldDictionary["U_RejectionNumber"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// Rows are enumerated as IQualityPlanLines by a ChildBeansEnum built over this object.
        /// </summary>
        public IEnumerator<IQualityPlanLines> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityPlanLines>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both forms of iteration walk
        /// the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
