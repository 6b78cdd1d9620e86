/*
 * Exposes one wizard source row as typed properties, together with the enumerable collection of
 * such rows. Every property except Key reads and writes an entry in the inherited FieldDictionary,
 * looked up by its field name on each access. Enumeration hands the instance to ChildBeansEnum,
 * and IsRowFilled decides from U_BaseKey alone whether a row counts as filled.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    /// <summary>
    /// The same type is both a row (IManufacturingOrderWizardSources) and an enumerable of rows of
    /// that interface, so one object serves as a line and as the set of lines.
    /// </summary>
    internal class ManufacturingOrderWizardSources : ChildBeans, IManufacturingOrderWizardSources, IUDOChildBean, IEnumerable<IManufacturingOrderWizardSources>
    {
        public ManufacturingOrderWizardSources(bool master) : base(master)
        {

        }
        public ManufacturingOrderWizardSources(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ManufacturingOrderWizardSources(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// The typed enumerator wraps this instance in ChildBeansEnum, so iteration order and row
        /// access depend on the inherited ChildBeans state; the non-generic overload below forwards
        /// to it.
        /// </summary>
        public IEnumerator<IManufacturingOrderWizardSources> GetEnumerator() => new ChildBeansEnum<IManufacturingOrderWizardSources>(this);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// A row counts as filled only when U_BaseKey is neither null nor empty, so a row with an
        /// item code and quantities but a blank base key still reports false.
        /// </summary>
        public override bool IsRowFilled() => !string.IsNullOrEmpty(U_BaseKey);

        /// <summary>
        /// Unlike every other property here, Key is a plain auto-property held on the object and is
        /// not kept in FieldDictionary.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Each accessor indexes FieldDictionary with a literal string, so that string must match
        /// the entry name exactly for the lookup to find the field.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public string U_BaseType { get => FieldDictionary["U_BaseType"].Value; set => FieldDictionary["U_BaseType"].Value = value; }
        public string U_BaseKey { get => FieldDictionary["U_BaseKey"].Value; set => FieldDictionary["U_BaseKey"].Value = value; }
        public string U_BaseDocIdentifier { get => FieldDictionary["U_BaseDocIdentifier"].Value; set => FieldDictionary["U_BaseDocIdentifier"].Value = value; }
        public int U_BaseLineNum { get => FieldDictionary["U_BaseLineNum"].Value; set => FieldDictionary["U_BaseLineNum"].Value = value; }
        public string U_ParentRcmCode { get => FieldDictionary["U_ParentRcmCode"].Value; set => FieldDictionary["U_ParentRcmCode"].Value = value; }
        public string U_CardCode { get => FieldDictionary["U_CardCode"].Value; set => FieldDictionary["U_CardCode"].Value = value; }
        public string U_CardName { get => FieldDictionary["U_CardName"].Value; set => FieldDictionary["U_CardName"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_WhsName { get => FieldDictionary["U_WhsName"].Value; set => FieldDictionary["U_WhsName"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_ItemName { get => FieldDictionary["U_ItemName"].Value; set => FieldDictionary["U_ItemName"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }
        public double U_BaseInventoryQty { get => FieldDictionary["U_BaseInventoryQty"].Value; set => FieldDictionary["U_BaseInventoryQty"].Value = value; }
        public double U_SelectedInvQty { get => FieldDictionary["U_SelectedInvQty"].Value; set => FieldDictionary["U_SelectedInvQty"].Value = value; }
        public string U_InventoryUoM { get => FieldDictionary["U_InventoryUoM"].Value; set => FieldDictionary["U_InventoryUoM"].Value = value; }
        /// <summary>
        /// The due date and the due time are held in two separate DateTime fields rather than
        /// combined in one value.
        /// </summary>
        public DateTime U_DueDate { get => FieldDictionary["U_DueDate"].Value; set => FieldDictionary["U_DueDate"].Value = value; }
        public DateTime U_DueTime { get => FieldDictionary["U_DueTime"].Value; set => FieldDictionary["U_DueTime"].Value = value; }
        /// <summary>
        /// The line status is read and written as the MORWizardSourceLineStatus enumeration instead
        /// of a raw field value.
        /// </summary>
        public MORWizardSourceLineStatus U_LineStatus { get => FieldDictionary["U_LineStatus"].Value; set => FieldDictionary["U_LineStatus"].Value = value; }
        public string U_Project { get => FieldDictionary["U_Project"].Value; set => FieldDictionary["U_Project"].Value = value; }
        public string U_Classification { get => FieldDictionary["U_Classification"].Value; set => FieldDictionary["U_Classification"].Value = value; }
    }
}
