/*
 * Holds a defect-group master-data record whose values all live in the FieldDictionary inherited
 * from UDOBean. The constructor sets the object code, the table name and empty child maps. Before
 * an add, the user-entered group code is required and a generated code is written into both Code
 * and Name. Before an update, only the group-code check repeats. Whether the record may be deleted
 * is decided by a quality-control lookup on the group code.
 */
#region

using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl;

#endregion


namespace CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup
{
    [RequireLicence(RequiredLicenceType.API)]
    internal class DefectGroup : UDOBean, IDefectGroup
    {
        public DefectGroup()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_DefectGrp";
            TableName = "CT_PF_ODEG";
            // These maps start empty; the capacity of 1 is only an initial size, so more entries
            // can still be added.
            List_DynamicFields = new Dictionary<string, string>(1);
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
        }
        
        public override bool CanDelete()
        {
            // The lookup uses the session token, the defect-group object type and the user-facing
            // U_DefGrpCode, not the generated Code.
            return QualityControlTools.GetDeletability(Token,ObjectTypes.DefectGroup,U_DefGrpCode);
        }

        protected override bool BeforeAdd()
        {
            // Null and empty group codes both throw a translated message here, before any code is
            // generated, so a failed add leaves Code and Name untouched.
            if (string.IsNullOrEmpty(U_DefGrpCode))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DefectGroupUDO_CodeNotDefined"), UDOCode);
            // A new key comes from the table name on every add; an empty result aborts the add
            // instead of saving a record with no key.
            var code = new CylaLia.Core.DI.Tools.CodeGenerator(TableName).GenerateCode(Token);
            if (string.IsNullOrEmpty(code))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
            // Code and Name both receive the generated value. For example, if the generator
            // returns the same string X, then Code is X and Name is X, so Name never carries
            // U_DefGrpName.
            Code = code;
            Name = code;
            // The base hook runs only after the key is set, so it sees the final Code and Name.
            return base.BeforeAdd();
        }
        protected override bool BeforeUpdate()
        {
            // An update repeats the group-code check but keeps the existing Code and Name, since
            // no new code is generated here.
            if (string.IsNullOrEmpty(U_DefGrpCode))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DefectGroupUDO_CodeNotDefined"), UDOCode);
            return base.BeforeUpdate();
        }
        
        public string Code
        {
            // This property and the ones below are thin accessors over FieldDictionary, keyed by
            // the stored field name, so changing a key string changes which field is read or
            // written.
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

        /// <summary>
        /// This is the code that both hooks check and that the deletability lookup uses; it is kept
        /// apart from the generated Code.
        /// </summary>
        public string U_DefGrpCode
        {
            get { return FieldDictionary["U_DefGrpCode"].Value; }
            set { FieldDictionary["U_DefGrpCode"].Value = value; }
        }

        public string U_DefGrpName
        {
            get { return FieldDictionary["U_DefGrpName"].Value; }
            set { FieldDictionary["U_DefGrpName"].Value = value; }
        }

        public string U_DefGrpRemarks
        {
            get { return FieldDictionary["U_DefGrpRemarks"].Value; }
            set { FieldDictionary["U_DefGrpRemarks"].Value = value; }
        }
    }
}
