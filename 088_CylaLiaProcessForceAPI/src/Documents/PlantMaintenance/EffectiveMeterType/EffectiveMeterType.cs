/*
 * Represents one effective meter type record of a user-defined object, kept in its own table with
 * no child tables. Adding or updating first runs a check that throws a translated message when the
 * code, type name or meter unit is missing. Deleting first asks the plant maintenance delete
 * manager whether the record may be removed. The properties read and write values in the shared
 * field dictionary by field name.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType
{
    using Core;
    using CylaLia.Core.DI.Attributes;
    using Documents.PlantMaintenance.Common;
    using Documents.PlantMaintenance.MeterReading;
    using CylaLia.Core.Translations;
    using System;
    using System.ComponentModel;

    [RequireLicence(RequiredLicenceType.BusinessOne)]
    internal class EffectiveMeterType : UDOBean, IEffectiveMeterType
    {
        public EffectiveMeterType()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_EMType";
            TableName = "CT_PF_OEMT";
            // Both child maps start empty; the capacity of one only sets their initial size.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }
        protected override bool BeforeAdd()
        {
            // Validate throws rather than returning false, so a missing field stops the add with
            // an exception, and true is reached only when every check passes.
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
            // A refusal throws with the record code in the message, so base.Delete runs only when
            // deletion is allowed.
            if (!CanDelete())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EffectiveMeter_CannotDeleteThisEntry", Code));

            return base.Delete();
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {

        }

        private void Validate()
        {
            // Name is not checked; only Code, U_TypeName and U_MeterUnit must be non-empty.
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EMType_CodeIsNotDefinedError"));

            if (string.IsNullOrEmpty(U_TypeName))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EMType_TypeNameIsNotDefinedError"));

            if (string.IsNullOrEmpty(U_MeterUnit))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EMType_MeterUnitIsNotDefinedError"));
        }

        public override bool CanDelete()
        {
            bool? canDelete = PlantMaintenanceDeleteManager.CanDelete(Token, Code,
                Core.ObjectTypes.EffectiveMeterType);
            // When the manager returns null, the base class rule decides; otherwise its true or
            // false is returned as is.
            if (canDelete == null) return base.CanDelete();
            return (bool)canDelete;
        }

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

        public string U_TypeName
        {
            get => FieldDictionary["U_TypeName"].Value;
            set => FieldDictionary["U_TypeName"].Value = value;
        }
        /// <summary>
        /// Difference is the declared default, and the attribute pairs the values 1, 2 and 3 with
        /// the stored codes N, R and D.
        /// </summary>
        [DefaultValue(EntryType.Difference)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "N", "R", "D" }, 3)]
        public EntryType U_EntryType
        {
            get => FieldDictionary["U_EntryType"].Value;
            set => FieldDictionary["U_EntryType"].Value = value;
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
    }
}
