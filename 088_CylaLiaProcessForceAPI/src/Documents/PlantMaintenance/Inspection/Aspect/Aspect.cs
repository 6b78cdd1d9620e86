/*
 * Represents one inspection aspect record for plant maintenance as a bean bound to the
 * "CT_PF_InsAspect" object and "CT_PF_OIAS" table. Before an add or an update it checks that code,
 * description and meter unit are filled, and it refuses to delete when the plant maintenance
 * delete manager reports the aspect as in use. Each property reads and writes its value through
 * the inherited field dictionary, keyed by column name.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect
{
    [RequireLicence(RequiredLicenceType.PlantMaintenance)]
    internal class Aspect : UDOBean, IAspect
    {
        public Aspect()
        {
            // Sets the object identity before any data access, and starts the child collections
            // empty because this record has no child tables.
            NewMechanism = true;
            UDOCode = "CT_PF_InsAspect";
            TableName = "CT_PF_OIAS";
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        protected override bool BeforeAdd()
        {
            // Validate throws on the first missing field, so the add is stopped by the exception
            // and true is returned only for a valid record.
            Validate();
            return true;
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return true;
        }

        public override Int32 Delete()
        {
            // Checks CanDelete first so a blocked delete raises a translated error naming the
            // aspect code instead of reaching the base delete.
            if (!CanDelete())
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionAspect_CannotDeleteThisEntry", Code));
            }
            return base.Delete();
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
        }

        /// <summary>
        /// Checks run in order Code, U_Description, U_MeterUnit, and only the first empty one is
        /// reported; null and "" both count as missing, and Name is not checked.
        /// </summary>
        private void Validate()
        {
            if (String.IsNullOrEmpty(Code))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Class_CodeIsNotDefinedError"));
            }
            if (String.IsNullOrEmpty(U_Description))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Class_DescriptionIsNotDefinedError"));
            }
            if (String.IsNullOrEmpty(U_MeterUnit))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EMType_MeterUnitIsNotDefinedError"));
            }
        }

        public override Boolean CanDelete()
        {
            // A null result means the delete manager gave no verdict for this code, so the
            // decision falls back to the base rule below.
            Boolean? canDelete = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.InspectionAspect);
            if (canDelete.HasValue)
            {
                return canDelete.Value;
            }

            return base.CanDelete();
        }

        /// <summary>
        /// Every property below maps to the field of the same name, so renaming a key must match
        /// the table column.
        /// </summary>
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public string Name
        {
            get => FieldDictionary["Name"].Value;
            set => FieldDictionary["Name"].Value = value;
        }

        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => FieldDictionary["U_Description"].Value = value;
        }

        public TimeDependencyType U_TimeDependency
        {
            get => FieldDictionary["U_TimeDependency"].Value;
            set => FieldDictionary["U_TimeDependency"].Value = value;
        }

        public string U_ClassCode
        {
            get => FieldDictionary["U_ClassCode"].Value;
            set => FieldDictionary["U_ClassCode"].Value = value;
        }

        public string U_MeterUnit
        {
            get => FieldDictionary["U_MeterUnit"].Value;
            set => FieldDictionary["U_MeterUnit"].Value = value;
        }

        public string U_MeterUnitName
        {
            get => FieldDictionary["U_MeterUnitName"].Value;
            set => FieldDictionary["U_MeterUnitName"].Value = value;
        }

        public YesNoType U_OutOfService
        {
            get => FieldDictionary["U_OutOfService"].Value;
            set => FieldDictionary["U_OutOfService"].Value = value;
        }

        public YesNoType U_RandomResult
        {
            get => FieldDictionary["U_RandomResult"].Value;
            set => FieldDictionary["U_RandomResult"].Value = value;
        }
    }
}
