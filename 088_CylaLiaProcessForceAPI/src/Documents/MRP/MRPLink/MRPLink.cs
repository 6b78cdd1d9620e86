/*
 * Maps one row of the CT_PF_OLMR table to typed properties that link a recommendation code to a
 * base document line, with item, revision and quantity. The constructor names the table and gives
 * the object empty child collections. Every property reads and writes through FieldDictionary
 * rather than a backing field. The add, update and delete hooks add nothing to the base behaviour.
 */
using System.Collections.Generic;

using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.MRP.MRPLink
{
    [Log]
    [RequireLicence(RequiredLicenceType.ProductionPlanning)]
    internal class MRPLink : AutoIncrementUDOBean, IMRPLink
    {
        public MRPLink()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.NoObject;
            // Both dictionaries start with capacity one and stay empty here, so no child tables
            // are declared for this object.
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);
            // The same string serves as both UDO code and table name.
            this.UDOCode = "CT_PF_OLMR";
            this.TableName = "CT_PF_OLMR";
        }

        /// <summary>
        /// Returns the base result unchanged; no extra check is made before adding.
        /// </summary>
        protected override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        public override bool CanDelete()
        {
            return base.CanDelete();
        }

        /// <summary>
        /// Each key string must match its column name exactly, because the value lives only in
        /// FieldDictionary under that key.
        /// </summary>
        public int Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string U_RecomendationCode { get => FieldDictionary["U_RecomendationCode"].Value; set => FieldDictionary["U_RecomendationCode"].Value = value; }
        public string U_DocumentType { get => FieldDictionary["U_DocumentType"].Value; set => FieldDictionary["U_DocumentType"].Value = value; }
        public int U_BaseDocEntry { get => FieldDictionary["U_BaseDocEntry"].Value; set => FieldDictionary["U_BaseDocEntry"].Value = value; }
        public int U_BaseDocNum { get => FieldDictionary["U_BaseDocNum"].Value; set => FieldDictionary["U_BaseDocNum"].Value = value; }
        public int U_BaseDocLine { get => FieldDictionary["U_BaseDocLine"].Value; set => FieldDictionary["U_BaseDocLine"].Value = value; }
        /// <summary>
        /// Quantity is the only fractional field, held as a double.
        /// </summary>
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public string U_ItemType { get => FieldDictionary["U_ItemType"].Value; set => FieldDictionary["U_ItemType"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }
    }
}
