/*
 * Maps a quality-control qualification record onto a user-defined object, exposing its code, name,
 * rating and remarks as typed properties over the inherited field dictionary. Adding and updating
 * both reject a record without a code, and deleting is refused with a translated error when the
 * base class reports the entry cannot be deleted.
 */
using System;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Qualification
{
    class Qualification : UDOBean, IQualification
    {
        public Qualification()
        {
            NewMechanism = true;
            // Binds the bean to its object code and table, and starts the child, child-mapping and
            // dynamic-field dictionaries empty with room for one entry.
            UDOCode = "CT_PF_QCQual";
            TableName = "CT_PF_OQCQ";
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {

        }
        protected override bool BeforeAdd()
        {
            // Validate throws rather than returning false, so the true below is reached only when
            // a code is set.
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
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_QCQualification_CodeIsNotDefinedError"));
            }
        }

        public override int Delete()
        {
            if (!CanDelete())
            {
                // The message includes the current Code so the user sees which entry was refused.
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_QCQualification_CannotDeleteThisEntry", Code));
            }
            return base.Delete();
        }

        public override bool CanDelete()
        {
            return base.CanDelete();
        }

        public string Code
        {
            // Each property reads and writes the field dictionary entry with the same key, so no
            // value is held in this class.
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public string Name
        {
            get => FieldDictionary["Name"].Value;
            set => FieldDictionary["Name"].Value = value;
        }

        public int U_Rating
        {
            get => FieldDictionary["U_Rating"].Value;
            set => FieldDictionary["U_Rating"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }
    }
}
