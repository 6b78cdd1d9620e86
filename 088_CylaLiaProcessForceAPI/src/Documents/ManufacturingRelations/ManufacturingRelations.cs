/*
 * Maps one record onto a dictionary of named fields held by the base class: each property reads
 * and writes the entry under its own column name, so the class keeps no storage of its own. The
 * constructor marks the record as master data, ties it to a UDO code and table, and starts with
 * empty child and dynamic-field dictionaries. Before an add, a code is generated from the table
 * name and the current token and copied into both Code and Name, and then the base add logic runs.
 * The delete and update checks pass straight to the base class.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingRelations
{
    [RequireLicence(RequiredLicenceType.SAP)]
    internal class ManufacturingRelations : UDOBean, IManufacturingRelations
    {

        /// <summary>
        /// Each property indexes FieldDictionary by a key spelled exactly like the property,
        /// including Handwrtten and Transfered. The key string, not the property name, decides
        /// which field is read, so a rename must leave the key unchanged.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set { FieldDictionary["Code"].Value = value; } }
        public string Name { get => FieldDictionary["Name"].Value; set { FieldDictionary["Name"].Value = value; } }
        public string Canceled { get => FieldDictionary["Canceled"].Value; set { FieldDictionary["Canceled"].Value = value; } }
        public DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set { FieldDictionary["CreateDate"].Value = value; } }
        [TimeType]
        public DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set { FieldDictionary["CreateTime"].Value = value; } }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set { FieldDictionary["DataSource"].Value = value; } }
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; set { FieldDictionary["DocEntry"].Value = value; } }
        public int DocNum { get => FieldDictionary["DocNum"].Value; set { FieldDictionary["DocNum"].Value = value; } }
        public string Handwrtten { get => FieldDictionary["Handwrtten"].Value; set { FieldDictionary["Handwrtten"].Value = value; } }
        public int Instance { get => FieldDictionary["Instance"].Value; set { FieldDictionary["Instance"].Value = value; } }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set { FieldDictionary["LogInst"].Value = value; } }
        public string Object { get => FieldDictionary["Object"].Value; set { FieldDictionary["Object"].Value = value; } }
        public int Period { get => FieldDictionary["Period"].Value; set { FieldDictionary["Period"].Value = value; } }
        public int Series { get => FieldDictionary["Series"].Value; set { FieldDictionary["Series"].Value = value; } }
        public string Status { get => FieldDictionary["Status"].Value; set { FieldDictionary["Status"].Value = value; } }
        public string Transfered { get => FieldDictionary["Transfered"].Value; set { FieldDictionary["Transfered"].Value = value; } }
        public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set { FieldDictionary["UpdateDate"].Value = value; } }
        [TimeType]
        public DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set { FieldDictionary["UpdateTime"].Value = value; } }
        public int UserSign { get => FieldDictionary["UserSign"].Value; set { FieldDictionary["UserSign"].Value = value; } }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set { FieldDictionary["U_ItemCode"].Value = value; } }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set { FieldDictionary["U_Revision"].Value = value; } }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set { FieldDictionary["U_Quantity"].Value = value; } }
        /// <summary>
        /// The parent and child entry and line pairs hold plain integers. Nothing in this class
        /// checks that they point at existing rows.
        /// </summary>
        public int U_ParentDocEntry { get => FieldDictionary["U_ParentDocEntry"].Value; set { FieldDictionary["U_ParentDocEntry"].Value = value; } }
        public int U_ParentLineNum { get => FieldDictionary["U_ParentLineNum"].Value; set { FieldDictionary["U_ParentLineNum"].Value = value; } }
        public int U_ChildDocEntry { get => FieldDictionary["U_ChildDocEntry"].Value; set { FieldDictionary["U_ChildDocEntry"].Value = value; } }
        public int U_ChildLineNum { get => FieldDictionary["U_ChildLineNum"].Value; set { FieldDictionary["U_ChildLineNum"].Value = value; } }
        public string U_ChildType { get => FieldDictionary["U_ChildType"].Value; set { FieldDictionary["U_ChildType"].Value = value; } }

        public ManufacturingRelations()
        {
            NewMechanism = true;
            // DocumentType, UDOCode and TableName are set here, before any add. BeforeAdd reads
            // TableName, so an instance always generates codes for CT_PF_OMAR.
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            // Both child collections start empty, so this record registers no child tables.
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            UDOCode = "CT_PF_MORRelations";
            TableName = "CT_PF_OMAR";
            // The empty dictionary means no dynamic fields are added to this record.
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string> { };
        }

        public override bool CanDelete()
        {
            // This override only forwards to the base check and adds no rule of its own.
            return base.CanDelete();
        }

        protected override bool BeforeAdd()
        {
            // A new generator is built on every add from TableName and the instance's Token.
            string code = new CodeGenerator(TableName).GenerateCode(Token);
            this.Code = code;
            // Name gets the same generated value as Code, so the two stay equal on a new record.
            this.Name = code;
            // Code and Name are filled before the base add runs, so the base logic sees them. If
            // the base returns false, both fields stay overwritten with the new code.
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            // This override only forwards to the base check, so an update keeps the existing Code
            // and Name.
            return base.BeforeUpdate();
        }
    }
}
