/*
 * Models a quality-control test property group stored in the CT_PF_OTPG user table, with each
 * column exposed as a typed property that reads and writes one entry of the inherited field
 * dictionary. The constructor sets the object code, table name, master-data type and empty child
 * and dynamic-field collections for the base bean. Adding a record first requires a non-empty
 * group code, then writes a generated code into both Code and Name before the base add runs.
 * Updates only recheck the group code. Deletion is decided by the quality control tools, keyed on
 * the group code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup
{
    [RequireLicence(RequiredLicenceType.Production)]
    class TestPropertyGroup : UDOBean, ITestPropertyGroup
    {
        /// <summary>
        /// Childs, ChildDictionary and List_DynamicFields start empty, so this object is set up
        /// with no child tables or dynamic fields.
        /// </summary>
        public TestPropertyGroup()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_TestPrpGrp";
            TableName = "CT_PF_OTPG";
            List_DynamicFields = new Dictionary<string, string>();

        }

        /// <summary>
        /// The check uses U_TestPrpGrpCode, not the generated Code, together with the session token
        /// and the TestPropertyGroup object type.
        /// </summary>
        public override bool CanDelete()
        {
            return QualityControlTools.GetDeletability(this.Token, ObjectTypes.TestPropertyGroup, this.U_TestPrpGrpCode);
        }

        /// <summary>
        /// The group code is checked before a code is generated, so a record without one fails
        /// before the code generator is called.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_TestPrpGrpCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestPropertyGroupUDO_CodeNotDefined"), "CT_PF_TestPrpGrp");
            }
            // A null or empty generated code aborts the add with an exception rather than saving
            // the record without a key.
            string tempCode = new CodeGenerator("CT_PF_OTPG").GenerateCode(Token);
            if (string.IsNullOrEmpty(tempCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_TestPrpGrp");
            }
            // Name receives the same generated value as Code, so the readable group name is held
            // only in U_TestPrpGrpName.
            this.Code = tempCode;
            this.Name = tempCode;

            // The base add runs only after Code and Name are filled, so it sees the generated key.
            return base.BeforeAdd();
        }

        /// <summary>
        /// Code is not regenerated here, so the key assigned when the record was added stays
        /// unchanged across updates.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_TestPrpGrpCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestPropertyGroupUDO_CodeNotDefined"), "CT_PF_TestPrpGrp");
            }
            return base.BeforeUpdate();
        }

        #region DI PROPERTIES
        /// <summary>
        /// Declared with new, this hides the base Code member. A call through a base-typed
        /// reference reaches the base member, not this dictionary-backed property.
        /// </summary>
        public new string Code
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
        /// <summary>
        /// The getter returns the dictionary entry's Value directly as a DateTime; the int
        /// properties below do the same with int.
        /// </summary>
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
        /// Marked with TimeType, unlike CreateDate, though both properties are typed as DateTime.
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
        /// Must be non-empty for both BeforeAdd and BeforeUpdate to pass, and it is the key
        /// CanDelete sends for the deletability check.
        /// </summary>
        public string U_TestPrpGrpCode
        {
            get
            {
                return FieldDictionary["U_TestPrpGrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpGrpCode"].Value = value;
            }
        }
        public string U_TestPrpGrpName
        {
            get
            {
                return FieldDictionary["U_TestPrpGrpName"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpGrpName"].Value = value;
            }
        }
        public string U_TestPrpGrpRemarks
        {
            get
            {
                return FieldDictionary["U_TestPrpGrpRemarks"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpGrpRemarks"].Value = value;
            }
        }
        #endregion

    }
}
