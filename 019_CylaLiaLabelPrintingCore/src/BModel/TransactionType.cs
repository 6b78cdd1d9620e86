/*
 * Names the four kinds of transaction: Add, Update, Delete and Print.
 */
namespace CylaLia.LabelPrinting.Core.BModel
{
    public enum TransactionType
    {
        Add,
        Update,
        Delete,
        Print
    }
}
