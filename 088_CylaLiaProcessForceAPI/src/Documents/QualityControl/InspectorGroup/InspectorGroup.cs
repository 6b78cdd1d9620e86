/*
 * Defines the quality-control inspector group as a master-data record stored in table CT_PF_OING,
 * with each property reading or writing one entry of the inherited FieldDictionary by column name.
 * The constructor fixes the record's type, UDO code and table, and leaves the child, child-name
 * and dynamic-field dictionaries empty. The add hook requires a non-empty U_InsGrpCode and then
 * generates a fresh Code, which it also copies into Name. The update hook repeats only the
 * U_InsGrpCode check. Deletion eligibility is delegated to QualityControlTools using the group's
 * user code.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.UI;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup
{
    [RequireLicence(RequiredLicenceType.QualityControl)]
    class InspectorGroup : UDOBean, IInspectorGroup
    {
        /// <summary>
        /// Each of the three dictionaries starts empty with capacity 1, so this record declares no
        /// child tables and no dynamic fields.
        /// </summary>
        public InspectorGroup() : base()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>(1);
                ChildDictionary = new Dictionary<string, string>(1);
                UDOCode = "CT_PF_InspectorGrp";
                TableName = "CT_PF_OING";
                List_DynamicFields = new Dictionary<string, string>(1);

        }
        public override bool CanDelete()
        {
            // Deletability is looked up by U_InsGrpCode, the user-entered group code, not by the
            // generated Code.
            bool r = QualityControlTools.GetDeletability(Token, ObjectTypes.InspectorGroup, U_InsGrpCode);
            return r;
        }

        #region values
        protected override bool BeforeAdd()
        {
            // The group code is checked before the code generator runs, so a record without a
            // group code fails without requesting a new Code.
            if (string.IsNullOrEmpty(U_InsGrpCode))
            {
               throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_InspectorGroupUDO_CodeNotDefined"),"CT_PF_InspectorGrp");
            }
            // A new Code is requested for table CT_PF_OING with the current Token; a null or empty
            // result is treated as failure and throws.
            var newCode = new CodeGenerator("CT_PF_OING").GenerateCode(Token);
            if (string.IsNullOrEmpty(newCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_InspectorGrp");
            }
            // Code and Name both receive the generated value, so a generated value of "12" yields
            // Code "12" and Name "12", independent of U_InsGrpCode.
            Code = newCode;
            Name = newCode;
            // The base hook runs only once both checks have passed and Code and Name are set.
            return base.BeforeAdd();
        }
        protected override bool BeforeUpdate()
        {
            // Updates keep the existing Code and Name; only the presence of a group code is
            // enforced again.
            if (string.IsNullOrEmpty(U_InsGrpCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_InspectorGroupUDO_CodeNotDefined"), "CT_PF_InspectorGrp");
            }
            return base.BeforeUpdate();
        }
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
        public DateTime CreateDate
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
        /// CreateTime and UpdateTime carry TimeType while CreateDate and UpdateDate do not, though
        /// all four are DateTime.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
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
        public DateTime UpdateDate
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
        public DateTime UpdateTime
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
        /// <summary>
        /// Add and update both reject a null or empty value here, and CanDelete keys its check on
        /// it.
        /// </summary>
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
        /// <summary>
        /// No check in this class touches the group name or the remarks below; either may be empty
        /// when the record is saved.
        /// </summary>
        public string U_InsGrpName
        {
            get
            {
                return FieldDictionary["U_InsGrpName"].Value;
            }
            set
            {
                FieldDictionary["U_InsGrpName"].Value = value;
            }
        }
        public string U_InsGrpRemarks
        {
            get
            {
                return FieldDictionary["U_InsGrpRemarks"].Value;
            }
            set
            {
                FieldDictionary["U_InsGrpRemarks"].Value = value;
            }
        }
        #endregion
    }
}
