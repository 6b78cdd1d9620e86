/*
 * Maps one inspection-level master-data record of table CT_PF_OILV to typed properties, each
 * reading and writing its column through the base class's FieldDictionary by name. The constructor
 * fixes the UDO code, table name and document type that the base UDOBean works with. Before an
 * add, the record must have a non-empty U_Code and gets a newly generated key copied into Code and
 * Name. Before an update, only the U_Code check runs. Whether a record may be deleted is decided
 * by a quality-control lookup on U_Code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal class InspectionLevel : UDOBean, IInspectionLevel
    {
        public string Code
        {
            // The getter unboxes with a direct cast, so the stored value must already be a string
            // or null; other typed properties below follow the same pattern with their own types.
            get { return (string)FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Canceled
        {
            get { return (string)FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }
        public System.DateTime CreateDate
        {
            get { return (System.DateTime)FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = @value; }
        }
        [TimeType]
        public System.DateTime CreateTime
        {
            get { return (System.DateTime)FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = @value; }
        }
        public string DataSource
        {
            get { return (string)FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }
        public int DocEntry
        {
            get { return (int)FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = @value; }
        }
        public int LogInst
        {
            get { return (int)FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = @value; }
        }
        public string Name
        {
            get { return (string)FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        public string Object
        {
            get { return (string)FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }
        public string Transfered
        {
            get { return (string)FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }
        public System.DateTime UpdateDate
        {
            get { return (System.DateTime)FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = @value; }
        }
        [TimeType]
        public System.DateTime UpdateTime
        {
            get { return (System.DateTime)FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = @value; }
        }
        public int UserSign
        {
            get { return (int)FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = @value; }
        }
        public string U_Code
        {
            get { return (string)FieldDictionary["U_Code"].Value; }
            set { FieldDictionary["U_Code"].Value = value; }
        }
        public string U_Name
        {
            get { return (string)FieldDictionary["U_Name"].Value; }
            set { FieldDictionary["U_Name"].Value = value; }
        }
        public string U_Remarks
        {
            get { return (string)FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        /// <summary>
        /// Sets the identifiers before any field access; the dictionary key names used by the
        /// properties are expected to match the columns of this table.
        /// </summary>
        public InspectionLevel()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_InspectionLvl";
            TableName = "CT_PF_OILV";
            // The dynamic-field, child and child-name dictionaries start empty with capacity 1, so
            // this object declares no child tables of its own.
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>(1);
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        [Log("extreeme")]
        public override bool CanDelete()
        {
            // Deletability is keyed on the user code U_Code, not on the generated Code, and uses
            // the current session Token.
            return QualityControlTools.GetDeletability(Token, ObjectTypes.InspectionLevel, U_Code);
        }

        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            // Checked before a code is generated, so a record without U_Code fails without
            // requesting a new key.
            if (string.IsNullOrEmpty(U_Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectionLevelUDO_CodeNotDefined"), "CT_PF_InspectionLvl");
            }

            // The generator is given the same table name as TableName and the session Token; an
            // empty or null result aborts the add.
            var newCode = new CodeGenerator("CT_PF_OILV").GenerateCode(Token);
            if (string.IsNullOrEmpty(newCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_InspectionLvl");
            }

            // Code and Name both receive the generated value, so if the generator returns "12",
            // both Code and Name become "12".
            Code = newCode;
            Name = newCode;

            // The base check runs only after the key fields are filled in, and its result decides
            // whether the add goes ahead.
            return base.BeforeAdd();
        }

        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            // Same U_Code rule as on add, but Code and Name are not regenerated, so the existing
            // key is kept.
            if (string.IsNullOrEmpty(U_Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InspectionLevelUDO_CodeNotDefined"), "CT_PF_InspectionLvl");
            }
            return base.BeforeUpdate();
        }
    }
}
