/*
 * Runs one of two callbacks when the transaction context found by token through TransactionManager
 * raises TransactionClosed, then unsubscribes itself.
 */
namespace CylaLia.Core.Connection.Transaction
{
    public class TransactionClosedInvoker
    {
        private readonly string Token;

        [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = true, AttributePriority = 2)]
        public TransactionClosedInvoker(string _token, System.Action sucess, System.Action fail)
        {
            Token = _token;
            InvokeOnFail = fail;
            InvokeOnSucess = sucess;
            BaseLayer.Connection.Transactions.TransactionManager.GetTransactionContext(Token).TransactionClosed += Hanlde;
        }
        System.Action InvokeOnSucess { get; set; }
        System.Action InvokeOnFail { get; set; }

        [PostSharp.Patterns.Diagnostics.Log("detailed")]
        internal void Hanlde(string Token, BaseLayer.Connection.Transactions.TransactionNotifyEventArgs eventargs)
        {
            try
            {
                // The Success flag on the event args picks the callback, and a null callback is
                // skipped.
                if (eventargs.Success)
                {
                    InvokeOnSucess?.Invoke();
                }
                else
                {
                    InvokeOnFail?.Invoke();
                }
            }
            finally
            {
                // This runs even if a callback throws, and it finds the context by the token
                // passed with the event, not by the stored field.
                CylaLia.BaseLayer.Connection.Transactions.TransactionManager.GetTransactionContext(Token).TransactionClosed -= Hanlde;
            }
        }
    }
}
