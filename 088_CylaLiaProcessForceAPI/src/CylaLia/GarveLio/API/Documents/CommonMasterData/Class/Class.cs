/*
 * Wraps one record of the user-defined object CT_PF_Class, stored in table CT_PF_OCLS, as a bean
 * whose properties read and write entries of the inherited FieldDictionary. Before an add or
 * update, Validate checks the required fields and asks the plant maintenance update manager
 * whether the entry may change. Delete first asks the plant maintenance delete manager and falls
 * back to the base rule when that manager gives no answer. A refusal is raised as an exception
 * with a translated message.
 */
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using Form = SAPbouiCOM.Form;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.CommonMasterData.Class {
    [RequireLicence(RequiredLicenceType.MasterData)]
    internal class Class : UDOBean, IClass {
#pragma warning disable
        /// <summary>
        /// Each property gets or sets the Value of the FieldDictionary entry with the same name, so
        /// every field is handled as a string.
        /// </summary>
        public string Code {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_Description {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public string U_Entity {
            get { return FieldDictionary["U_Entity"].Value; }
            set { FieldDictionary["U_Entity"].Value = value; }
        }

        public string U_OutOfService {
            get { return FieldDictionary["U_OutOfService"].Value; }
            set { FieldDictionary["U_OutOfService"].Value = value; }
        }
#pragma warning restore

        /// <summary>
        /// Both child collections start empty, so no child tables are registered for this object.
        /// </summary>
        public Class() {
            NewMechanism = true;
            UDOCode = "CT_PF_Class";
            TableName = "CT_PF_OCLS";
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
        }
        /// <summary>
        /// Returns true once Validate passes; a validation exception is rethrown, so this method
        /// never returns false.
        /// </summary>
        protected override bool BeforeAdd() {
            var result = false;
            try {
                Validate();
                result = true;
            } catch (Exception ex) {
                throw;
            }

            return result;
        }

        protected override bool BeforeUpdate() {
            var result = false;
            try {
                Validate();
                result = true;
            } catch (Exception ex) {
                throw;
            }

            return result;
        }

        [Log("extreeme")]
        public override int Delete() {
            int result;
            try {
                // Code is passed into the message so the user sees which entry was refused;
                // base.Delete runs only after the check allows it.
                if (!CanDelete())
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_CannotDeleteThisEntry", Code));
                result = base.Delete();
            } catch (Exception ex) {
                throw;
            }

            return result;
        }

        [Log("extreeme")]
        public override void FillAllUserDataSource(Form form) {
            try {
            } catch (Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Checks run in order Code, U_Description, U_Entity, and the first empty one decides the
        /// message. Name is not checked. CanUpdate runs last, so the manager always receives a
        /// non-empty Code and entity.
        /// </summary>
        private void Validate() {
            if (string.IsNullOrEmpty(Code))
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_CodeIsNotDefinedError"));
            if (string.IsNullOrEmpty(U_Description))
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_DescriptionIsNotDefinedError"));
            if (string.IsNullOrEmpty(U_Entity))
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_EntityIsNotDefinedError"));
            if (!CanUpdate())
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_CannotUpdateThisEntry", Code));
        }

        [Log("extreeme")]
        public override bool CanDelete() {
            bool result;
            try {
                // A value from the manager overrides the base rule; null means the manager gives
                // no answer.
                var pfResult = Documents.PlantMaintenance.Common.PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.Class);
                if (pfResult.HasValue)
                    result = pfResult.Value;
                else result = base.CanDelete();
            } catch (Exception ex) {
                throw;
            }

            return result;
        }

        private bool CanUpdate() {
            var result = Documents.PlantMaintenance.Common.PlantMaintenanceUpdateManager.CanUpdate(Token, Code, U_Entity, ObjectTypes.Class);
            // No answer counts as allowed: null gives true, false gives false.
            return !result.HasValue || result.Value;
        }
    }
}
