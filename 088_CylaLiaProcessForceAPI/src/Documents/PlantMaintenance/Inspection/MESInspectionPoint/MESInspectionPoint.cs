/*
 * A licensed master-data business object bound to the UDO "CT_PF_MESInspPoint" and table
 * "CT_PF_OMIP", with its fields held as typed properties over FieldDictionary entries plus three
 * user data sources that show the record's current assignment. When a form is filled, the base
 * fills its data sources and then GetAssignedMI looks up the assignment for the current Code and
 * copies three of its columns into those sources. Adding and updating both run Validate before the
 * base hooks. Deleting first asks CanDelete, which lets the plant maintenance delete manager
 * decide and falls back to the base rule only when the manager has no answer.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint
{
    [RequireLicence(RequiredLicenceType.OnlyCompaniesWithLicence)]
    class MESInspectionPoint : UDOBean, IMESInspectionPoint
    {
        /// <summary>
        /// Registers the UDO identity and the form data sources; no child beans or dynamic fields
        /// are added, so both maps stay empty.
        /// </summary>
        public MESInspectionPoint()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            ChildDictionary = new Dictionary<string, string>(1);
            UDOCode = "CT_PF_MESInspPoint";
            TableName = "CT_PF_OMIP";

            List_DynamicFields = new Dictionary<string, string>(1);
            Childs = new Dictionary<string, ChildBeans>(1);

            // Each declaration links a key that the DS_ properties read from FieldDictionary to a
            // form data source id, typed as string.
            var DSMICode = new UDSDeclaration("DS_MICode", "MICodeDS", typeof(string));
            UDSDeclaration.Add(DSMICode);

            var DSPointId = new UDSDeclaration("DS_PointId", "PointIdDS", typeof(string));
            UDSDeclaration.Add(DSPointId);

            var DSAspectPointId = new UDSDeclaration("DS_AspectPointId", "AspPntIdDS", typeof(string));
            UDSDeclaration.Add(DSAspectPointId);

        }


        [Log]
        public void GetAssignedMI()
        {
            try
            {
                // Clearing all three first means a new record, or one with no assignment row,
                // shows blanks instead of values from the record shown before.
                DS_AspectPointId = DS_PointId = DS_MICode = "";
                // if current is not new
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    // The assignment is looked up by the session Token and this record's Code.
                    CTRecordset recordset = new PlantMaintenanceBaseQueries().GetMESInspectionPointAssigment(Token, Code);
                    try
                    {
                        // When the query returns several rows, only the first one is copied.
                        if (recordset.RecordCount > 0)
                        {
                            // The Code column is converted with ToString, while the other two
                            // values are assigned as returned.
                            DS_MICode = recordset.Fields.Item("Code").Value.ToString();
                            DS_PointId = recordset.Fields.Item("U_PointId").Value;
                            DS_AspectPointId = recordset.Fields.Item("U_AspectPointId").Value;
                        }
                    }
                    finally
                    {
                        // Done in finally so the recordset is released even when reading a field
                        // throws.
                        if (recordset != null)
                            recordset.Dispose();
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        protected override bool BeforeAdd()
        {
            try
            {
                // Validate throws on a failed check, so base.BeforeAdd is never reached and the
                // add stops with the translated message.
                Validate();
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }

        }

        [Log]
        protected override bool BeforeUpdate()
        {
            try
            {
                // Update gets the same checks as add, so a record can't be saved without a Code or
                // with a bad class/category pair.
                Validate();
                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public override void FillAllUserDataSource(Form form)
        {
            try
            {
                // The base fill runs first; GetAssignedMI then sets the assignment values on the
                // data sources.
                base.FillAllUserDataSource(form);
                GetAssignedMI();
            }
            catch (Exception)
            {
                throw;
            }
        }

        void Validate()
        {
            // IsNullOrEmpty is used here, so a code made only of spaces passes this check.
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MESInspectionPoint_CodeIsNotDefinedError"));

            // Checks the Category and Class pair for this Token; the key passed is the translation
            // used for the class error.
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, U_Category, U_Class, "CT_PF_MaintainableItem_ClassIsNotDefinedError");
        }

        [Log]

        public override int Delete()
        {
            try
            {
                // The entry's Code is passed to the translated message so the user sees which
                // record was refused.
                if (!CanDelete())
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MESInspectionPoint_CannotDeleteThisEntry", Code));
                var d = base.Delete();
                return d;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]

        public override bool CanDelete()
        {
            try
            {
                // A nullable answer: true or false decides outright, and null means the delete
                // manager gives no verdict for this object, so the base rule applies.
                bool? canDelete = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.MESInspectionPoint);
                if (canDelete != null)
                    return canDelete.Value;
                return base.CanDelete();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Each property reads and writes the FieldDictionary entry with its own name; the getter
        /// casts, so the stored value must be a string or null.
        /// </summary>
        public string Code
        {
            get
            {
                return (string)FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return (string)FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }
        public string U_Description
        {
            get
            {
                return (string)FieldDictionary["U_Description"].Value;
            }
            set
            {
                FieldDictionary["U_Description"].Value = value;
            }
        }
        public string U_Class
        {
            get
            {
                return (string)FieldDictionary["U_Class"].Value;
            }
            set
            {
                FieldDictionary["U_Class"].Value = value;
            }
        }
        public string U_Category
        {
            get
            {
                return (string)FieldDictionary["U_Category"].Value;
            }
            set
            {
                FieldDictionary["U_Category"].Value = value;
            }
        }
        /// <summary>
        /// The getter casts the stored value straight to SQLDatatype, and the attribute declares
        /// Character as the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(SQLDatatype.Character)]
        public SQLDatatype U_DataType
        {
            get
            {
                return (SQLDatatype)FieldDictionary["U_DataType"].Value;
            }
            set
            {
                FieldDictionary["U_DataType"].Value = value;
            }
        }
        /// <summary>
        /// Like U_DataType, the stored value is cast to Directiontype, and the attribute declares
        /// IN as the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(Directiontype.IN)]
        public Directiontype U_DirectionType
        {
            get
            {
                return (Directiontype)FieldDictionary["U_DirectionType"].Value;
            }
            set
            {
                FieldDictionary["U_DirectionType"].Value = value;
            }
        }
        public string U_Server
        {
            get
            {
                return (string)FieldDictionary["U_Server"].Value;
            }
            set
            {
                FieldDictionary["U_Server"].Value = value;
            }
        }
        public string U_Database
        {
            get
            {
                return (string)FieldDictionary["U_Database"].Value;
            }
            set
            {
                FieldDictionary["U_Database"].Value = value;
            }
        }
        public string U_Table
        {
            get
            {
                return (string)FieldDictionary["U_Table"].Value;
            }
            set
            {
                FieldDictionary["U_Table"].Value = value;
            }
        }
        /// <summary>
        /// Filled by GetAssignedMI from the query's Code column; empty when there is no assignment
        /// row.
        /// </summary>
        public string DS_MICode
        {
            get
            {
                return (string)FieldDictionary["DS_MICode"].Value;
            }
            set
            {
                FieldDictionary["DS_MICode"].Value = value;
            }
        }
        public string DS_PointId
        {
            get
            {
                return (string)FieldDictionary["DS_PointId"].Value;
            }
            set
            {
                FieldDictionary["DS_PointId"].Value = value;
            }
        }
        public string DS_AspectPointId
        {
            get
            {
                return (string)FieldDictionary["DS_AspectPointId"].Value;
            }
            set
            {
                FieldDictionary["DS_AspectPointId"].Value = value;
            }
        }


    }
}
