/*
 * Defines a master-data UDO bean for vehicle inspection reasons, bound to UDO code
 * CT_PF_VehInspRsn and table CT_PF_OCVC, with every property read and written through the
 * inherited FieldDictionary under its own name. The constructor registers two user data sources,
 * and FillAllUserDataSource fills them by looking up the record's U_VGrpCode in @CT_PF_OCVR.
 * Before an add, the bean requires a U_VGrpCode and assigns a generated code. Before an update, it
 * requires a U_RsnCode. Both hooks then hand control to the base class.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionReasons
{
    internal class VehicleInspectionReason :UDOBean,IVehicleInspectionReason
    {
        public VehicleInspectionReason() : base()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // The two DS_ entries are form values declared under the aliases CviGTCDs and
            // CviGNmDs. The DS_GroupTableCode and DS_GroupName properties near the end access them
            // in FieldDictionary under their DS_ names.
            UDSDeclaration.Add(new UDSDeclaration("DS_GroupTableCode", "CviGTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_GroupName", "CviGNmDs", typeof(string)));
            // Starts with empty child collections sized for one entry; no child table is
            // registered here.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);

            UDOCode = "CT_PF_VehInspRsn";
            // TableName is also passed to the code generator in BeforeAdd.
            TableName = "CT_PF_OCVC";
        }
        /// <summary>
        /// Resolves the record's vehicle group into the two display values DS_GroupTableCode and
        /// DS_GroupName; the form argument is not read.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            try
            {
                // With no group code the query is skipped and both values are blanked, so neither
                // keeps what an earlier fill left in it.
                if (string.IsNullOrEmpty(U_VGrpCode))
                {
                    DS_GroupTableCode = "";
                    DS_GroupName = "";

                }
                else
                {
                    // Builds a parameterised single-table query that selects Code and U_VGrpName
                    // from @CT_PF_OCVR where U_VGrpCode equals this record's U_VGrpCode.
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OCVR";
                    queryManager.SetSimpleResultFields(new[] { "Code", "U_VGrpName" });
                    queryManager.SetSimpleWhereFields(new[] { "U_VGrpCode" });
                    // The using block disposes the recordset once the two fields are copied.
                    using (CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new[] { U_VGrpCode }))
                    {
                        // No matching group blanks both values, the same outcome as an empty code.
                        // With several matches, the values come from the recordset's current row.
                        if (rs.RecordCount == 0)
                        {
                            DS_GroupTableCode = "";
                            DS_GroupName = "";
                        }
                        else
                        {
                            DS_GroupTableCode = rs.Fields.Item("Code").Value;
                            DS_GroupName = rs.Fields.Item("U_VGrpName").Value;
                        }
                    }
                }




            }
            catch (Exception exception)
            {
                // The bare throw rethrows with the original stack trace, so callers see the
                // query's own exception.
                throw;
            }
        }

        /// <summary>
        /// Places no restriction on deletion: it returns true for every record.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Validates the group and assigns the record key before the base add logic runs.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                // An add without a vehicle group code fails with a translated UDOException tagged
                // with this UDO's code.
                if (string.IsNullOrEmpty(U_VGrpCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_VehicleInspectionReasonUDO_CodeNotDefined"), UDOCode);

                // If the generator returns a non-empty value, that value becomes both Code and
                // Name. A new record therefore never reaches the base add with a blank Code.
                string NewCode = new CylaLia.Core.DI.Tools.CodeGenerator(TableName).GenerateCode(Token);
                if (string.IsNullOrEmpty(NewCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
                Code = NewCode;
                Name = NewCode;
                // Base checks run last, after Code and Name are set, so they see the generated
                // key.
                return base.BeforeAdd();
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// The update check tests U_RsnCode rather than U_VGrpCode and raises the same translated
        /// message key; Code and Name keep their stored values.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(U_RsnCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_VehicleInspectionReasonUDO_CodeNotDefined"), UDOCode);

                
                return base.BeforeUpdate();
            }
            catch (Exception)
            {

                throw;
            }
        }

        #region Properties

        /// <summary>
        /// BeforeAdd writes Code from the generator and gives Name the same value.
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

        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }

        public DateTime CreateDate
        {
            get { return FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        /// <summary>
        /// CreateTime and UpdateTime are DateTime values marked with the TimeType attribute, unlike
        /// the date properties beside them.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType()]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [CylaLia.Core.DI.Attributes.TimeType()]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }

        public string U_RscGrpCode
        {
            get { return FieldDictionary["U_RscGrpCode"].Value; }
            set { FieldDictionary["U_RscGrpCode"].Value = value; }
        }

        public string U_RscGrpName
        {
            get { return FieldDictionary["U_RscGrpName"].Value; }
            set { FieldDictionary["U_RscGrpName"].Value = value; }
        }

        public string U_RsnCode
        {
            get { return FieldDictionary["U_RsnCode"].Value; }
            set { FieldDictionary["U_RsnCode"].Value = value; }
        }

        public string U_RsnName
        {
            get { return FieldDictionary["U_RsnName"].Value; }
            set { FieldDictionary["U_RsnName"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// Backed by the user data source declared under alias CviGTCDs. FillAllUserDataSource sets
        /// it to the matched group row's Code, or to an empty string when nothing matches.
        /// </summary>
        public string DS_GroupTableCode
        {
            get { return FieldDictionary["DS_GroupTableCode"].Value; }
            set { FieldDictionary["DS_GroupTableCode"].Value = value; }
        }

        /// <summary>
        /// Backed by alias CviGNmDs and holds the matched row's U_VGrpName, or an empty string when
        /// there is no group code or no match.
        /// </summary>
        public string DS_GroupName
        {
            get { return FieldDictionary["DS_GroupName"].Value; }
            set { FieldDictionary["DS_GroupName"].Value = value; }
        }

        public string U_VGrpCode
        {
            get { return FieldDictionary["U_VGrpCode"].Value; }
            set { FieldDictionary["U_VGrpCode"].Value = value; }
        }

        public string U_ChSpills
        {
            get { return FieldDictionary["U_ChSpills"].Value; }
            set { FieldDictionary["U_ChSpills"].Value = value; }
        }

        public string U_Rubbish
        {
            get { return FieldDictionary["U_Rubbish"].Value; }
            set { FieldDictionary["U_Rubbish"].Value = value; }
        }

        public string U_SpProd
        {
            get { return FieldDictionary["U_SpProd"].Value; }
            set { FieldDictionary["U_SpProd"].Value = value; }
        }

        public string U_OdorInsp
        {
            get { return FieldDictionary["U_OdorInsp"].Value; }
            set { FieldDictionary["U_OdorInsp"].Value = value; }
        }

        public string U_PestInsp
        {
            get { return FieldDictionary["U_PestInsp"].Value; }
            set { FieldDictionary["U_PestInsp"].Value = value; }
        }

        public string U_PgInsp
        {
            get { return FieldDictionary["U_PgInsp"].Value; }
            set { FieldDictionary["U_PgInsp"].Value = value; }
        }

        public string U_Temp
        {
            get { return FieldDictionary["U_Temp"].Value; }
            set { FieldDictionary["U_Temp"].Value = value; }
        }

        #endregion
    }
}
