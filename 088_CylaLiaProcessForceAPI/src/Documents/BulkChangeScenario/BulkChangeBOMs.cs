/*
 * Models one BOM row of a bulk-change scenario and the child collection it belongs to. Each column
 * is read and written by name through the inherited FieldDictionary. A row counts as filled only
 * when it has an item code. The three constructors pass their arguments straight to ChildBeans.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    internal class BulkChangeBOMs : ChildBeans, IBulkChangeBOMs
    {
        public BulkChangeBOMs(bool master) : base(master)
        {
        }

        public BulkChangeBOMs(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeBOMs(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }



        /// <summary>
        /// foreach yields IBulkChangeBOMs rows because this wraps the collection in ChildBeansEnum
        /// typed to the interface; the non-generic version forwards here.
        /// </summary>
        public IEnumerator<IBulkChangeBOMs> GetEnumerator() => new ChildBeansEnum<IBulkChangeBOMs>(this);
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// A row with a null or empty U_ItemCode counts as unfilled, whatever its other fields
        /// hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_ItemCode);

        }



        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }

        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }

        /// <summary>
        /// Object and LogInst have no setter, so they are read-only through this type.
        /// </summary>
        public string Object { get => FieldDictionary["Object"].Value; }

        public int LogInst { get => FieldDictionary["LogInst"].Value; }

        public string U_BOMCode { get => FieldDictionary["U_BOMCode"].Value; set => FieldDictionary["U_BOMCode"].Value = value; }

        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }

        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }

        public YesNoType U_Selected { get => FieldDictionary["U_Selected"].Value; set => FieldDictionary["U_Selected"].Value = value; }

        public YesNoType U_NewRevision { get => FieldDictionary["U_NewRevision"].Value; set => FieldDictionary["U_NewRevision"].Value = value; }

        public string U_NewRevCode { get => FieldDictionary["U_NewRevCode"].Value; set => FieldDictionary["U_NewRevCode"].Value = value; }

        public ItemDetails.RevisionStatus U_NewRevStatus { get => FieldDictionary["U_NewRevStatus"].Value; set => FieldDictionary["U_NewRevStatus"].Value = value; }

        /// <summary>
        /// The item name is looked up again on every read from the current Token and U_ItemCode,
        /// not kept in FieldDictionary.
        /// </summary>
        public string DS_ItemName => ItemUtils.GetItemName(Token, U_ItemCode);
    }
}
