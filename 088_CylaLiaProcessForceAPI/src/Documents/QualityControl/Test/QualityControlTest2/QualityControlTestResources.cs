/*
 * Holds one resources row of a quality control test, reading and writing every column through the
 * inherited FieldDictionary by key. BeforeAdd and BeforeUpdate reject negative planned or actual
 * quantities before handing over to the base checks. InitChild registers two extra string data
 * sources and the row-number source, then runs the base initialization. IsRowFilled decides
 * whether the row counts as filled in, and the enumerators walk the rows through ChildBeansEnum.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    class QualityControlTestResources : ChildBeans, IQualityControlTestResources
    {
        /// <summary>
        /// All three constructors only forward their arguments to the matching ChildBeans
        /// constructor and add no setup of their own.
        /// </summary>
        public QualityControlTestResources(bool master) : base(master) { }

        public QualityControlTestResources(ChildBeans childBeans) : base(childBeans) { }

        public QualityControlTestResources(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return this.FieldDictionary["LineId"].Value;
            }
            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        public int VisOrder
        {
            get
            {
                return this.FieldDictionary["VisOrder"].Value;
            }
            set
            {
                this.FieldDictionary["VisOrder"].Value = value;
            }

        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }

        public string U_RscCode
        {
            get
            {
                return this.FieldDictionary["U_RscCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RscCode"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return this.FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        /// <summary>
        /// A value of 0 passes the add and update checks, but IsRowFilled needs it to be strictly
        /// greater than 0.
        /// </summary>
        public double U_PlannedQty
        {
            get
            {
                return this.FieldDictionary["U_PlannedQty"].Value;
            }
            set
            {
                this.FieldDictionary["U_PlannedQty"].Value = value;
            }
        }

        public double U_ActualQty
        {
            get
            {
                return this.FieldDictionary["U_ActualQty"].Value;
            }
            set
            {
                this.FieldDictionary["U_ActualQty"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// The DS_RscName and DS_RscUoM keys are the ones InitChild declares as extra data sources.
        /// </summary>
        public string DS_RscName
        {
            get { return this.FieldDictionary["DS_RscName"].Value; }
            set { this.FieldDictionary["DS_RscName"].Value = value; }
        }

        public string DS_RscUoM
        {
            get { return this.FieldDictionary["DS_RscUoM"].Value; }
            set { this.FieldDictionary["DS_RscUoM"].Value = value; }
        }

        /// <summary>
        /// The planned quantity is checked first, so when both quantities are negative only the
        /// planned-quantity message is raised. For example, planned 5 and actual -1 fails on the
        /// second check. The base BeforeAdd runs only when both quantities are 0 or more.
        /// </summary>
        public override bool BeforeAdd()
        {
            if (this.U_PlannedQty < 0)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOResources_InvalidPlannedQty"), "CT_PF_QCTest");
            }

            if (this.U_ActualQty < 0)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOResources_InvalidActualQty"), "CT_PF_QCTest");
            }

            return base.BeforeAdd();
        }

        /// <summary>
        /// Repeats the add-time quantity checks so that editing a row cannot bring in a negative
        /// quantity that adding would have refused.
        /// </summary>
        public override bool BeforeUpdate()
        {
            if (this.U_PlannedQty < 0)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOResources_InvalidPlannedQty"), "CT_PF_QCTest");
            }

            if (this.U_ActualQty < 0)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOResources_InvalidActualQty"), "CT_PF_QCTest");
            }

            return base.BeforeUpdate();
        }

        public override void InitChild()
        {
            // Each declaration pairs a property key with a second name and a column type. Both are
            // added before base.InitChild runs, so they are already in the collection when the
            // base initializes.
            Core.Structures.UDSDeclaration udsDeclaration = new Core.Structures.UDSDeclaration("DS_RscName", "RscNmDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration);
            Core.Structures.UDSDeclaration udsDeclaration2 = new Core.Structures.UDSDeclaration("DS_RscUoM", "RscUoMDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration2);
            // The row-number source name is also set before base.InitChild, for the same ordering
            // reason as the declarations above.
            this.RowNumUDS = "RscRowDs";
            base.InitChild();
        }



        /// <summary>
        /// All three conditions must hold for the row to count as filled. For example, resource
        /// "R1", warehouse "01" and planned 0 returns false, and so does a null or empty code with
        /// any quantity.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(this.U_RscCode) && !string.IsNullOrEmpty(this.U_WhsCode) && this.U_PlannedQty > 0;
        }

        /// <summary>
        /// Returns a typed enumerator that ChildBeansEnum builds over this bean.
        /// </summary>
        public IEnumerator<IQualityControlTestResources> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityControlTestResources>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable form forwards to the typed enumerator, so both kinds of
        /// iteration walk the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
