namespace CylaLia.LabelPrinting.Core.BModel
{
    public enum TransactionType
    {
        Add,
        Update,
        Delete,
        Print,

        // The names the callers use for the same transactions.
        ADD = Add, UPDATE = Update, REMOVE = Delete, Remove = Delete
    }
}
