/*
 * Lists two rate choices, ierFromInovice (0) and ierCurrentRate (1); the zero default is
 * ierFromInovice.
 */
namespace CylaLia.BaseLayer.DI {
    public enum ExchangeRateSelectEnum {
        ierFromInovice = 0,
        ierCurrentRate=1
    }
}
