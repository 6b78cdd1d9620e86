/*
 * Wraps the inspector master-data record stored in table CT_PF_OINS, exposing each stored column
 * as a typed property backed by the base class's FieldDictionary, plus seven display-only DS_
 * values registered in the constructor. FillAllUserDataSource turns the keys U_EmployeeId,
 * U_InsGrpCode and U_WhsCode into employee, inspector group and warehouse display text, and clears
 * each group when its key is empty. BeforeAdd and BeforeUpdate both reject a record without
 * U_InsCode. BeforeAdd also obtains a generated code and writes it to both Code and Name before
 * calling the base hook. CanDelete hands the decision to QualityControlTools using U_InsCode.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Inspector
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    class Inspector : UDOBean, IInspector
    {
        /// <summary>
        /// Configures the bean as master data using the new mechanism, with empty child collections
        /// so no child beans are registered here. Each display-only value is registered by a
        /// UDSDeclaration that pairs its DS_ property name with a second short identifier and the
        /// string type.
        /// </summary>
        public Inspector()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            // CodeGenerator in BeforeAdd is built on the same table name as TableName, so a change
            // to one needs checking against the other.
            UDOCode = "CT_PF_Inspector";
            TableName = "CT_PF_OINS";

            UDSDeclaration uDSDeclaration = new UDSDeclaration("DS_EmployeeFirstName", "InEmpFrDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_EmployeeSecondName", "InEmpScDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_EmployeeLastName", "InEmpLsDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_InspectorGroupTableCode", "InGrCodDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_InspectorGroupName", "InGrNamDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_InspectorGroupRemarks", "InGrRmkDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
            uDSDeclaration = new UDSDeclaration("DS_WarehouseName", "InWhsCdDs", typeof(System.String));
            UDSDeclaration.Add(uDSDeclaration);
        }

        /// <summary>
        /// Each property below reads and writes the FieldDictionary entry whose key string matches
        /// the property name. That key string is the only link between a property and its stored
        /// field.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public string Canceled
        {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }
            set
            {
                FieldDictionary["Canceled"].Value = value;
            }
        }
        public System.DateTime CreateDate
        {
            get
            {
                return FieldDictionary["CreateDate"].Value;
            }
            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }
        /// <summary>
        /// CreateTime keeps a time of day in a DateTime, and the attribute marks it as a time
        /// value, separate from CreateDate.
        /// </summary>
        [TimeType]
        public System.DateTime CreateTime
        {
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return FieldDictionary["DataSource"].Value;
            }
            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
            set
            {
                FieldDictionary["DocEntry"].Value = value;
            }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        public string Transfered
        {
            get
            {
                return FieldDictionary["Transfered"].Value;
            }
            set
            {
                FieldDictionary["Transfered"].Value = value;
            }
        }
        public System.DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }
        [TimeType]
        public System.DateTime UpdateTime
        {
            get
            {
                return FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return FieldDictionary["UserSign"].Value;
            }
            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }
        public string U_EmployeeId
        {
            get
            {
                return FieldDictionary["U_EmployeeId"].Value;
            }
            set
            {
                FieldDictionary["U_EmployeeId"].Value = value;
            }
        }
        public string U_InsCode
        {
            get
            {
                return FieldDictionary["U_InsCode"].Value;
            }
            set
            {
                FieldDictionary["U_InsCode"].Value = value;
            }
        }
        public string U_InsGrpCode
        {
            get
            {
                return FieldDictionary["U_InsGrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_InsGrpCode"].Value = value;
            }
        }
        public string U_InsRemarks
        {
            get
            {
                return FieldDictionary["U_InsRemarks"].Value;
            }
            set
            {
                FieldDictionary["U_InsRemarks"].Value = value;
            }
        }
        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }
        /// <summary>
        /// The DS_ properties are filled by FillAllUserDataSource from lookups, so a value written
        /// to them directly is replaced on the next fill.
        /// </summary>
        public string DS_EmployeeFirstName
        {
            get
            {
                return FieldDictionary["DS_EmployeeFirstName"].Value;
            }
            set
            {
                FieldDictionary["DS_EmployeeFirstName"].Value = value;
            }
        }
        public string DS_EmployeeLastName
        {
            get
            {
                return FieldDictionary["DS_EmployeeLastName"].Value;
            }
            set
            {
                FieldDictionary["DS_EmployeeLastName"].Value = value;
            }
        }
        public string DS_EmployeeSecondName
        {
            get
            {
                return FieldDictionary["DS_EmployeeSecondName"].Value;
            }
            set
            {
                FieldDictionary["DS_EmployeeSecondName"].Value = value;
            }
        }
        public string DS_InspectorGroupName
        {
            get
            {
                return FieldDictionary["DS_InspectorGroupName"].Value;
            }
            set
            {
                FieldDictionary["DS_InspectorGroupName"].Value = value;
            }
        }
        public string DS_InspectorGroupRemarks
        {
            get
            {
                return FieldDictionary["DS_InspectorGroupRemarks"].Value;
            }
            set
            {
                FieldDictionary["DS_InspectorGroupRemarks"].Value = value;
            }
        }
        public string DS_InspectorGroupTableCode
        {
            get
            {
                return FieldDictionary["DS_InspectorGroupTableCode"].Value;
            }
            set
            {
                FieldDictionary["DS_InspectorGroupTableCode"].Value = value;
            }
        }
        public string DS_WarehouseName
        {
            get
            {
                return FieldDictionary["DS_WarehouseName"].Value;
            }
            set
            {
                FieldDictionary["DS_WarehouseName"].Value = value;
            }
        }

        /// <summary>
        /// Resolves the three keys in a fixed order: employee, then inspector group, then
        /// warehouse. The frm parameter is not read. An exception from any lookup is rethrown
        /// unchanged, which leaves the earlier groups filled and the later ones as they were.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            try
            {
                // An empty employee id clears all three name parts, so values from a previously
                // loaded record are not kept.
                if (string.IsNullOrEmpty(U_EmployeeId))
                {
                    this.DS_EmployeeFirstName = "";
                    this.DS_EmployeeSecondName = "";
                    this.DS_EmployeeLastName = "";
                }
                else
                {
                    // The returned dictionary is read with the keys firstName, middleName and
                    // lastName. If any key is missing, the Dictionary indexer throws a
                    // KeyNotFoundException, and the catch below passes it on.
                    Dictionary<string, string> EmpData = EmployeeTools.GetEmployeeData(this.Token, this.U_EmployeeId);

                    this.DS_EmployeeFirstName = EmpData["firstName"];
                    this.DS_EmployeeSecondName = EmpData["middleName"];
                    this.DS_EmployeeLastName = EmpData["lastName"];
                }
                // An empty group code blanks the table code, name and remarks together.
                if (string.IsNullOrEmpty(U_InsGrpCode))
                {
                    this.DS_InspectorGroupName = "";
                    this.DS_InspectorGroupRemarks = "";
                    this.DS_InspectorGroupTableCode ="";
                }
                else
                {
                    // GetInspectorData seeds all four keys before querying, so the reads below
                    // cannot fail on a missing key. A code with no matching group row yields three
                    // empty strings here.
                    Dictionary<string, string> InspData = GetInspectorData();

                    this.DS_InspectorGroupTableCode = InspData["TableCode"];
                    this.DS_InspectorGroupName = InspData["Name"];
                    this.DS_InspectorGroupRemarks = InspData["Remarks"];
                }
                if (string.IsNullOrEmpty(U_WhsCode))
                {
                    DS_WarehouseName = "";
                }
                else
                {
                    // The warehouse name is looked up by code through ItemUtils using the same
                    // session token as the other lookups.
                    DS_WarehouseName = CylaLia.ProcessForce.API.Tools.ItemUtils.GetWarehouseName(Token, U_WhsCode);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the inspector object type and U_InsCode, not the generated Code, together with
        /// the token, and returns the result unchanged.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                return QualityControlTools.GetDeletability(this.Token, ObjectTypes.Inspector, this.U_InsCode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Validation runs before code generation, so a record without U_InsCode is rejected before
        /// any code is requested.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                if (string.IsNullOrEmpty(U_InsCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectorUDO_CodeNotDefined"), "CT_PF_Inspector");
                }
                // The generator is given the header table name, and its result replaces whatever
                // Code and Name held before. Both are set to the same string, so Name mirrors Code
                // for a new inspector.
                CodeGenerator g = new CodeGenerator("CT_PF_OINS");
                string gCode = g.GenerateCode(Token);
                // An empty generated code stops the add with a general message key that differs
                // from the U_InsCode message. This lets the two failures be told apart.
                if (string.IsNullOrEmpty(gCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_Inspector");
                }
                this.Code = gCode;
                this.Name = gCode;
                // The base hook runs only after both checks pass, and its result decides whether
                // the add goes ahead.
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Repeats only the U_InsCode check. Code and Name are not generated again, so a record
        /// keeps the code it was given when it was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(U_InsCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectorUDO_CodeNotDefined"), "CT_PF_Inspector");
                }

                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private Dictionary<string, string> GetInspectorData()
        {
            Dictionary<string, string> rec = new Dictionary<string, string>(1);
            rec.Add("TableCode", "");
            rec.Add("Code", "");
            rec.Add("Name", "");
            rec.Add("Remarks", "");
            QueryManager m = new QueryManager();
            
            // The @ prefix is the SAP Business One form for a user table name in a query, unlike
            // the bare TableName set in the constructor.
            m.SimpleTableName = "@CT_PF_OING";
            m.SetSimpleResultFields(new string[] { "Code", "U_InsGrpCode", "U_InsGrpName", "U_InsGrpRemarks" });
            m.SetSimpleWhereFields(new string[] { "U_InsGrpCode" });
            // The using block disposes the recordset on both the early return and the normal path.
            using (CTRecordset rs = m.ExecuteSimpleParameters(this.Token, new object[] { this.U_InsGrpCode }))
            {
                // With no matching group, the seeded empty values are returned, and
                // FillAllUserDataSource writes them into the three group fields.
                if (rs.RecordCount == 0)
                {
                    return rec;
                }
                // Only the current row of the recordset is read, so if several rows share the
                // group code, the others are ignored. Code is the row key of the group table and
                // is stored as TableCode. U_InsGrpCode is the value that was matched on.
                rec["TableCode"] = rs.Fields.Item("Code").Value;
                rec["Code"] = rs.Fields.Item("U_InsGrpCode").Value;
                rec["Name"] = rs.Fields.Item("U_InsGrpName").Value;
                rec["Remarks"] = rs.Fields.Item("U_InsGrpRemarks").Value;
            }
            return rec;
        }
    }
}
