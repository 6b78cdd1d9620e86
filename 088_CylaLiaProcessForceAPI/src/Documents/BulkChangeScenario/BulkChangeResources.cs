/*
 * Represents the routing-operation resource rows of a bulk change scenario, built on the bill of
 * materials routing resource row with extra bulk change fields added. Every field property reads
 * and writes an entry of the inherited FieldDictionary, keyed by its field name, so each property
 * type must match what that entry holds. Display properties turn stored codes into names through
 * the Technology helpers, using the row's Token. The operation sequence is queried from the
 * database on each read instead of being kept on the row.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    internal class BulkChangeResources : BillOfMaterialRoutingOperationResources,IBulkChangeResources
    {
        public BulkChangeResources(bool master) : base(master)
        {
        }

        public BulkChangeResources(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeResources(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// These two codes are read-only here, unlike the BC fields below, which all have setters.
        /// </summary>
        public string U_BomCode { get => FieldDictionary["U_BomCode"].Value; }
        public string U_RevCode { get => FieldDictionary["U_RevCode"].Value; }
        /// <summary>
        /// The new modifier hides the base enumerator so that iterating these rows yields
        /// IBulkChangeResources; the non-generic path below routes to it, so both kinds of foreach
        /// see the same rows.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<IBulkChangeResources> GetEnumerator() => new ChildBeansEnum<IBulkChangeResources>(this);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// A row counts as filled once it has a resource code or an operation code; a row holding
        /// only a routing code counts as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(this.U_RscCode)
                || !string.IsNullOrEmpty(this.U_OprCode);
        }
        public override void InitChild()
        {
           
        }

        #region UDF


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

        public string U_BCNewRscCode
        {
            get { return FieldDictionary["U_BCNewRscCode"].Value; }
            set { FieldDictionary["U_BCNewRscCode"].Value = value; }
        }



        /// <summary>
        /// Each DS_ name property runs a lookup on every read; when its code is empty, for example
        /// a blank U_BCNewRscCode, it returns string.Empty without calling the helper.
        /// </summary>
        public string DS_NewRscName { get { if (string.IsNullOrEmpty(this.U_BCNewRscCode)) return string.Empty; else return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceName(this.Token, this.U_BCNewRscCode); } }
        public string DS_BCRtgName { get { if (string.IsNullOrEmpty(this.U_RtgCode)) return string.Empty; else return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetRoutingName(this.Token, this.U_RtgCode); } }
        public string DS_BCOprName { get { if (string.IsNullOrEmpty(this.U_OprCode)) return string.Empty; else return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetOperationName(this.Token, this.U_OprCode); } }
        public string DS_BCRscName { get { if (string.IsNullOrEmpty(this.U_RscCode)) return string.Empty; else return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceName(this.Token, this.U_RscCode); } }
        public int DS_BCOprSequence
        {
            get
            {
                // Stays 0 when the query finds no row or more than one, so 0 also means the
                // sequence could not be resolved.
                int result = 0;
                // The using blocks release the query manager and the recordset after every read.
                using (var qManager = new QueryManager())
                {
                    qManager.SimpleTableName = "@CT_PF_BOM12";
                    qManager.SetSimpleResultFields("U_OprSequence");
                    qManager.SetSimpleWhereFields("Code", "U_RtgCode", "U_RtgOprCode");

                    // The parameters match the where fields in order: Code takes U_BCBOMCode,
                    // U_RtgCode takes U_RtgCode, and U_RtgOprCode takes U_RtgOprCode.
                    using (var rs = qManager.ExecuteSimpleParameters(this.Token, this.U_BCBOMCode, this.U_RtgCode, this.U_RtgOprCode))
                        if (rs.RecordCount == 1)
                            result = rs.Fields.Item("U_OprSequence").Value;
                }
                return result;
            }
        }

        /// <summary>
        /// The YesNoType flags are stored like the other fields, through FieldDictionary, with no
        /// conversion in this class.
        /// </summary>
        public YesNoType U_BCSelected
        {
            get { return FieldDictionary["U_BCSelected"].Value; }
            set { FieldDictionary["U_BCSelected"].Value = value; }
        }


        public YesNoType U_BCIsNew
        {
            get { return FieldDictionary["U_BCIsNew"].Value; }
            set { FieldDictionary["U_BCIsNew"].Value = value; }
        }


        public YesNoType U_BCToDelete
        {
            get { return FieldDictionary["U_BCToDelete"].Value; }
            set { FieldDictionary["U_BCToDelete"].Value = value; }
        }


        /// <summary>
        /// Held as a single string; nothing in this class parses or builds it.
        /// </summary>
        public string U_BCChangedFields
        {
            get { return FieldDictionary["U_BCChangedFields"].Value; }
            set { FieldDictionary["U_BCChangedFields"].Value = value; }
        }

        #endregion
    }
}
