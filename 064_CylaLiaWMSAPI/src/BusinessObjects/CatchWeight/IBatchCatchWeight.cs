namespace CylaLia.WMS.API.BusinessObjects.CatchWeight
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Catch weight quantity of one batch of an item in a warehouse.
    /// </summary>
    public interface IBatchCatchWeight : IUDOBean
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
