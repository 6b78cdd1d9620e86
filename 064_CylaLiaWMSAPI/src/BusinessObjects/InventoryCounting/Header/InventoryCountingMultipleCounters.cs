/*
 * Child rows naming the users who count for an inventory counting header: one U_UserCode per row
 * plus a U_Deleted marker. The constructors and enumerator match the item definition rows and pass
 * through ChildBeans and ChildBeansEnum. Code, LineId, Object and LogInst are read-only here,
 * unlike the item definitions where Code and LineId can be set.
 */
using CylaLia.Core2.Beans;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    public class InventoryCountingMultipleCounters : ChildBeans, IInventoryCountingMultipleCounters
    {

        public InventoryCountingMultipleCounters() : base() { }

        public InventoryCountingMultipleCounters(bool master) : base(master) { }

        public InventoryCountingMultipleCounters(ChildBeans childBeans) : base(childBeans) { }

        public InventoryCountingMultipleCounters(bool master, IUDOBean masterBean) : base(master, masterBean) { }

        public IEnumerator<IInventoryCountingMultipleCounters> GetEnumerator()
        {
            return new ChildBeansEnum<IInventoryCountingMultipleCounters>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Filled only when U_UserCode has a non-whitespace character, so "   " or a row with only
        /// U_Deleted set returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrWhiteSpace(this.U_UserCode);
        }

        
        public string Code
        {
            get { return this.FieldDictionary["Code"].Value; }
        }

        
        public int LineId
        {
            get { return this.FieldDictionary["LineId"].Value; }
        }

        
        public string Object
        {
            get { return this.FieldDictionary["Object"].Value; }
        }

        
        public int LogInst
        {
            get { return this.FieldDictionary["LogInst"].Value; }
        }

        
        public string U_UserCode
        {
            get { return this.FieldDictionary["U_UserCode"].Value; }
            set { this.FieldDictionary["U_UserCode"].Value = value; }
        }

        
        /// <summary>
        /// U_Deleted is a string field and does not affect IsRowFilled.
        /// </summary>
        public string U_Deleted
        {
            get { return this.FieldDictionary["U_Deleted"].Value; }
            set { this.FieldDictionary["U_Deleted"].Value = value; }
        }
    }
}
