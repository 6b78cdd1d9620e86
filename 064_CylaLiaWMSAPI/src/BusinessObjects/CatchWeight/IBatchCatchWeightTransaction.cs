namespace CylaLia.WMS.API.BusinessObjects.CatchWeight
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Catch weight movement of a batch, tied to a box and a base document line.
    /// </summary>
    public interface IBatchCatchWeightTransaction : IUDOBean
    {
        #region UDO properties
        /// <summary>
        //// U_Code
        /// </summary>
        string Code { get; set; }

        /// <summary>
        //// U_DocEntry
        /// </summary>
        int DocEntry { get; }

        /// <summary>
        //// U_BoxDocEntry
        /// </summary>
        int U_BoxDocEntry { get; set; }

        /// <summary>
        //// U_BaseDocEntry
        /// </summary>
        int U_BaseDocEntry { get; set; }

        /// <summary>
        //// U_BaseLineNum
        /// </summary>
        int U_BaseLineNum { get; set; }

        /// <summary>
        //// U_BaseDocType
        /// </summary>
        string U_BaseDocType { get; set; }

        /// <summary>
        //// U_ItemCode
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        //// U_WhsCode
        /// </summary>
        string U_WhsCode { get; set; }

        /// <summary>
        //// U_DistNumber
        /// </summary>
        string U_DistNumber { get; set; }

        /// <summary>
        //// U_Quantity
        /// </summary>
        double U_Quantity { get; set; }

        /// <summary>
        //// U_Status
        /// </summary>
        int U_Status { get; set; }

        #endregion
    }
}
