/*
 * Restriction kinds for items, transactions, units of measure and batches, each starting at None =
 * 0, and one error-reason enum that maps every restriction onto its own number.
 */
namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums
{
    public enum ItemRestrictions
    {
        None,

        SpecificItem,

        SingleItemOnly,

        SpecificItemGroup,

        SingleItemGroupOnly
    }

    public enum TransactionRestrictions
    {
        None,

        AllTransactions,

        InboundTransactions,

        OutboundTransactions,

        AllExceptInventoryTransferAndCountingTransactions
    }

    public enum UomRestrictions
    {
        None,

        SpecificUom,

        SingleUomOnly,

        SpecificUomGroup,

        SingleUomGroupOnly
    }

    public enum BatchRestrictions
    {
        None,

        SingleBatch
    }

    /// <summary>
    /// Reasons offset each restriction value by a band: item values unchanged (1 to 4), transaction
    /// values plus 10 (11 to 14), UoM values plus 20 (21 to 24). For example
    /// TransactionRestrictions.InboundTransactions is 2, so its reason is 12. Bands stay apart only
    /// while every group keeps its values below 10.
    /// </summary>
    public enum BinLocationErrorReasons
    {
        None,

        ItemRestrictionsSpecificItem = (int)ItemRestrictions.SpecificItem,

        ItemRestrictionsSingleItemOnly = (int)ItemRestrictions.SingleItemOnly,

        ItemRestrictionsSpecificItemGroup = (int)ItemRestrictions.SpecificItemGroup,

        ItemRestrictionsSingleItemGroupOnly = (int)ItemRestrictions.SingleItemGroupOnly,

        TransactionRestrictionsAllTransactions = (int)TransactionRestrictions.AllTransactions + 10,

        TransactionRestrictionsInboundTransactions = (int)TransactionRestrictions.InboundTransactions + 10,

        TransactionRestrictionsOutboundTransactions = (int)TransactionRestrictions.OutboundTransactions + 10,

        TransactionRestrictionsAllExceptInventoryTransferAndCountingTransactions = (int)TransactionRestrictions.AllExceptInventoryTransferAndCountingTransactions + 10,

        UomRestrictionsSpecificUom = (int)UomRestrictions.SpecificUom + 20,

        UomRestrictionsSingleUomOnly = (int)UomRestrictions.SingleUomOnly + 20,

        UomRestrictionsSpecificUomGroup = (int)UomRestrictions.SpecificUomGroup + 20,

        UomRestrictionsSingleUomGroupOnly = (int)UomRestrictions.SingleUomGroupOnly + 20,

        /// <summary>
        /// Fixed at 31 rather than derived from BatchRestrictions.SingleBatch (1), so changing that
        /// enum leaves this value where it is.
        /// </summary>
        BinLocationErrorReasonsSingleBatch = 31,

        MinQuantity = 41,

        MaxQuantity = 42
    }
}
