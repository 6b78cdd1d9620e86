/*
 * Represents an inspection point type record, mapping its code, name, description and class code
 * onto entries of FieldDictionary. Adding and updating both run Validate first, so a record with
 * no code or no description is stopped by an exception before the base save goes ahead. Deleting
 * asks CanDelete, which uses the plant maintenance delete manager's answer and falls back to the
 * base rule only when that answer is null.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType
{
    [RequireLicence(RequiredLicenceType.Pro)]
    class PointType : UDOBean, IPointType
    {
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string U_Description { get => FieldDictionary["U_Description"].Value; set => FieldDictionary["U_Description"].Value = value; }
        public string U_ClassCode { get => FieldDictionary["U_ClassCode"].Value; set => FieldDictionary["U_ClassCode"].Value = value; }

        public PointType()
        {
            NewMechanism = true;
            // Ties this bean to its user-defined object code and its table.
            UDOCode = "CT_PF_InsPntType";
            TableName = "CT_PF_OIPT";

            // Both collections start empty, so no child rows are attached here.
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
        }

        protected override bool BeforeAdd()
        {
            try
            {
                // Validate throws instead of returning false, so true is returned only when both
                // checks pass, and the exception reaches the caller unchanged.
                Validate();
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        protected override bool BeforeUpdate()
        {
            try
            {
                Validate();
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        [Log]
        public override int Delete()
        {
            try
            {
                // A false answer stops deletion with a translated message that includes Code, so
                // base.Delete is never reached.
                if (!CanDelete())
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionPointType_CannotDeleteThisEntry", Code));
                return base.Delete();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// This override is empty, so nothing is copied into the form's user data sources.
        /// </summary>
        [Log]
        public override void FillAllUserDataSource(Form form)
        {
        }

        private void Validate()
        {
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Class_CodeIsNotDefinedError"));
            // Name and U_ClassCode are not checked.
            if (string.IsNullOrEmpty(U_Description))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Class_DescriptionIsNotDefinedError"));
        }
        
        [Log]
        public override bool CanDelete()
        {
            try
            {
                var bl = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.InspectionPointType);
                // The manager's answer is nullable: true or false is final, while null gives
                // whatever base.CanDelete returns.
                return bl ?? base.CanDelete();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
