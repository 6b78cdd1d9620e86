/*
 * Child rows of an inventory counting header that set what is counted: item code range, item
 * group, warehouse, bin range and string flags. Each constructor passes its arguments straight to
 * ChildBeans, so building the rows standalone, as master, as a copy or under a master bean is
 * handled there. Enumeration wraps the collection in ChildBeansEnum and yields rows typed as
 * IInventoryCountingItemDefinition. Each property maps to one FieldDictionary entry named after
 * its column. Object and LogInst have no setter.
 */
using CylaLia.Core2.Beans;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    public class InventoryCountingItemDefinition : ChildBeans, IInventoryCountingItemDefinition
    {

        public InventoryCountingItemDefinition() : base() { }

        public InventoryCountingItemDefinition(bool master) : base(master) { }

        public InventoryCountingItemDefinition(ChildBeans childBeans) : base(childBeans) { }

        public InventoryCountingItemDefinition(bool master, IUDOBean masterBean) : base(master, masterBean) { }

        public IEnumerator<IInventoryCountingItemDefinition> GetEnumerator()
        {
            return new ChildBeansEnum<IInventoryCountingItemDefinition>(this);
        }

        /// <summary>
        /// The non-generic enumerator returns the typed one, so both kinds of foreach go through
        /// ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A row counts as filled if any of item code from, item code to or warehouse is non-empty,
        /// or the item group is non-zero. Bin range and flags are ignored: a row with only
        /// U_BinCodeFrom set returns false. IsNullOrEmpty lets a whitespace-only code such as " "
        /// count as filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(this.U_ItemCodeFrom) || !String.IsNullOrEmpty(this.U_ItemCodeTo) || this.U_ItmsGrpCod != 0 || !String.IsNullOrEmpty(this.U_WhsCode);

        }

        
        public string Code
        {
            get { return this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }

        
        public int LineId
        {
            get { return this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }

        
        /// <summary>
        /// Object and LogInst are read-only here, so their values come only from the field store.
        /// </summary>
        public string Object
        {
            get { return this.FieldDictionary["Object"].Value; }
        }

        
        public int LogInst
        {
            get { return this.FieldDictionary["LogInst"].Value; }
        }

        
        public string U_ItemCodeFrom
        {
            get { return this.FieldDictionary["U_ItemCodeFrom"].Value; }
            set { this.FieldDictionary["U_ItemCodeFrom"].Value = value; }
        }

        
        public string U_ItemCodeTo
        {
            get { return this.FieldDictionary["U_ItemCodeTo"].Value; }
            set { this.FieldDictionary["U_ItemCodeTo"].Value = value; }
        }

        
        /// <summary>
        /// IsRowFilled treats group 0 as not set, so a row holding only group 0 is not filled.
        /// </summary>
        public int U_ItmsGrpCod
        {
            get { return this.FieldDictionary["U_ItmsGrpCod"].Value; }
            set { this.FieldDictionary["U_ItmsGrpCod"].Value = value; }
        }

        
        public string U_WhsCode
        {
            get { return this.FieldDictionary["U_WhsCode"].Value; }
            set { this.FieldDictionary["U_WhsCode"].Value = value; }
        }

        
        public string U_BinCodeFrom
        {
            get { return this.FieldDictionary["U_BinCodeFrom"].Value; }
            set { this.FieldDictionary["U_BinCodeFrom"].Value = value; }
        }

        
        public string U_BinCodeTo
        {
            get { return this.FieldDictionary["U_BinCodeTo"].Value; }
            set { this.FieldDictionary["U_BinCodeTo"].Value = value; }
        }

        
        /// <summary>
        /// The flag columns are held as strings and are not checked by IsRowFilled.
        /// </summary>
        public string U_ExcludeWithZeroQ
        {
            get { return this.FieldDictionary["U_ExcludeWithZeroQ"].Value; }
            set { this.FieldDictionary["U_ExcludeWithZeroQ"].Value = value; }
        }

        
        public string U_FreezeItem
        {
            get { return this.FieldDictionary["U_FreezeItem"].Value; }
            set { this.FieldDictionary["U_FreezeItem"].Value = value; }
        }

        
        public string U_Deleted
        {
            get { return this.FieldDictionary["U_Deleted"].Value; }
            set { this.FieldDictionary["U_Deleted"].Value = value; }
        }
    }
}
