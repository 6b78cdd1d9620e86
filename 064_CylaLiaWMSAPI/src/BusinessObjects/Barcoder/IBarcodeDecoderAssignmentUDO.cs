namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Links a barcode decoder to a WMS transaction and form, with an optional condition.
    /// </summary>
    public interface IBarcodeDecoderAssignmentUDO : IUDOBean
    {
        #region UDO properties
        /// <summary>
        //// U_Code
        /// </summary>
        string Code { get; set; }
        /// <summary>
        //// U_OrderId
        /// </summary>
        int OrderId { get; set; }
        /// <summary>
        //// U_WMSTransaction 
        /// </summary>
        string WMSTransaction { get; set; }
        /// <summary>
        //// U_WMSFormId
        /// </summary>
        string WMSFormId { get; set; }
        /// <summary>
        //// U_Condition
        /// </summary>
        string Condition { get; set; }
        /// <summary>
        //// U_BarcodeDecoderCode
        /// </summary>
        string BarcodeDecoderCode { get; set; }
        #endregion
    }
}
