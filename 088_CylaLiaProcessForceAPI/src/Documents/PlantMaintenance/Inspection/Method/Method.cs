/*
 * Holds one inspection method record, bound by the constructor to a fixed UDO code and table. The
 * add and update hooks call Validate, which throws when Code or U_Description is empty; otherwise
 * they return true. Delete calls CanDelete before deleting through the base class. Field
 * properties read and write FieldDictionary entries by key.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method
{
    [RequireLicence(RequiredLicenceType.ProcessForceWithInspection)]
    internal class Method : UDOBean, IMethod
    {
        public Method()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_InsMethod";
            TableName = "CT_PF_OIMT";
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
        }

        protected override bool BeforeAdd()
        {
            // Validate reports failure only by throwing, so this true is reached only when both
            // required fields are set.
            Validate();
            return true;
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return true;
        }

        public override int Delete()
        {
            CanDelete();
            return base.Delete();
        }

        /// <summary>
        /// Empty body, so this type fills no form data sources.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
        }

        private void Validate()
        {
            // Both null and empty strings fail here, but whitespace-only text passes.
            if (string.IsNullOrEmpty(Code))
                throw new System.Exception(Translation.GetTranslatedMessage("CT_PF_Class_CodeIsNotDefinedError"));

            if (string.IsNullOrEmpty(U_Description))
                throw new System.Exception(Translation.GetTranslatedMessage("CT_PF_Class_DescriptionIsNotDefinedError"));
        }

        public bool CanDelete()
        {
            return true;
        }

        #region [UDO fields definition]

        /// <summary>
        /// Each property passes its value straight to the FieldDictionary entry of the same name,
        /// unconverted.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        public string U_ClassCode { get { return FieldDictionary["U_ClassCode"].Value; } set { FieldDictionary["U_ClassCode"].Value = value; } }

        #endregion
    }
}
