/*
 * Exposes the rows of a child table as a typed collection of IQualification items, and every
 * property reads or writes the FieldDictionary entry that has the same name. InitChild maps the
 * computed UdsRowNo onto the TRD2_RowNo column. IsRowFilled judges a row by its qualification code
 * alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    /// <summary>
    /// PostSharp logging is multicast to the public and protected members of this type and of any
    /// type whose full name begins with this one's.
    /// </summary>
    [Log("extreeme", AttributeTargetTypes = "CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.Qualification*", AttributeTargetMemberAttributes = MulticastAttributes.Protected | MulticastAttributes.Public)]
    internal class Qualification : ChildBeans, IQualification
    {
        public Qualification(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Qualification(bool master) : base(master)
        {
        }

        public Qualification(ChildBeans b) : base (b)
        {            
        }


        public string UdsRowNo
        {
            get
            {
                // CurrentPos counts from zero, so position 0 gives "1" and position 4 gives "5".
                return (CurrentPos + 1).ToString();
            }
        }

        public new IEnumerator<IQualification> GetEnumerator()
        {
            // Hides the base enumerator so that foreach yields IQualification items, and the
            // non-generic overload below delegates here.
            return new ChildBeansEnum<IQualification>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo as a dynamic field backed by TRD2_RowNo, which is also the column
            // assigned to RowNumUDS next.
            List_DynamicFields.Add("UdsRowNo", "TRD2_RowNo");
            RowNumUDS = "TRD2_RowNo";
        }

        public override bool IsRowFilled()
        {
            // A row that has a description or class but a null or empty qualification code counts
            // as unfilled.
            return !String.IsNullOrEmpty(U_QualificationCode);
        }

        #region fields

        /// <summary>
        /// Each property in this region passes straight through to the FieldDictionary entry keyed
        /// by its own name.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public string U_QualificationCode
        {
            get { return FieldDictionary["U_QualificationCode"].Value; }
            set
            {
                FieldDictionary["U_QualificationCode"].Value = value;
            }
        }
        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set
            {
                FieldDictionary["U_Description"].Value = value;
            }
        }
        public string U_Class
        {
            get { return FieldDictionary["U_Class"].Value; }
            set
            {
                FieldDictionary["U_Class"].Value = value;
            }
        }
        #endregion
    }
}
