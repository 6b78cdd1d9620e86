/*
 * Represents one routing row of a bulk change scenario, stored in the "@PFM_BCR" user-defined
 * table and built on the bill of materials routing row. Each property reads or writes a named
 * entry in the inherited FieldDictionary, so the column names must match the table's fields. Rows
 * enumerate as IBulkChangeRoutings, and a row counts as filled only once it has a routing code.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [DataSource(DataSourceType.UDT)]
    [DbDataSource("@PFM_BCR")]
    internal class BulkChangeRoutings : BillOfMaterialRouting, IBulkChangeRoutings
    {
        public BulkChangeRoutings(bool master) : base(master)
        {
        }


        public BulkChangeRoutings(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeRoutings(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// Read-only here: the BOM and revision codes can be read through this type but not set.
        /// </summary>
        public string U_BomCode
        {
            get { return FieldDictionary["U_BomCode"].Value; }
        }

        public string U_RevCode
        {
            get { return FieldDictionary["U_RevCode"].Value; }
        }

        /// <summary>
        /// Hides the base enumerator so that iterating these rows yields the bulk-change interface
        /// rather than the base routing type.
        /// </summary>
        public new IEnumerator<IBulkChangeRoutings> GetEnumerator()
        {
            return new ChildBeansEnum<IBulkChangeRoutings>(this);
        }

        /// <summary>
        /// Routes non-generic enumeration to the typed enumerator, so both ways of iterating visit
        /// the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// U_RtgCode is inherited from the base routing row; a null or empty code marks the row as
        /// unfilled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_RtgCode);
        }

        /// <summary>
        /// Overrides base initialization with nothing, so the base InitChild logic is not run for
        /// these rows.
        /// </summary>
        public override void InitChild()
        {
        }

        #region BulkChangeChilds

        public int U_BCBaseLineNum
        {
            get { return FieldDictionary["U_BCBaseLineNum"].Value; }
            set { FieldDictionary["U_BCBaseLineNum"].Value = value; }
        }

        public string U_BCBOMCode
        {
            get { return FieldDictionary["U_BCBOMCode"].Value; }
            set { FieldDictionary["U_BCBOMCode"].Value = value; }
        }

        public string U_BCBOMItemCode
        {
            get { return FieldDictionary["U_BCBOMItemCode"].Value; }
            set { FieldDictionary["U_BCBOMItemCode"].Value = value; }
        }

        public string U_BCBOMRevision
        {
            get { return FieldDictionary["U_BCBOMRevision"].Value; }
            set { FieldDictionary["U_BCBOMRevision"].Value = value; }
        }

        public string U_BCNewRtgCode
        {
            get { return FieldDictionary["U_BCNewRtgCode"].Value; }
            set { FieldDictionary["U_BCNewRtgCode"].Value = value; }
        }

        /// <summary>
        /// Looks up the name again on every read, using the current Token; when no new routing code
        /// is set, it returns an empty string without a lookup.
        /// </summary>
        public string DS_NewRoutingName
        {
            get { return string.IsNullOrEmpty(U_BCNewRtgCode) ? string.Empty : Tools.ItemUtils.Technology.GetRoutingName(Token, U_BCNewRtgCode); }
        }

        public Enumerators.YesNoType U_BCSelected
        {
            get { return FieldDictionary["U_BCSelected"].Value; }
            set { FieldDictionary["U_BCSelected"].Value = value; }
        }

        public Enumerators.YesNoType U_BCIsNew
        {
            get { return FieldDictionary["U_BCIsNew"].Value; }
            set { FieldDictionary["U_BCIsNew"].Value = value; }
        }

        public Enumerators.YesNoType U_BCToDelete
        {
            get { return FieldDictionary["U_BCToDelete"].Value; }
            set { FieldDictionary["U_BCToDelete"].Value = value; }
        }
        #endregion
        #region Additional Fields
        public string U_BCChangedFields
        {
            get { return FieldDictionary["U_BCChangedFields"].Value; }
            set { FieldDictionary["U_BCChangedFields"].Value = value; }
        }
        #endregion
    }
}
