/*
 * Authorization levels carry ordered values (0, 50, 100); TransactionType separates receipts from
 * issues.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    public enum AuthorizationType
    {
        Full = 100,
        ReadOnly = 50,
        NoAuthorization = 0
    }

    public enum TransactionType
    {
        GoodsReceipt,
        GoodsIssue
    }
}
