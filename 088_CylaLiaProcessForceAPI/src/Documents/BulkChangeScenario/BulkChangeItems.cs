/*
 * Holds one row of a bulk-change list as a child record that extends the bill-of-materials item
 * row. Every column property reads and writes an entry of the inherited FieldDictionary under its
 * own field name and casts the stored value on read. Enumerating the collection yields the rows
 * typed as IBulkChangeItems. DS_NewItemName is the only column not stored; it is looked up from
 * U_BCNewItemCode when read.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [Log("extreeme")]
    internal class BulkChangeItems : BillOfMaterials.BillOfMaterialItems, IBulkChangeItems
    {
          public BulkChangeItems(bool master) : base(master)
        {
        }
        public BulkChangeItems(Core.ChildBeans childBeans) : base(childBeans)
        {
        }
        public BulkChangeItems(bool master, Core.IUDOBean masterBean) : base(master,masterBean)
        {

        }
        /// <summary>
        /// Hides the base enumerator so that foreach gives IBulkChangeItems rows, produced by
        /// ChildBeansEnum over this collection.
        /// </summary>
        public new IEnumerator<IBulkChangeItems> GetEnumerator()
        {
            return new Core.ChildBeansEnum<IBulkChangeItems>(this);
        }  
        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both interfaces walk the same
        /// rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// A row counts as filled only when U_ItemCode is neither null nor empty; the other columns
        /// are not checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_ItemCode);           
        }
        /// <summary>
        /// Overrides the base hook with no work, so creating a row adds no child records of its
        /// own.
        /// </summary>
        public override void InitChild()
        {
        }
        #region columns
        /// <summary>
        /// Hides the base member of the same name. Reading unboxes the stored value, so a null
        /// entry throws instead of giving a default value.
        /// </summary>
        public new Enumerators.ManufacturingComponentType U_BCComponentType
        {
            get { return (Enumerators.ManufacturingComponentType)FieldDictionary["U_BCComponentType"].Value; }
            set { FieldDictionary["U_BCComponentType"].Value = value; }
        }
        /// <summary>
        /// A null or non-int value in the entry throws on read.
        /// </summary>
        public int U_BCBaseLineNum
        {
            get { return (int)FieldDictionary["U_BCBaseLineNum"].Value; }
            set { FieldDictionary["U_BCBaseLineNum"].Value = value; }
        }
        public string U_BCBOMCode
        {
            get { return (string)FieldDictionary["U_BCBOMCode"].Value; }
            set { FieldDictionary["U_BCBOMCode"].Value = value; }
        }
        public string U_BCBOMItemCode
        {
            get { return (string)FieldDictionary["U_BCBOMItemCode"].Value; }
            set { FieldDictionary["U_BCBOMItemCode"].Value = value; }
        }
        public string U_BCBOMRevision
        {
            get { return (string)FieldDictionary["U_BCBOMRevision"].Value; }
            set { FieldDictionary["U_BCBOMRevision"].Value = value; }
        }
        public string U_BCNewItemCode
        {
            get { return (string)FieldDictionary["U_BCNewItemCode"].Value; }
            set { FieldDictionary["U_BCNewItemCode"].Value = value; }
        }
        public string U_BCNewRevision
        {
            get { return (string)FieldDictionary["U_BCNewRevision"].Value; }
            set { FieldDictionary["U_BCNewRevision"].Value = value; }
        }
        /// <summary>
        /// Computed on every read from Token and U_BCNewItemCode; it has no setter and no
        /// dictionary entry.
        /// </summary>
        public string DS_NewItemName
        {
            get { return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_BCNewItemCode); }
        }
        public Enumerators.YesNoType U_BCSelected
        {
            get { return (Enumerators.YesNoType)FieldDictionary["U_BCSelected"].Value; }
            set { FieldDictionary["U_BCSelected"].Value = value; }
        }
        public Enumerators.YesNoType U_BCIsNew
        {
            get { return (Enumerators.YesNoType)FieldDictionary["U_BCIsNew"].Value; }
            set { FieldDictionary["U_BCIsNew"].Value = value; }
        }
        public Enumerators.YesNoType U_BCToDelete
        {
            get { return (Enumerators.YesNoType)FieldDictionary["U_BCToDelete"].Value; }
            set { FieldDictionary["U_BCToDelete"].Value = value; }
        }
        /// <summary>
        /// String columns cast with a plain cast, so a null entry reads back as null.
        /// </summary>
        public string U_BCChangedFields
        {
            get { return (string)FieldDictionary["U_BCChangedFields"].Value; }
            set { FieldDictionary["U_BCChangedFields"].Value = value; }
        }
        #endregion columns
    }
}
