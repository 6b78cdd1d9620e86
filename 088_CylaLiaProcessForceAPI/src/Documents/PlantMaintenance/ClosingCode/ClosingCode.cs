/*
 * Defines a plant-maintenance closing code record kept through the UDO base class, with its code,
 * name, closing-code name and type read and written through the base's FieldDictionary. Before an
 * add or update, it requires a non-empty code and closing-code name and throws a translated
 * message if either is missing. Deletion first calls CanDelete. CanDelete lets the
 * plant-maintenance delete manager decide and uses the base rule only when that manager gives no
 * answer.
 */
using System;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode
{
    [RequireLicence(RequiredLicenceType.PlantMaintenance)]
    internal class ClosingCode : CylaLia.ProcessForce.API.Core.UDOBean, CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode.IClosingCode
    {
        public ClosingCode() : base()
        {
            this.NewMechanism = true;
            this.UDOCode = "CT_PF_CloseCode";
            this.TableName = "CT_PF_OCCD";
            // Both child dictionaries are created empty here, so this object registers no child
            // tables of its own.
            this.Childs = new System.Collections.Generic.Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>(1);
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        protected override bool BeforeAdd()
        {
            try
            {
                // Validate throws on failure, so the true return is reached only when both
                // required fields are set.
                Validate();
                return true;
            }
            catch (Exception e)
            {
                // The bare throw rethrows the same exception with its original stack trace, so
                // callers see the translated validation message.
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
            catch (Exception e)
            {
                throw;
            }
        }

        public override int Delete()
        {
            try
            {
                // Checking before base.Delete means a code the delete manager forbids removing
                // fails with a message naming that code, and the base delete never runs.
                if (!CanDelete())
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ClosingCode_CannotDeleteThisEntry", Code));
                }

                return base.Delete();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Left empty, so this object fills no user data sources on the form.
        /// </summary>
        public override void FillAllUserDataSource(Form form)
        {
        }

        #region Methods

        private void Validate()
        {
            // IsNullOrEmpty rejects only null and "", so a code of a single space still passes.
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ClosingCode_CodeIsNotDefinedError"));
            }

            if (string.IsNullOrEmpty(U_ClosingCodeName))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ClosingCode_NameIsNotDefinedError"));
            }
        }

        public override bool CanDelete()
        {
            try
            {
                var canDelete = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.ClosingCode);
                // A null result means the manager has no decision for this code, and the base rule
                // decides instead.
                if (canDelete.HasValue)
                {
                    return canDelete.Value;
                }

                return base.CanDelete();
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region Properties

        public string Code
        {
            get { return (string)FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return (string)FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_ClosingCodeName
        {
            get { return (string)FieldDictionary["U_ClosingCodeName"].Value; }
            set { FieldDictionary["U_ClosingCodeName"].Value = value; }
        }

        /// <summary>
        /// The attribute only records ActionCode as metadata and does not assign the field by
        /// itself.
        /// </summary>
        [DefaultValue(ClosingCodeType.ActionCode)]
        public ClosingCodeType U_Type
        {
            get { return (ClosingCodeType)FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }
        #endregion
    }
}
