namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Barcode decoder header holding its rule lines and variable lines.
    /// </summary>
    public interface IBarcodeDecoderUDO : IUDOBean
    {
        #region UDO properties
        /// <summary>
        //// Code
        /// </summary>
        string Code { get; set; }
        /// <summary>
        //// U_Name
        /// </summary>
        string Name { get; set; }
        /// <summary>
        //// U_Enabled
        /// </summary>
        int Enabled { get; set; }
        /// <summary>
        //// U_UseGs1Decoder
        /// </summary>
        int UseGs1Decoder { get; set; }
        /// <summary>
        //// BarcodeDecoderRulesUDO
        /// </summary>
        IBarcodeDecoderRulesUDO Rules { get; set; }
        /// <summary>
        //// BarcodeDecoderInputVariablesUDO
        /// </summary>
        IBarcodeVariableUDO BarcodeVariables { get; set; }        

        #endregion
    }
}
