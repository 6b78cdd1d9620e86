/*
 * Stores one priority record for a licensed plant-maintenance module as a user-defined object,
 * with each property reading and writing a field in the inherited field dictionary. Saving runs
 * the hooks before add and before update, which share one validation routine. That routine
 * requires a code and a description, and also rejects the reserved codes H, M and L when a record
 * is being created. Deletion goes through CanDelete, which refuses reserved and default entries
 * and then defers to a shared plant-maintenance delete check.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority
{
    [RequireLicence(RequiredLicenceType.PlantMaintenance)]
    internal class Priority : UDOBean, IPriority
    {
        [Log(AttributeExclude = true)]
        public Priority() : base()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_Priority";
            TableName = "CT_PF_OPRI";
            // Both dictionaries start empty with capacity one, and this constructor adds no child
            // entries to them.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }


        protected override bool BeforeAdd()
        {
            // Passing true adds the reserved-code check, so creating a record with code H, M or L
            // fails while updating one of those records still passes.
            Validate(true);
            return true;
        }

        protected override bool BeforeUpdate()
        {
            // Updates check only that the code and description are present, so the existing
            // reserved records can still be edited.
            Validate();
            return true;
        }

        public string Code
        {
            [Log(AttributeExclude = true)]
            get { return FieldDictionary["Code"].Value; }
            [Log(AttributeExclude = true)]
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            [Log(AttributeExclude = true)]
            get { return FieldDictionary["Name"].Value; }
            [Log(AttributeExclude = true)]
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_Description
        {
            [Log(AttributeExclude = true)]
            get { return FieldDictionary["U_Description"].Value; }
            [Log(AttributeExclude = true)]
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public int U_Order
        {
            [Log(AttributeExclude = true)]
            get { return FieldDictionary["U_Order"].Value; }
            [Log(AttributeExclude = true)]
            set { FieldDictionary["U_Order"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_IsDefault
        {
            [Log(AttributeExclude = true)]
            get { return FieldDictionary["U_IsDefault"].Value; }
            [Log(AttributeExclude = true)]
            set { FieldDictionary["U_IsDefault"].Value = value; }
        }

        public override int Delete()
        {
            // CanDelete runs first, so a refused delete becomes a translated exception naming the
            // code instead of reaching the base delete.
            if (!CanDelete())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_CannotDeleteThisEntry", Code));

            return base.Delete();
        }

        public override void FillAllUserDataSource(Form form)
        {
        }

        /// <summary>
        /// A failed rule throws a translated exception rather than returning false, so both save
        /// hooks return true only when every check passed.
        /// </summary>
        private void Validate(bool add = false)
        {
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_CodeIsNotDefinedError"));

            // The description must be set, not Name, so a record with an empty Name still passes.
            if (string.IsNullOrEmpty(U_Description))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_NameIsNotDefinedError"));

            if (add)
            {
                // The comparison is ordinal and case-sensitive, so a lowercase "h" is not treated
                // as reserved.
                if (Code == "H")
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_APriorityWithHCodeIsAlreadyDefinedError"));

                if (Code == "M")
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_APriorityWithMCodeIsAlreadyDefinedError"));

                if (Code == "L")
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_Priority_APriorityWithLCodeIsAlreadyDefinedError"));
            }
        }

        public override bool CanDelete()
        {
            // Reserved codes and default entries are refused before the delete manager is asked,
            // so those cases never reach it.
            if (Code == "H" || Code == "M" || Code == "L")
                return false;

            if (U_IsDefault == YesNoType.Yes)
                return false;

            var res = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.Priority);

            // A null result means the manager gave no verdict, and deletion is then allowed; any
            // non-null value decides it.
            if (res != null)
                return res.Value;

            return true;
        }
    }
}
