namespace CylaLia.ProcessForce.API.Tools.MRP
{
    /// <summary>
    /// Priority of a business partner lead time rule (stored in U_Priority): the more specific the
    /// rule, the lower the value, and VendorRuleSelector takes the lowest.
    /// </summary>
    public enum BPLeadTimePriorities
    {
        BPCardCodeBPAddressTransportationCode = 1,
        BPCardCodeBPAddress = 2,
        BPCardCodeTransportationCode = 3,
        BPCardCode = 4,
        BPAddressTransportationCode = 5,
        BPAddress = 6,
        TransportationCode = 7,
        NoBPInfo = 8
    }
}
