/*
 * Holds one test protocol group as a master-data record for the user-defined object
 * "CT_PF_TestPrclGrp", stored in table "CT_PF_OTCG". The constructor sets up how the base class
 * handles the record, and each property reads or writes the entry of the same name in
 * FieldDictionary. Before an add, the group code must be set; a generated code then fills both
 * Code and Name before the base class's add step runs. Before an update, only the group code is
 * checked. Whether a record can be deleted is decided by QualityControlTools, keyed on the group
 * code.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup
{
    using System;
    using System.Collections.Generic;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Tools;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Test protocol group record; using this class requires the Core licence type.
    /// </summary>
    [RequireLicence(RequiredLicenceType.Core)]
    internal class TestProtocolGroup : UDOBean, ITestProtocolGroup
    {
        public TestProtocolGroup()
            : base()
        {
            this.NewMechanism = true;
            this.DocumentType = UDOTypes.MasterData;
            // Childs and ChildDictionary start empty, so no child tables are configured for this
            // object here.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
            // The same UDO code and table name strings are passed to the exceptions and to
            // CodeGenerator further down.
            this.UDOCode = "CT_PF_TestPrclGrp";
            this.TableName = "CT_PF_OTCG";
            this.List_DynamicFields = new Dictionary<string, string>(1);
        }

        public override bool CanDelete()
        {
            // The question is passed on with the group code, not Code, as the record's identity,
            // so an empty U_GrpCode reaches the check as it is.
            bool result = QualityControlTools.GetDeletability(this.Token, ObjectTypes.TestProtocolGroup, this.U_GrpCode);

            return result;
        }

        protected override bool BeforeAdd()
        {
            // Checked before CodeGenerator runs, so a record with no group code is rejected
            // without a code being generated for it.
            if (string.IsNullOrEmpty(this.U_GrpCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolGroupUDO_CodeNotDefined"), "CT_PF_TestPrclGrp");
            
            // A new code is generated for the table on every add, so any Code or Name the caller
            // set beforehand is overwritten.
            string test = new CodeGenerator("CT_PF_OTCG").GenerateCode(this.Token);

            // A null or empty generated code stops the add with its own message key, separate from
            // the missing group code case.
            if (string.IsNullOrEmpty(test))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_TestPrclGrp");

            // Code and Name always hold the same value after an add; for example, a generated "12"
            // makes both Code and Name "12".
            this.Code = test;
            this.Name = test;

            // The base step runs only after Code and Name are filled, and its result becomes the
            // result of this method.
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            // An update checks the group code again but does not generate a new code, so Code and
            // Name keep their stored values.
            if (string.IsNullOrEmpty(this.U_GrpCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolGroupUDO_CodeNotDefined"), "CT_PF_TestPrclGrp");

            return base.BeforeUpdate();
        }

        /// <summary>
        /// This property and the ones below read and write FieldDictionary on every call, keyed by
        /// the property's own name, with no local copy.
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
        /// CreateTime and UpdateTime carry TimeType, while CreateDate and UpdateDate do not, even
        /// though all four are DateTime.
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
        /// Must be non-empty for both add and update, and serves as the key for the deletability
        /// check.
        /// </summary>
        public string U_GrpCode
        {
            get
            {
                return this.FieldDictionary["U_GrpCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_GrpCode"].Value = value;
            }
        }

        public string U_GrpName
        {
            get
            {
                return this.FieldDictionary["U_GrpName"].Value;
            }
            set
            {
                this.FieldDictionary["U_GrpName"].Value = value;
            }
        }

        public string U_GrpRemarks
        {
            get
            {
                return this.FieldDictionary["U_GrpRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_GrpRemarks"].Value = value;
            }
        }
    }
}
