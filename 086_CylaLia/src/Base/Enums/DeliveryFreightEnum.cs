/*
 * Freight charging choices for deliveries: partial freight, full freight on the first delivery
 * only, or full freight every time.
 */
namespace CylaLia.Base.Enums
{
    using System.ComponentModel;

    public enum DeliveryFreightEnum
    {
        [Description("Partial Freight")]
        PartialFreight = 0,
        [Description("Full freight for first Delivery only")]
        FirstDeliveryOnly = 1,
        [Description("Allways charge full freight")]
        FullFreight = 2,
    }
}
