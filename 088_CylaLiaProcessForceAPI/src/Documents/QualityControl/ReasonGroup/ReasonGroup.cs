/*
 * Holds a reason group as master data stored in the CT_PF_ORSG table, and each property reads or
 * writes the FieldDictionary entry with the same column name. The constructor sets the object's
 * metadata before any hook runs. Adding needs a reason group code, then generates a new key that
 * becomes both Code and Name before the base add logic runs. Updating only checks the reason group
 * code. QualityControlTools decides whether deletion is allowed.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup
{
    [RequireLicence(RequiredLicenceType.QualityControlAdministration)]
    class ReasonGroup : UDOBean, IReasonGroup
    {
        public ReasonGroup()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // The object starts with empty child and child-name dictionaries and an empty
            // dynamic-field list.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            UDOCode = "CT_PF_ReasonGrp";
            TableName = "CT_PF_ORSG";
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
        }

        [Log]
        public override bool CanDelete()
        {
            // Deletability is judged by the user-entered reason group code, not the generated
            // Code, and the session token is passed along.
            return QualityControlTools.GetDeletability(Token, ObjectTypes.ReasonGroup, U_RsnGrpCode);
        }

        [Log]
        protected override bool BeforeAdd()
        {
            // The reason group code is checked before a key is generated, so an add without it
            // fails without touching the code generator; the exception carries a translated
            // message and the UDO code.
            if (string.IsNullOrEmpty(U_RsnGrpCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ReasonGroupUDO_CodeNotDefined"), "CT_PF_ReasonGrp");
            // A new key is drawn for the CT_PF_ORSG table, and a null or empty result stops the
            // add rather than saving a row without a key.
            string newCode = new CodeGenerator("CT_PF_ORSG").GenerateCode(Token);
            if (string.IsNullOrEmpty(newCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_ReasonGrp");
            // Code and Name get the same generated value, while U_RsnGrpCode stays as the user
            // entered it.
            Code = newCode;            
            Name = newCode;
            // The base hook runs only after both checks pass and Code is set, and its result
            // decides whether the add goes on.
            return base.BeforeAdd();
        }

        [Log]
        protected override bool BeforeUpdate()
        {
            // Updates repeat the reason group code check but do not regenerate Code, so the key
            // set at add time is kept.
            if (string.IsNullOrEmpty(U_RsnGrpCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ReasonGroupUDO_CodeNotDefined"), "CT_PF_ReasonGrp");
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Each accessor goes straight to FieldDictionary by column name, so a property and its
        /// entry always show the same value.
        /// </summary>
        public string Code
        {
            get
            { return FieldDictionary["Code"].Value; }
            set
            { FieldDictionary["Code"].Value = value; }
        }
        public string Canceled
        {
            get
            { return FieldDictionary["Canceled"].Value; }
            set
            { FieldDictionary["Canceled"].Value = value; }
        }
        public System.DateTime CreateDate
        {
            get
            { return FieldDictionary["CreateDate"].Value; }
            set
            { FieldDictionary["CreateDate"].Value = value; }
        }
        /// <summary>
        /// CreateTime and UpdateTime carry TimeType, unlike the matching date properties, though
        /// all four are DateTime.
        /// </summary>
        [TimeType]
        public System.DateTime CreateTime
        {
            get
            { return FieldDictionary["CreateTime"].Value; }
            set
            { FieldDictionary["CreateTime"].Value = value; }
        }
        public string DataSource
        {
            get
            { return FieldDictionary["DataSource"].Value; }
            set
            { FieldDictionary["DataSource"].Value = value; }
        }
        public int DocEntry
        {
            get
            { return FieldDictionary["DocEntry"].Value; }
            set
            { FieldDictionary["DocEntry"].Value = value; }
        }
        public int LogInst
        {
            get
            { return FieldDictionary["LogInst"].Value; }
            set
            { FieldDictionary["LogInst"].Value = value; }
        }
        public string Name
        {
            get
            { return FieldDictionary["Name"].Value; }
            set
            { FieldDictionary["Name"].Value = value; }
        }
        public string Object
        {
            get
            { return FieldDictionary["Object"].Value; }
            set
            { FieldDictionary["Object"].Value = value; }
        }
        public string Transfered
        {
            get
            { return FieldDictionary["Transfered"].Value; }
            set
            { FieldDictionary["Transfered"].Value = value; }
        }
        public System.DateTime UpdateDate
        {
            get
            { return FieldDictionary["UpdateDate"].Value; }
            set
            { FieldDictionary["UpdateDate"].Value = value; }
        }
        [TimeType]
        public System.DateTime UpdateTime
        {
            get
            { return FieldDictionary["UpdateTime"].Value; }
            set
            { FieldDictionary["UpdateTime"].Value = value; }
        }
        public int UserSign
        {
            get
            { return FieldDictionary["UserSign"].Value; }
            set
            { FieldDictionary["UserSign"].Value = value; }
        }
        /// <summary>
        /// BeforeAdd and BeforeUpdate refuse a null or empty value here, and CanDelete looks up
        /// deletability by it.
        /// </summary>
        public string U_RsnGrpCode
        {
            get
            { return FieldDictionary["U_RsnGrpCode"].Value; }
            set
            { FieldDictionary["U_RsnGrpCode"].Value = value; }
        }
        public string U_RsnGrpName
        {
            get
            { return FieldDictionary["U_RsnGrpName"].Value; }
            set
            { FieldDictionary["U_RsnGrpName"].Value = value; }
        }
        public string U_RsnGrpRemarks
        {
            get
            { return FieldDictionary["U_RsnGrpRemarks"].Value; }
            set
            { FieldDictionary["U_RsnGrpRemarks"].Value = value; }
        }
    }
}
