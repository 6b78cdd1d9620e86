/*
 * Manages one category master-data record that is stored through the user-defined object
 * "CT_PF_Category" in table "CT_PF_OCTG". Its six string properties read and write entries of the
 * inherited field dictionary. Before an add or an update, Validate checks the required fields and
 * asks the plant-maintenance update manager whether the change is allowed. Delete first asks the
 * plant-maintenance delete manager and falls back to the base rule when that manager gives no
 * answer.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.CommonMasterData.Category
{
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.FREE)]
    class Category : UDOBean, ICategory
    {
        #region CTORs

        public Category()
            : base()
        {
            // Sets the object code and table name that the base class uses for this record; the
            // two child collections are created empty.
            NewMechanism = true;
            UDOCode = "CT_PF_Category";
            TableName = "CT_PF_OCTG";
            Childs = new Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
        }

        #endregion



        [PostSharp.Patterns.Diagnostics.Log]
        protected override bool BeforeAdd()
        {
            try
            {
                // Validate reports a failure by throwing, so this returns true only when every
                // check passes, and the exception reaches the caller.
                Validate();

                return true;
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        
        [PostSharp.Patterns.Diagnostics.Log]
        protected override bool BeforeUpdate()
        {
            try
            {
                Validate();

                return true;
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override int Delete()
        {
            try
            {
                if (!CanDelete())
                {
                    // The record's Code is passed into the translated message so the user can see
                    // which entry was refused.
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_Category_CannotDeleteThisEntry", Code));
                }

                return base.Delete();
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        
        [PostSharp.Patterns.Diagnostics.Log]
        public override void FillAllUserDataSource(Form form)
        {
            
        }


        /// <summary>
        /// Checks run in order: Code, U_Description, U_Entity, then update permission. The first
        /// failure throws, so a record missing both Code and U_Description reports only the Code
        /// error.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Category_CodeIsNotDefinedError"));
            }
            if (string.IsNullOrEmpty(U_Description))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Category_DescriptionIsNotDefinedError"));
            }
            if (string.IsNullOrEmpty(U_Entity))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Category_EntityIsNotDefinedError"));
            }
            if (!CanUpdate())
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Category_CannotUpdateThisEntry", Code));
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override bool CanDelete()
        {
            bool? canDelete = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.Category);
            // A null result means the delete manager made no decision, so the base rule applies;
            // true or false from the manager takes precedence over it.
            return canDelete ?? base.CanDelete();
        }

        private bool CanUpdate()
        {
            bool? canUpdate = PlantMaintenanceUpdateManager.CanUpdate(Token, Code, U_Entity, ObjectTypes.Category);
            // A null result means no rule applies, and the update is allowed; unlike CanDelete,
            // there is no base rule to fall back on.
            return canUpdate ?? true;
        }
        
        #region Properties

        /// <summary>
        /// Each property reads and writes the field-dictionary entry whose key matches the field
        /// name, so a value set here is what Validate checks.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }
        public string U_Entity
        {
            get { return FieldDictionary["U_Entity"].Value; }
            set { FieldDictionary["U_Entity"].Value = value; }
        }
        public string U_ClassCode
        {
            get { return FieldDictionary["U_ClassCode"].Value; }
            set { FieldDictionary["U_ClassCode"].Value = value; }
        }
        public string U_OutOfService
        {
            get { return FieldDictionary["U_OutOfService"].Value; }
            set { FieldDictionary["U_OutOfService"].Value = value; }
        }
        #endregion

    }
}
