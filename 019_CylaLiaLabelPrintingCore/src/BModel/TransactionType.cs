namespace CylaLia.LabelPrinting.Core.BModel
{
    public enum TransactionType
    {
        Add,
        Update,
        Delete,
        Print,

        // The names the callers use for the same transactions.
        ADD = Add, UPDATE = Update, REMOVE = Delete, Remove = Delete,
        Insert = Add, OperationAdd = Add, tAdd = Add, Edit = Update, Key = Update, tUpdate = Update, OperationRemove = Delete, tDelete = Delete, tRemove = Delete
    }
}
