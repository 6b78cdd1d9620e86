/*
 * Represents a sampling-table master-data record whose properties all read and write entries of
 * the base class's FieldDictionary, keyed by the property's own name. The constructor fixes the
 * object code, table name and empty child collections. The overridden hooks route deletion through
 * a shared quality-control deletability check. They also require a non-empty U_Code before add or
 * update, and on add they assign a generated Code and Name before handing over to the base hook.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.SamplingTable
{
    [RequireLicence(RequiredLicenceType.MasterData)]
    internal class SamplingTable : Core.UDOBean, ISamplingTable
    {
        /// <summary>
        /// The new modifier hides the base members of the same name, so every read and write of
        /// these values goes through the matching FieldDictionary entry.
        /// </summary>
        public new string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public new string Canceled { get => FieldDictionary["Canceled"].Value; set => FieldDictionary["Canceled"].Value = value; }
        public new DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set => FieldDictionary["CreateDate"].Value = value; }

        [TimeType]
        public new DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set => FieldDictionary["CreateTime"].Value = value; }
        public new string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        public new int DocEntry { get => FieldDictionary["DocEntry"].Value; set => FieldDictionary["DocEntry"].Value = value; }
        public new int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public new string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public new string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public new string Transfered { get => FieldDictionary["Transfered"].Value; set => FieldDictionary["Transfered"].Value = value; }
        public new DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }

        [TimeType]
        public new DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public new int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
        public string U_Code { get => FieldDictionary["U_Code"].Value; set => FieldDictionary["U_Code"].Value = value; }
        public string U_Name { get => FieldDictionary["U_Name"].Value; set => FieldDictionary["U_Name"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }

        /// <summary>
        /// TableName also feeds the CodeGenerator in BeforeAdd, so changing it changes which table
        /// new codes are generated for.
        /// </summary>
        public SamplingTable() : base()
        {
            this.NewMechanism = true;
            this.DocumentType = Core.UDOTypes.MasterData;
            this.UDOCode = "CT_PF_SamplingTbl";
            this.TableName = "CT_PF_OSTB";
            // Empty dictionaries mean this record has no dynamic fields and no child tables.
            this.List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
            this.Childs = new System.Collections.Generic.Dictionary<string, Core.ChildBeans>();
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
        }

        public override bool CanDelete()
        {
            // Deletability is decided from the user-entered U_Code, not from the generated Code.
            bool result = QualityControlTools.GetDeletability(Token, Core.ObjectTypes.SamplingTable, this.U_Code);

            return result;
        }

        protected override bool BeforeAdd()
        {
            // This check runs before code generation, so a record missing U_Code fails without
            // generating a code.
            if (string.IsNullOrEmpty(this.U_Code))
            {
                throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_SamplingTableUDO_CodeNotDefined"), Core.ObjectTypes.SamplingTable);
            }

            // A null or empty generated code aborts the add with an exception.
            string docID = new CodeGenerator(this.TableName).GenerateCode(Token);

            if (string.IsNullOrEmpty(docID))
            {
                throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), Core.ObjectTypes.SamplingTable);
            }
            else
            {
                // Code and Name both receive the same generated value.
                this.Code = docID;
                this.Name = docID;
            }
            // The base hook runs only after validation and code assignment, so it sees the final
            // Code and Name.
            bool result = base.BeforeAdd();

            return result;
        }

        protected override bool BeforeUpdate()
        {
            // Update repeats the U_Code check but does not regenerate Code, so the value assigned
            // on add is kept.
            if (string.IsNullOrEmpty(this.U_Code))
            {
                throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_SamplingTableUDO_CodeNotDefined"), Core.ObjectTypes.SamplingTable);
            }

            bool result = base.BeforeUpdate();

            return result;
        }
    }
}
