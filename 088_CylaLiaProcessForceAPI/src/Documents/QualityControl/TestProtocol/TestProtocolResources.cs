/*
 * Models the resource rows of a test protocol as a child collection of a user-defined object bean.
 * InitChild names the row-number field, declares four extra string data-source fields and then
 * hands over to the base setup. Every column is a typed property over FieldDictionary.
 * IsRowFilled, BeforeAdd and BeforeUpdate share ValidateDates. A reversed validity range therefore
 * makes a row count as unfilled and makes adds and updates throw.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    internal class TestProtocolResources : ChildBeans, ITestProtocolResources
    {
        public TestProtocolResources(ChildBeans childBeans) : base(childBeans)
        {

        }

        public TestProtocolResources(bool master) : base(master)
        {

        }

        public TestProtocolResources(bool master, IUDOBean masterbean) : base(master, masterbean)
        {

        }

        public override void InitChild()
        {
            // The row-number name and the declarations below are set before base.InitChild is
            // called, so they are in place when the base initialisation runs.
            RowNumUDS = "RscRowDs";

            // The first argument matches the FieldDictionary key read by the property of the same
            // name, such as DS_ResourceName. The second is a short data-source identifier, and the
            // third is the value type. The two date fields are also declared as string.
            UDSDeclaration ResourceName = new UDSDeclaration("DS_ResourceName", "RscNamDs", typeof(string));
            UDSDeclaration.Add(ResourceName);

            UDSDeclaration UnitOfMeasure = new UDSDeclaration("DS_ResourceUnitOfMeasure", "RscUoMDs", typeof(string));
            UDSDeclaration.Add(UnitOfMeasure);

            UDSDeclaration CreateDate = new UDSDeclaration("DS_CreateDate", "RscCrDDs", typeof(string));
            UDSDeclaration.Add(CreateDate);

            UDSDeclaration UpdateDate = new UDSDeclaration("DS_UpdateDate", "RscUpDDs", typeof(string));
            UDSDeclaration.Add(UpdateDate);

            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // All three conditions must hold. With code "R1", a range from 1 January to 31
            // December and quantity 2, the result is true. Quantity 0 or a negative quantity makes
            // it false, as does a null or empty code or a start after the end.
            return !string.IsNullOrEmpty(U_RscCode) && ValidateDates(U_ValidFrom, U_ValidTo) && U_Quantity > 0;
        }


        public override bool BeforeAdd()
        {
            // An invalid range throws a UDOException with a translated message instead of
            // returning false, so base.BeforeAdd is never reached for such a row.
            if (!ValidateDates(U_ValidFrom, U_ValidTo)) throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOResources_InvalidDateRange"), "CT_PF_TestTempl");
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            // The same date rule is enforced on update, with the same message and the same second
            // argument as on add.
            if (!ValidateDates(U_ValidFrom, U_ValidTo)) throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOResources_InvalidDateRange"), "CT_PF_TestTempl");
            return base.BeforeUpdate();
        }

        /// <summary>
        /// DateTime.MinValue and DateTime.MaxValue count as unset, so the order is checked only
        /// when both dates are real. From MinValue to 5 May is accepted, and equal dates are
        /// accepted. From 10 March to 1 March is rejected.
        /// </summary>
        private bool ValidateDates(DateTime from, DateTime to) {
            if (from != DateTime.MinValue && from != DateTime.MaxValue &&
                to != DateTime.MinValue && to != DateTime.MaxValue)
            {
                if (from > to) return false;
            }
            return true;
        }

        #region Column Properties
        /// <summary>
        /// Each column property reads and writes the FieldDictionary entry under its own name. A
        /// misspelt key would fail only when the property is used.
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

        public string DS_CreateDate
        {
            get
            {
                return FieldDictionary["DS_CreateDate"].Value;
            }
            set
            {
                FieldDictionary["DS_CreateDate"].Value = value;
            }
        }

        public string DS_ResourceName
        {
            get
            {
                return FieldDictionary["DS_ResourceName"].Value;
            }
            set
            {
                FieldDictionary["DS_ResourceName"].Value = value;
            }
        }

        public string DS_ResourceUnitOfMeasure
        {
            get
            {
                return FieldDictionary["DS_ResourceUnitOfMeasure"].Value;
            }
            set
            {
                FieldDictionary["DS_ResourceUnitOfMeasure"].Value = value;
            }
        }

        public string DS_UpdateDate
        {
            get
            {
                return FieldDictionary["DS_UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["DS_UpdateDate"].Value = value;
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

        public double U_Quantity
        {
            get
            {
                // IsRowFilled requires this to be greater than zero.
                return FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                FieldDictionary["U_Quantity"].Value = value;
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

        public string U_RscCode
        {
            get
            {
                return FieldDictionary["U_RscCode"].Value;
            }
            set
            {
                FieldDictionary["U_RscCode"].Value = value;
            }
        }

        public DateTime U_ValidFrom
        {
            get
            {
                // Leaving this at MinValue or MaxValue turns off the range check against
                // U_ValidTo.
                return FieldDictionary["U_ValidFrom"].Value;
            }
            set
            {
                FieldDictionary["U_ValidFrom"].Value = value;
            }
        }

        public DateTime U_ValidTo
        {
            get
            {
                return FieldDictionary["U_ValidTo"].Value;
            }
            set
            {
                FieldDictionary["U_ValidTo"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        #endregion

        /// <summary>
        /// Hides the base enumerator so that callers iterating this type get ITestProtocolResources
        /// items built by ChildBeansEnum over this collection.
        /// </summary>
        public new IEnumerator<ITestProtocolResources> GetEnumerator()
        {
            return new ChildBeansEnum<ITestProtocolResources>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards to the typed enumerator, so both ways of
        /// iterating yield the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
