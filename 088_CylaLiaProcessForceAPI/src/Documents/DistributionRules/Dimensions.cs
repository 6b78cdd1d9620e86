/*
 * Keeps, per instance, five dimension descriptors keyed 1 to 5 and bound to the columns U_OcrCode
 * through U_OcrCode5. It also keeps a separate descriptor for the combined distribution-rules
 * column and the UID of a header data source. The token constructor reads the ODIM table and
 * writes each row's active flag and description onto the descriptor with the matching key. Clone
 * builds a fresh set of descriptors and copies just those two values across.
 */
using System.Collections.Generic;
using SAPbobsCOM;
using CylaLia.Core.DI.Database;


namespace CylaLia.ProcessForce.API.Documents.DistributionRules
{
    internal class Dimensions : IDimensions
    {
        #region Variables

        #region Dimension

        private readonly int dimensionNumber = DistributionRules.DimensionsNumber;
        public int DimensionNumber
        {
            get
            {
                return this.dimensionNumber;
            }
        }

        private bool matrixstyle = true;
        public bool MatixStyle
        {
            get
            {
                return this.matrixstyle;
            }
            set
            {
                this.matrixstyle = value;
            }
        }

        /// <summary>
        /// Built by an instance initializer, so every Dimensions object, including one made by
        /// Clone, gets its own five Dimension objects rather than sharing them.
        /// </summary>
        private readonly Dictionary<int, IDimension> dimensions = new Dictionary<int, IDimension>()
                                                                                   {
                                                                                       {1, new Dimension("U_OcrCode", "U_OcrCode", "Dimension 1", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors)},
                                                                                       {2, new Dimension("U_OcrCode2", "U_OcrCode2", "Dimension 2", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors)},
                                                                                       {3, new Dimension("U_OcrCode3", "U_OcrCode3", "Dimension 3", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors)},
                                                                                       {4, new Dimension("U_OcrCode4", "U_OcrCode4", "Dimension 4", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors)},
                                                                                       {5, new Dimension("U_OcrCode5", "U_OcrCode5", "Dimension 5", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors)}
                                                                                   };
        public Dictionary<int, IDimension> DimensionsList
        {
            get
            {
                return this.dimensions;
            }
        }
        #endregion

        #region UDS

        /// <summary>
        /// Stands apart from the keyed dictionary: it has no table column code and maps to the
        /// matrix column OcrCodeDS.
        /// </summary>
        private IDimension dimension = new Dimension(null, "OcrCodeDS", "Distribution Rules", SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON, SAPbouiCOM.BoLinkedObject.lf_LoadingFactors);
        public IDimension UDSColumn
        {
            get
            {
                return this.dimension;
            }
        }
        private readonly string headerOcrCodesUDSUID = "OcrCodeHDS";
        public string HeaderOcrCodesUDSUID
        {
            get
            {
                return this.headerOcrCodesUDSUID;
            }
        }
        #endregion

        #region Other

        public string GridUid { get; set; }
        #endregion

        #endregion
        #region Methods
        /// <summary>
        /// Used only by Clone. It runs the field initializers but reads nothing from the database,
        /// so each entry starts with the default IsActive and a null Description.
        /// </summary>
        private Dimensions()
        {
        }
        public Dimensions(string Token)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "ODIM";
            queryManager.SetSimpleResultFields(new string[] { "DimCode", "DimActive", "DimDesc" });
            // The recordset is disposed when the block ends, including on the early return below.
            using (CTRecordset oRecSet = queryManager.ExecuteSimpleParameters(Token))
            { 
                int n = oRecSet.RecordCount;
            if (n == 0)
            {
                return;
            }
            for (int i = 0; i < n; i++)
            {
                // DimCode is used directly as the dictionary key, so each code read from ODIM must
                // be one of 1 to 5.
                var dimCode = oRecSet.Fields.Item("DimCode").Value;
                    IDimension dim = dimensions[dimCode] as IDimension;
                    // dim, this local and diz all reference the same dictionary entry, so both
                    // assignments change the stored Dimension. This local also hides the UDS field
                    // named dimension.
                    IDimension dimension = dim;
                    // Only an exact Y marks the dimension active; any other value, such as N,
                    // gives tNO.
                    dimension.IsActive = oRecSet.Fields.Item("DimActive").Value=="Y"?SAPbobsCOM.BoYesNoEnum.tYES : SAPbobsCOM.BoYesNoEnum.tNO;
                    IDimension diz = dim;
                    diz.Description = oRecSet.Fields.Item("DimDesc").Value;
                oRecSet.MoveNext();
                }
            }
        }
        /// <summary>
        /// Copies only IsActive and Description for each key. The clone's matrix column codes,
        /// choose-from-list codes, UDS UIDs, MatixStyle and GridUid keep the values the private
        /// constructor gave them.
        /// </summary>
        public Dimensions Clone()
        {
            Dimensions dimensions = new Dimensions();
            foreach (KeyValuePair<int, IDimension> dimensionKeyValuePair in this.DimensionsList)
            {
                    dimensions.DimensionsList[dimensionKeyValuePair.Key].IsActive = dimensionKeyValuePair.Value.IsActive;
                    dimensions.DimensionsList[dimensionKeyValuePair.Key].Description = dimensionKeyValuePair.Value.Description;
            }
            return dimensions;
        } 
        #endregion
    }
}
