namespace CylaLia.WMS.API.BusinessObjects.DispatchControl
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Check of a dispatched document line: the document quantity against the checked quantity.
    /// </summary>
    public interface IDispatchControl : IUDOBean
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
        //// U_DocBaseEntry
        /// </summary>
        string U_DocBaseEntry { get; set; }

        /// <summary>
        //// U_Header
        /// </summary>
        string U_Header { get; set; }

        /// <summary>
        //// U_Status
        /// </summary>
        string U_Status { get; set; }

        /// <summary>
        //// U_LineNum
        /// </summary>
        string U_LineNum { get; set; }

        /// <summary>
        //// U_Type
        /// </summary>
        string U_Type { get; set; }

        /// <summary>
        //// U_DistNumber
        /// </summary>
        string U_DistNumber { get; set; }

        /// <summary>
        //// U_DocQty
        /// </summary>
        double U_DocQty { get; set; }

        /// <summary>
        //// U_CheckQty
        /// </summary>
        double U_CheckQty { get; set; }

        /// <summary>
        //// U_SUCode
        /// </summary>
        string U_SUCode { get; set; }

        #endregion
    }
}
