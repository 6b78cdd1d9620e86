/*
 * Payments object: incoming payments 0 or outgoing payments 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPaymentsObjectType
    {
        bopot_IncomingPayments = 0,
        bopot_OutgoingPayments = 1,
    }
}
