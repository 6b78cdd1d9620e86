/*
 * Models an inventory counting header as a master-data bean over table CT_WMS_OINC, with two child
 * collections: item definitions (CT_WMS_INC2) and multiple counters (CT_WMS_INC3). Each field
 * property reads or writes the FieldDictionary entry with the same column name, and the two child
 * properties fetch the current child from Childs by table key. Before an add the header gets a
 * newly generated Code. Before both add and update, child rows flagged U_Deleted "Y" are removed,
 * and only then does the base hook run and decide the result.
 */
using System;
using System.Linq;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    public class InventoryCountingHeader :  CylaLia.Core2.Beans.UDOBean , IInventoryCountingHeader
    {
        public InventoryCountingHeader()
        {
            UDOCode = "CT_WMS_OINC";
            TableName = "CT_WMS_OINC";
            DocumentType = CylaLia.Core2.Beans.UDOTypes.MasterData;

            // Childs and ChildDictionary use the same table names as keys, and the ItemDefinitions
            // and MultipleCountersUsers properties look up Childs by those literal keys, so
            // renaming one key means changing all three places.
            Childs = new System.Collections.Generic.Dictionary<string, CylaLia.Core2.Beans.ChildBeans>();

            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            ChildDictionary.Add("CT_WMS_INC2", "CT_WMS_INC2");
            ChildDictionary.Add("CT_WMS_INC3", "CT_WMS_INC3");

            Childs.Add("CT_WMS_INC2", new InventoryCountingItemDefinition(true, this));
            Childs.Add("CT_WMS_INC3", new InventoryCountingMultipleCounters(true, this));
        }
        protected override bool BeforeAdd()
        {
            // The Code is assigned here, before the flagged rows are pruned and before the base
            // hook runs.
            var generator = new CylaLia.Core2.Beans.UDOCodeGeneratorEx(this, false, "Code");
            Code = generator.NextCode();
            RemoveEmployees();
            RemoveItems();
            return base.BeforeAdd();
        }
        /// <summary>
        /// Updates skip code generation and keep the existing Code; only the pruning of flagged
        /// child rows is shared with adds.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            RemoveEmployees();
            RemoveItems();
            return base.BeforeUpdate();
        }
        /// <summary>
        /// Gathers the positions of counter rows marked U_Deleted "Y" and deletes them from highest
        /// to lowest. With rows 1 and 3 flagged, row 3 goes first, then row 1. Deleting row 1 first
        /// would shift the old row 3 to position 2, and the later delete would hit the wrong row.
        /// OrderByDescending reads every position before yielding the first one, so the scan is
        /// finished before any row is deleted.
        /// </summary>
        private void RemoveEmployees()
        {
            foreach (var pos in MultipleCountersUsers.Select((employee, pos) => (employee, pos)).Where(employeeTuple => employeeTuple.employee.U_Deleted == "Y").Select(employeeTuple => employeeTuple.pos).OrderByDescending(pos => pos))
            {
                MultipleCountersUsers.DelRowAtPos(pos);
            }
        }
        /// <summary>
        /// Applies the same descending-position pruning as RemoveEmployees to the item definition
        /// rows.
        /// </summary>
        private void RemoveItems()
        {
            foreach (var pos in ItemDefinitions.Select((item, pos) => (item, pos)).Where(itemTuple => itemTuple.item.U_Deleted == "Y").Select(itemTuple => itemTuple.pos).OrderByDescending(pos => pos))
            {
                ItemDefinitions.DelRowAtPos(pos);
            }
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        /// <summary>
        /// DocEntry through Transfered and UserSign are read-only here, while the date and time
        /// fields can also be set.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;
        public string Canceled => FieldDictionary["Canceled"].Value;
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;
        public string Transfered => FieldDictionary["Transfered"].Value;
        public int UserSign => FieldDictionary["UserSign"].Value;
        public DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set => FieldDictionary["CreateDate"].Value = value; }
        [TimeType] public DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set => FieldDictionary["CreateTime"].Value = value; }
        public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
        [TimeType] public DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        public StatusType U_Status { get => FieldDictionary["U_Status"].Value; set => FieldDictionary["U_Status"].Value = value; }
        public DateTime U_CountDate { get => FieldDictionary["U_CountDate"].Value; set => FieldDictionary["U_CountDate"].Value = value; }
        [TimeType] public DateTime U_CountTime { get => FieldDictionary["U_CountTime"].Value; set => FieldDictionary["U_CountTime"].Value = value; }
        public string U_MultiCounters { get => FieldDictionary["U_MultiCounters"].Value; set => FieldDictionary["U_MultiCounters"].Value = value; }
        public int U_DefaultEmployee { get => FieldDictionary["U_DefaultEmployee"].Value; set => FieldDictionary["U_DefaultEmployee"].Value = value; }
        public string U_DefEmployeeName { get => FieldDictionary["U_DefEmployeeName"].Value; set => FieldDictionary["U_DefEmployeeName"].Value = value; }
        public string U_RestrictedAccess { get => FieldDictionary["U_RestrictedAccess"].Value; set => FieldDictionary["U_RestrictedAccess"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }

        /// <summary>
        /// These properties return whatever child is current in Childs. The "as" cast yields null
        /// if that child does not implement the expected interface.
        /// </summary>
        public IInventoryCountingItemDefinition ItemDefinitions { get => Childs["CT_WMS_INC2"].CurrentChild as IInventoryCountingItemDefinition; set => Childs["CT_WMS_INC2"].CurrentChild = value; }
        public IInventoryCountingMultipleCounters MultipleCountersUsers { get => Childs["CT_WMS_INC3"].CurrentChild as IInventoryCountingMultipleCounters; set => Childs["CT_WMS_INC3"].CurrentChild = value; }
    }
}
