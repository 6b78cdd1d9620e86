/*
 * Reads and writes one record of table CT_PF_ORNN as master data under UDO code CT_PF_ReasonNcmr,
 * keeping every field in FieldDictionary under the same name as its property. The constructor
 * registers four DS_ user data sources. FillAllUserDataSource fills them from the reason group row
 * in @CT_PF_ORSG and from a usage count. CanDelete passes the deletion decision to
 * QualityControlTools, keyed by U_RsnCode. Adding and updating both require U_RsnCode, and only
 * adding assigns a newly generated Code, which is also copied into Name.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.ReasonNcmr
{
    internal class ReasonNcmr : UDOBean, IReasonNcmr
    {
        /// <summary>
        /// Each property below is a thin accessor over the FieldDictionary entry whose key matches
        /// the property name, so renaming a property without changing its key string breaks the
        /// link to the stored field.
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

        [TimeType]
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

        /// <summary>
        /// The DS_ properties hold display values for the form, not columns of CT_PF_ORNN;
        /// FillAllUserDataSource recomputes them from other tables.
        /// </summary>
        public string DS_ReasonGroupName
        {
            get { return FieldDictionary["DS_ReasonGroupName"].Value; }
            set { FieldDictionary["DS_ReasonGroupName"].Value = value; }
        }

        public string DS_ReasonGroupRemarks
        {
            get { return FieldDictionary["DS_ReasonGroupRemarks"].Value; }
            set { FieldDictionary["DS_ReasonGroupRemarks"].Value = value; }
        }

        public string DS_ReasonGroupTableCode
        {
            get { return FieldDictionary["DS_ReasonGroupTableCode"].Value; }
            set { FieldDictionary["DS_ReasonGroupTableCode"].Value = value; }
        }

        /// <summary>
        /// Stored as text because the count from QualityControlTools is turned into a string before
        /// it is assigned.
        /// </summary>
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

        [TimeType]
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

        public string U_RsnCode
        {
            get { return FieldDictionary["U_RsnCode"].Value; }
            set { FieldDictionary["U_RsnCode"].Value = value; }
        }

        public string U_RsnGrpCode
        {
            get { return FieldDictionary["U_RsnGrpCode"].Value; }
            set { FieldDictionary["U_RsnGrpCode"].Value = value; }
        }

        public string U_RsnName
        {
            get { return FieldDictionary["U_RsnName"].Value; }
            set { FieldDictionary["U_RsnName"].Value = value; }
        }

        public string U_RsnRemarks
        {
            get { return FieldDictionary["U_RsnRemarks"].Value; }
            set { FieldDictionary["U_RsnRemarks"].Value = value; }
        }

        /// <summary>
        /// Sets the UDO metadata for this record type. Childs and ChildDictionary are created
        /// empty, so this bean declares no child tables here.
        /// </summary>
        public ReasonNcmr()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
            UDOCode = "CT_PF_ReasonNcmr";
            TableName = "CT_PF_ORNN";
            // Each declaration links a DS_ property to a form data source ID, so both strings must
            // stay in step with the property names above and with the form.
            var groupTableCode = new Core.Structures.UDSDeclaration("DS_ReasonGroupTableCode", "RnGrCodDs", typeof(string));
            UDSDeclaration.Add(groupTableCode);
            var groupName = new Core.Structures.UDSDeclaration("DS_ReasonGroupName", "RnGrNamDs", typeof(string));
            UDSDeclaration.Add(groupName);
            var groupRemarks = new Core.Structures.UDSDeclaration("DS_ReasonGroupRemarks", "RnGrRmkDs", typeof(string));
            UDSDeclaration.Add(groupRemarks);
            var usedCount = new Core.Structures.UDSDeclaration("DS_UsedCount", "RnUseDs", typeof(string));
            UDSDeclaration.Add(usedCount);
        }

        /// <summary>
        /// Fills the four DS_ values for the given form from the current U_RsnGrpCode and
        /// U_RsnCode; the frm argument itself is not read here.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            // An empty group code skips the query and blanks the group values, so nothing from a
            // previously loaded reason is left behind.
            if (string.IsNullOrEmpty(U_RsnGrpCode))
            {
                DS_ReasonGroupName = "";
                DS_ReasonGroupRemarks = "";
                DS_ReasonGroupTableCode = "";
            }
            else
            {
                // Looks up the group row whose U_RsnGrpCode equals this reason's group code,
                // passed as a query parameter rather than inserted into the SQL text.
                var qm = new QueryManager() { SimpleTableName = "@CT_PF_ORSG" };
                qm.SetSimpleResultFields(new[] { "Code", "U_RsnGrpName", "U_RsnGrpRemarks" });
                qm.SetSimpleWhereFields(new[] { "U_RsnGrpCode" });
                using (var rs = qm.ExecuteSimpleParameters(Token, U_RsnGrpCode))
                {
                    // A group code with no matching row is handled like an empty one: all three
                    // group values are cleared.
                    if (rs.RecordCount == 0)
                    {
                        DS_ReasonGroupName = "";
                        DS_ReasonGroupRemarks = "";
                        DS_ReasonGroupTableCode = "";
                    }
                    else
                    {
                        // Reads the record the result set is positioned on after the query, so if
                        // several groups share the code, only that one row is used.
                        DS_ReasonGroupName = rs.Fields.Item("U_RsnGrpName").Value;
                        DS_ReasonGroupRemarks = rs.Fields.Item("U_RsnGrpRemarks").Value;
                        DS_ReasonGroupTableCode = rs.Fields.Item("Code").Value;
                    }
                }
            }
            // Runs whether or not a group was found, so DS_UsedCount is refreshed every time, for
            // example to "0" when nothing uses the reason.
            var usedCount = QualityControlTools.GetUsedCount(Token, ObjectTypes.ReasonNcmr, U_RsnCode);
            DS_UsedCount = usedCount.ToString();
        }

        /// <summary>
        /// Whether the reason may be deleted depends entirely on QualityControlTools, checked
        /// against U_RsnCode.
        /// </summary>
        public override bool CanDelete()
        {
            bool result = QualityControlTools.GetDeletability(Token, ObjectTypes.ReasonNcmr, U_RsnCode);
            return result;
        }

        /// <summary>
        /// Rejects the add when U_RsnCode is empty. Otherwise it takes the next code from the
        /// CT_PF_ORNN generator and, if no code comes back, rejects the add before anything is
        /// written.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_RsnCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ReasonNcmrUDO_CodeNotDefined"), "CT_PF_ReasonNcmr");
            }
            var cd = new CodeGenerator("CT_PF_ORNN").GenerateCode(Token);
            if (string.IsNullOrEmpty(cd))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_ReasonNcmr");
            }
            // Code and Name are set before base.BeforeAdd runs, so the base step sees the
            // generated key, for example Code = Name = the same generated string.
            Code = cd;
            Name = cd;
            return base.BeforeAdd();
        }

        /// <summary>
        /// An update checks only that U_RsnCode is present. Code and Name keep the values assigned
        /// when the record was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_RsnCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ReasonNcmrUDO_CodeNotDefined"), "CT_PF_ReasonNcmr");
            }
            return base.BeforeUpdate();
        }
    }
}
