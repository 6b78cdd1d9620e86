/*
 * Defines the inspection finding as master data stored in table CT_PF_OIFN, with one child
 * collection of classes. Each field property reads and writes FieldDictionary by column name. The
 * child row is reached through Childs, keyed by the same name as ChildDictionary. Adding or
 * updating first rejects an empty Code with a translated error, then hands over to the base hook.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding
{
    [RequireLicence(RequiredLicenceType.SRE)]
    internal class Finding : UDOBean, IFinding
    {
        public Finding()
        {
            NewMechanism = true;

            DocumentType = UDOTypes.MasterData;

            // The child table name maps to itself, and the same key indexes Childs below, so both
            // must use FindingChild.Classes.
            ChildDictionary = new Dictionary<string, string>(1)
            {
                {FindingChild.Classes, FindingChild.Classes},
            };

            UDOCode = "CT_PF_InsFind";
            TableName = "CT_PF_OIFN";

            List_DynamicFields = new Dictionary<string, string>(1);
            Childs = new Dictionary<string, ChildBeans>(1)
            {
                {FindingChild.Classes, new Class(true, this)},
            };
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string U_Description { get => FieldDictionary["U_Description"].Value; set => FieldDictionary["U_Description"].Value = value; }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_General { get => FieldDictionary["U_General"].Value; set => FieldDictionary["U_General"].Value = value; }
        /// <summary>
        /// Gets or replaces the current row of the classes child; each `as` cast yields null for a
        /// value of another type.
        /// </summary>
        public IClass Classes { get => Childs[FindingChild.Classes].CurrentChild as IClass; set => Childs[FindingChild.Classes].CurrentChild = value as ChildBeans; }

        protected override bool BeforeAdd()
        {
            // Validation runs first, so an empty Code throws before the base add logic runs.
            Validate();
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        [Log("extreeme")]
        public override void FillAllUserDataSource(Form form)
        {
        }

        private void Validate()
        {
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionFindings_CodeIsNotDefinedError"));
        }
    }
}
