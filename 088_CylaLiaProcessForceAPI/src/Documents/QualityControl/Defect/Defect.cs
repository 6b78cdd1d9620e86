/*
 * Represents a defect master-data record stored in the CT_PF_ODEF table. Each column is exposed as
 * a property that reads and writes FieldDictionary under the same key. The constructor also
 * declares four user data sources, which FillAllUserDataSource fills from the matching defect
 * group row in @CT_PF_ODEG and from a usage count keyed by U_DefCode. Before an add, the defect
 * code must be present, and a generated code becomes both Code and Name; an update only repeats
 * the presence check.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbouiCOM;
using System.Collections.Generic;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Defect
{
    [RequireLicence(RequiredLicenceType.Standard)]
    class Defect : UDOBean, IDefect
    {
        public Defect()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // Both dictionaries are created empty, so no child rows are registered for a defect
            // here; the capacity of one only presizes them.
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
            UDOCode = "CT_PF_Defect";
            TableName = "CT_PF_ODEF";

            // Each declaration's first argument is the same key the matching DS_ property uses in
            // FieldDictionary, so keep the two identical when renaming. The second argument is the
            // short identifier and the third is the value type.
            UDSDeclaration defectGroupTableCodeDS = new UDSDeclaration("DS_DefectGroupTableCode", "DfGrCodDs", typeof(string));
            UDSDeclaration.Add(defectGroupTableCodeDS);

            UDSDeclaration defectGroupNameDS = new UDSDeclaration("DS_DefectGroupName", "DfGrNamDs", typeof(string));
            UDSDeclaration.Add(defectGroupNameDS);

            UDSDeclaration defectGroupRemarksDS = new UDSDeclaration("DS_DefectGroupRemarks", "DfGrRmkDs", typeof(string));
            UDSDeclaration.Add(defectGroupRemarksDS);

            // The usage count is declared as a string, which is why FillAllUserDataSource stores
            // the integer through ToString; a count of 3 becomes "3".
            UDSDeclaration usedCountDS = new UDSDeclaration("DS_UsedCount", "DfUseDs", typeof(string));
            UDSDeclaration.Add(usedCountDS);
        }

        public override void FillAllUserDataSource(Form frm)
        {
            // With no group code there is nothing to look up, so the three group fields are
            // blanked and no group values from earlier remain.
            if (string.IsNullOrEmpty(U_DefGrpCode))
            {
                DS_DefectGroupName = "";
                DS_DefectGroupRemarks = "";
                DS_DefectGroupTableCode = "";
            }
            else
            {
                // Builds a parameterised single-table query that matches the defect's group code
                // against U_DefGrpCode and returns the row's Code, name and remarks. For example,
                // a group code of G1 fills the name and remarks of the G1 row and puts that row's
                // table Code, not G1, into DS_DefectGroupTableCode.
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ODEG";
                qm.SetSimpleResultFields(new string[] { "Code", "U_DefGrpName", "U_DefGrpRemarks" });
                qm.SetSimpleWhereFields(new string[] { "U_DefGrpCode" });

                // The using block disposes the recordset once the values are copied out.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, U_DefGrpCode))
                {
                    // A group code with no matching row is handled like an empty one, and all
                    // three fields are cleared.
                    if (rs.RecordCount == 0)
                    {
                        DS_DefectGroupName = "";
                        DS_DefectGroupRemarks = "";
                        DS_DefectGroupTableCode = "";
                    }
                    else
                    {
                        DS_DefectGroupName = rs.Fields.Item("U_DefGrpName").Value;
                        DS_DefectGroupRemarks = rs.Fields.Item("U_DefGrpRemarks").Value;
                        DS_DefectGroupTableCode = rs.Fields.Item("Code").Value;
                    }
                }
            }

            //UsedCount

            int usedCount = QualityControlTools.GetUsedCount(Token, ObjectTypes.Defect, U_DefCode);
            // The count is refreshed on every fill, whatever the outcome of the group lookup
            // above. It is keyed by U_DefCode, not by the generated Code.
            DS_UsedCount = usedCount.ToString();
        }

        /// <summary>
        /// Whether deletion is allowed depends only on what the helper reports for this defect's
        /// U_DefCode; no other field of the record is checked here.
        /// </summary>
        public override bool CanDelete()
        {
            bool deletability = QualityControlTools.GetDeletability(Token, ObjectTypes.Defect, U_DefCode);

            return deletability;
        }

        /// <summary>
        /// The defect code is validated before a code is generated, so a record without U_DefCode
        /// fails before CodeGenerator is called. The generated value becomes both Code and Name. An
        /// empty result aborts the add with an exception rather than returning false.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_DefCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Defect_UDO_DefectCodeNotDefined"), "CT_PF_Defect");
            }

            var code = new CodeGenerator("CT_PF_ODEF").GenerateCode(Token);

            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_Defect");
            }

            Code = code;
            Name = code;

            return base.BeforeAdd();
        }

        /// <summary>
        /// Only the presence of U_DefCode is checked. Code and Name are not regenerated, so an
        /// update keeps the values assigned when the record was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_DefCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Defect_UDO_DefectCodeNotDefined"), "CT_PF_Defect");
            }

            return base.BeforeUpdate();
        }

        /// <summary>
        /// Each property below forwards to FieldDictionary under its own name. Code and Name are
        /// filled by BeforeAdd rather than set by callers.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }
        public DateTime CreateDate
        {
            get { return FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }
        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }
        public string DS_DefectGroupName
        {
            get { return FieldDictionary["DS_DefectGroupName"].Value; }
            set { FieldDictionary["DS_DefectGroupName"].Value = value; }
        }
        public string DS_DefectGroupRemarks
        {
            get { return FieldDictionary["DS_DefectGroupRemarks"].Value; }
            set { FieldDictionary["DS_DefectGroupRemarks"].Value = value; }
        }
        public string DS_DefectGroupTableCode
        {
            get { return FieldDictionary["DS_DefectGroupTableCode"].Value; }
            set { FieldDictionary["DS_DefectGroupTableCode"].Value = value; }
        }
        public string DS_UsedCount
        {
            get { return FieldDictionary["DS_UsedCount"].Value; }
            set { FieldDictionary["DS_UsedCount"].Value = value; }
        }
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }
        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }
        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }
        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }
        /// <summary>
        /// The business key of the defect: both BeforeAdd and BeforeUpdate require it, and the
        /// used-count and deletability checks look it up.
        /// </summary>
        public string U_DefCode
        {
            get { return FieldDictionary["U_DefCode"].Value; }
            set { FieldDictionary["U_DefCode"].Value = value; }
        }
        public string U_DefGrpCode
        {
            get { return FieldDictionary["U_DefGrpCode"].Value; }
            set { FieldDictionary["U_DefGrpCode"].Value = value; }
        }
        public string U_DefName
        {
            get { return FieldDictionary["U_DefName"].Value; }
            set { FieldDictionary["U_DefName"].Value = value; }
        }
        public string U_DefRemarks
        {
            get { return FieldDictionary["U_DefRemarks"].Value; }
            set { FieldDictionary["U_DefRemarks"].Value = value; }
        }
    }
}
