/*
 * Two enums of receiving bin options.
 */
namespace CylaLia.BaseLayer.DI
{
    #region Enums

    public enum ReceivingBinLocationsMethodEnum : int
    {
        rblmBinLocationCodeOrder = 0,
        rblmAlternativeSortCodeOrder = 1,
    }
    public enum ReceivingUpToMethodEnum : int
    {
        rutmMaximumQty = 0,
        rutmMaximumWeight = 1,
        /// <summary>
        /// The combined case has its own code, 2, because these are not flags: 0 | 1 yields 1,
        /// which is rutmMaximumWeight.
        /// </summary>
        rutmBothMaxQtyAndWeight = 2,
    }
    #endregion
}
