/*
 * Represents one acceptance quality limit as a master-data record in table CT_PF_OAQL, registered
 * under the object code CT_PF_AccQualLmt. Each typed property reads or writes a named entry of the
 * inherited FieldDictionary. When a record is added, it must already have a U_Code; it then gets a
 * generated key that becomes both Code and Name. An update only checks the U_Code again. Whether a
 * record may be deleted is decided by a shared quality-control check keyed on U_Code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit
{
    [RequireLicence(RequiredLicenceType.Production)]
    class AcceptanceQualityLimit : UDOBean, IAcceptanceQualityLimit
    {
        /// <summary>
        /// Sets up the object's identity before any field is used: the dynamic-field, child and
        /// child-name dictionaries start empty, with room for one entry, and this constructor
        /// registers nothing in them.
        /// </summary>
        public AcceptanceQualityLimit()
            : base()
        {
            this.NewMechanism = true;
            this.DocumentType = UDOTypes.MasterData;
            this.UDOCode = "CT_PF_AccQualLmt";
            this.TableName = "CT_PF_OAQL";
            this.List_DynamicFields = new Dictionary<string, string>(1);
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
        }

        /// <summary>
        /// Passes the user-entered U_Code, not the generated Code, along with the object type, so
        /// deletability follows the business code.
        /// </summary>
        public override bool CanDelete()
        {
            return QualityControlTools.GetDeletability(Token, ObjectTypes.AcceptanceQualityLimit, U_Code);
        }

        /// <summary>
        /// Holds the generated key assigned in BeforeAdd, kept apart from the user-entered U_Code.
        /// </summary>
        public string Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }
        public string Canceled
        {
            get
            {
                return this.FieldDictionary["Canceled"].Value;
            }
            set
            {
                this.FieldDictionary["Canceled"].Value = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return this.FieldDictionary["CreateDate"].Value;
            }
            set
            {
                this.FieldDictionary["CreateDate"].Value = value;
            }
        }
        /// <summary>
        /// The TimeType attribute sets this DateTime apart from the plain CreateDate, so the two
        /// halves of the creation timestamp are kept in separate fields.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return this.FieldDictionary["CreateTime"].Value;
            }
            set
            {
                this.FieldDictionary["CreateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return this.FieldDictionary["DataSource"].Value;
            }
            set
            {
                this.FieldDictionary["DataSource"].Value = value;
            }
        }
        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }
        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return this.FieldDictionary["Name"].Value;
            }
            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }
        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }
        public string Transfered
        {
            get
            {
                return this.FieldDictionary["Transfered"].Value;
            }
            set
            {
                this.FieldDictionary["Transfered"].Value = value;
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                return this.FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateDate"].Value = value;
            }
        }
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return this.FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return this.FieldDictionary["UserSign"].Value;
            }
            set
            {
                this.FieldDictionary["UserSign"].Value = value;
            }
        }
        /// <summary>
        /// This is the business code the user must supply: BeforeAdd and BeforeUpdate both refuse a
        /// null or empty value, and CanDelete uses it to look up deletability.
        /// </summary>
        public string U_Code
        {
            get
            {
                return this.FieldDictionary["U_Code"].Value;
            }
            set
            {
                this.FieldDictionary["U_Code"].Value = value;
            }
        }
        public string U_Name
        {
            get
            {
                return this.FieldDictionary["U_Name"].Value;
            }
            set
            {
                this.FieldDictionary["U_Name"].Value = value;
            }
        }
        public string U_Remarks
        {
            get
            {
                return this.FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// The order matters: U_Code is validated first, so a record without one fails before a key
        /// is generated; the generated key is assigned next; the base checks run last.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(this.U_Code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AcceptanceQualityLimitUDO_CodeNotDefined"), "CT_PF_AccQualLmt");
            // A new generator is created for this table on each add. A null or empty result stops
            // the add with an exception before Code or Name is changed.
            string code = new CodeGenerator("CT_PF_OAQL").GenerateCode(this.Token);
            if (string.IsNullOrEmpty(code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_AccQualLmt");
            this.Code = code;
            // Name gets the same generated key as Code, so Name is not the user-facing U_Name.
            this.Name = code;
            // After the key is set, the result of the base class's add checks is returned as this
            // method's result.
            return base.BeforeAdd();
        }
        /// <summary>
        /// An update does not generate a new key, so the Code and Name set at add time stay as they
        /// are; only the U_Code requirement is enforced here before the base checks.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(this.U_Code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AcceptanceQualityLimitUDO_CodeNotDefined"), "CT_PF_AccQualLmt");
            return base.BeforeUpdate();
        }
    }
}
