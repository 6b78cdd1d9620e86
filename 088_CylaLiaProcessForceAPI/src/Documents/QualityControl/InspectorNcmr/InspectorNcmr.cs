/*
 * Defines a master-data user-defined object whose properties all read and write the inherited
 * FieldDictionary entry of the same name. The constructor sets the object code, the table and
 * seven user data sources. FillAllUserDataSource turns the stored employee id, inspector group
 * code and warehouse code into display values through lookups, and clears them when a key is
 * empty. Before add or update the inspector code must be set. Add also takes a new Code from a
 * generator and copies it into Name before deferring to the base class.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using SAPbouiCOM;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr
{
    [Log("extreeme")]
    internal class InspectorNcmr : UDOBean, IInspectorNcmr
    {
        #region Fields

        /// <summary>
        /// Every property here is a pass-through to FieldDictionary under its own name, so renaming
        /// a property without its key would point it at a different entry.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Canceled { get => FieldDictionary["Canceled"].Value; set => FieldDictionary["Canceled"].Value = value; }
        public System.DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set => FieldDictionary["CreateDate"].Value = value; }
        /// <summary>
        /// Carries TimeType, unlike CreateDate, so the two DateTime columns are told apart by this
        /// attribute and not by their type.
        /// </summary>
        [TimeType]
        public System.DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set => FieldDictionary["CreateTime"].Value = value; }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; set => FieldDictionary["DocEntry"].Value = value; }
        /// <summary>
        /// The DS_ properties are the ones registered as user data sources in the constructor, and
        /// they are filled only by FillAllUserDataSource.
        /// </summary>
        public string DS_EmployeeFirstName { get => FieldDictionary["DS_EmployeeFirstName"].Value; set => FieldDictionary["DS_EmployeeFirstName"].Value = value; }
        public string DS_EmployeeLastName { get => FieldDictionary["DS_EmployeeLastName"].Value; set => FieldDictionary["DS_EmployeeLastName"].Value = value; }
        public string DS_EmployeeSecondName { get => FieldDictionary["DS_EmployeeSecondName"].Value; set => FieldDictionary["DS_EmployeeSecondName"].Value = value; }
        public string DS_InspectorGroupName { get => FieldDictionary["DS_InspectorGroupName"].Value; set => FieldDictionary["DS_InspectorGroupName"].Value = value; }
        public string DS_InspectorGroupRemarks { get => FieldDictionary["DS_InspectorGroupRemarks"].Value; set => FieldDictionary["DS_InspectorGroupRemarks"].Value = value; }
        public string DS_InspectorGroupTableCode { get => FieldDictionary["DS_InspectorGroupTableCode"].Value; set => FieldDictionary["DS_InspectorGroupTableCode"].Value = value; }
        public string DS_WarehouseName { get => FieldDictionary["DS_WarehouseName"].Value; set => FieldDictionary["DS_WarehouseName"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public string Transfered { get => FieldDictionary["Transfered"].Value; set => FieldDictionary["Transfered"].Value = value; }
        public System.DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
        [TimeType]
        public System.DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
        public string U_EmployeeId { get => FieldDictionary["U_EmployeeId"].Value; set => FieldDictionary["U_EmployeeId"].Value = value; }
        public string U_InsCode { get => FieldDictionary["U_InsCode"].Value; set => FieldDictionary["U_InsCode"].Value = value; }
        public string U_InsGrpCode { get => FieldDictionary["U_InsGrpCode"].Value; set => FieldDictionary["U_InsGrpCode"].Value = value; }
        public string U_InsRemarks { get => FieldDictionary["U_InsRemarks"].Value; set => FieldDictionary["U_InsRemarks"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }

        #endregion Fields

        public InspectorNcmr()
        {
            this.NewMechanism = true;
            this.DocumentType = UDOTypes.MasterData;
            // No children are added in this class, so both child maps stay empty; the capacity of
            // 1 is only an initial size.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
            // UDOCode names the object passed to UDOException below, and TableName matches the
            // table given to the code generator in BeforeAdd.
            UDOCode = "CT_PF_InsNcmr";
            TableName = "CT_PF_OINN";

            // Each declaration pairs a DS_ property name with a short data-source id and its type;
            // all seven are strings.
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_EmployeeFirstName", "InEmpFrDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_EmployeeSecondName", "InEmpScDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_EmployeeLastName", "InEmpLsDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_InspectorGroupTableCode", "InGrCodDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_InspectorGroupName", "InGrNamDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_InspectorGroupRemarks", "InGrRmkDs", typeof(string)));
            this.UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_WarehouseName", "InWhsCdDs", typeof(string)));
        }

        public override void FillAllUserDataSource(Form frm)
        {
            // A null or empty id clears all three name fields, so names from an earlier record are
            // not left behind.
            if (string.IsNullOrEmpty(this.U_EmployeeId))
            {
                this.DS_EmployeeFirstName = "";
                this.DS_EmployeeSecondName = "";
                this.DS_EmployeeLastName = "";
            }
            else
            {
                // The lookup result is read by the keys firstName, middleName and lastName, and
                // middleName is stored in DS_EmployeeSecondName.
                var employeeData = EmployeeTools.GetEmployeeData(this.Token, this.U_EmployeeId);
                this.DS_EmployeeFirstName = employeeData["firstName"];
                this.DS_EmployeeSecondName = employeeData["middleName"];
                this.DS_EmployeeLastName = employeeData["lastName"];
            }

            if (string.IsNullOrEmpty(this.U_InsGrpCode))
            {
                this.DS_InspectorGroupName = "";
                this.DS_InspectorGroupRemarks = "";
                this.DS_InspectorGroupTableCode = "";
            }
            else
            {
                // GetInspectorData returns empty strings when no group row matches, so an unknown
                // group code also leaves these three fields empty.
                var inspectorData = GetInspectorData();
                this.DS_InspectorGroupName = inspectorData["Name"];
                this.DS_InspectorGroupRemarks = inspectorData["Remarks"];
                this.DS_InspectorGroupTableCode = inspectorData["TableCode"];
            }
            if (string.IsNullOrEmpty(this.U_WhsCode))
            {
                this.DS_WarehouseName = "";
            }
            else
            {
                // Uses the same Token as the other lookups, so all display values come from one
                // connection context.
                this.DS_WarehouseName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetWarehouseName(this.Token, this.U_WhsCode);
            }
        }

        public override bool CanDelete()
        {
            // Whether the record can be deleted depends on the inspector code, not on the
            // generated Code, with the object type telling the helper which kind of record to
            // check.
            return QualityControlTools.GetDeletability(Token, ObjectTypes.InspectorNcmr, this.U_InsCode);
        }

        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            // A missing inspector code stops the add with a translated exception before any code
            // is generated.
            if (string.IsNullOrEmpty(this.U_InsCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectorNcmrUDO_CodeNotDefined"), "CT_PF_InsNcmr");
            }
            // The generator is asked for the next code of the CT_PF_OINN table; a null or empty
            // result aborts the add instead of saving a record without a key.
            var code = new CodeGenerator("CT_PF_OINN").GenerateCode(this.Token);
            if (string.IsNullOrEmpty(code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_InsNcmr");
            this.Code = code;
            // Name mirrors Code, so a new record has the same value in both, for example a
            // generated "5" sets Code and Name to "5".
            this.Name = code;
            // The base add runs only after Code and Name are set, so it sees the generated values.
            bool retValue = base.BeforeAdd();

            return retValue;
        }

        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            // Update repeats only the inspector-code check; Code and Name keep the values given at
            // add.
            if (string.IsNullOrEmpty(this.U_InsCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectorNcmrUDO_CodeNotDefined"), "CT_PF_InsNcmr");
            }

            bool retValue = base.BeforeUpdate();

            return retValue;
        }

        private Dictionary<string, string> GetInspectorData()
        {
            // Defaults are empty strings so callers can index all four keys even when no row is
            // found; the capacity of 1 is only a starting size.
            var properties = new Dictionary<string, string>(1)
            {
                { "TableCode", "" },
                { "Code", "" },
                { "Name", "" },
                { "Remarks", "" }
            };
            // The query reads the inspector group table, selecting four columns and filtering on
            // the group code column.
            var qm = new QueryManager
            {
                SimpleTableName = "@CT_PF_OING"
            };

            qm.SetSimpleResultFields(new[] { "Code", "U_InsGrpCode", "U_InsGrpName", "U_InsGrpRemarks" });
            qm.SetSimpleWhereFields(new[] { "U_InsGrpCode" });

            // The record's group code is passed as the single parameter matching the one where
            // field, and the using block disposes the recordset on both return paths.
            using (CTRecordset recordSet = qm.ExecuteSimpleParameters(this.Token, new object[] { this.U_InsGrpCode }))
            {
                // With no matching row the empty defaults are returned unchanged.
                if (recordSet.RecordCount == 0)
                    return properties;

                // Values are taken from the recordset's current row; TableCode holds the group
                // table's own Code, while Code holds the group code itself and is not read by
                // FillAllUserDataSource.
                properties["TableCode"] = recordSet.Fields.Item("Code").Value;
                properties["Code"] = recordSet.Fields.Item("U_InsGrpCode").Value;
                properties["Name"] = recordSet.Fields.Item("U_InsGrpName").Value;
                properties["Remarks"] = recordSet.Fields.Item("U_InsGrpRemarks").Value;
            }
            return properties;
        }
    }
}
