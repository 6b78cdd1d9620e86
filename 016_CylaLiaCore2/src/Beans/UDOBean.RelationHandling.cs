/*
 * Keeps header values copied into the linked fields of child beans, and ties the bean to the
 * transaction context of its token. When a header property in the relation list changes, every
 * line of each related child collection receives the new value. RegisterTransaction must run while
 * the token is in a transaction; otherwise it returns false and subscribes nothing.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Connection;
using CylaLia.Core2.Exceptions;
using NLog;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        #region headerLinkProperty

        /// <summary>
        /// Searches every relation for child field names mapped to this header property and pairs
        /// each with its relation key. For example, a relation "Lines" holding {"DocNo": "No"}
        /// turns header "No" into ("Lines", "DocNo"). Several fields mapped to one property give
        /// several pairs; no match gives an empty list.
        /// </summary>
        private List<KeyValuePair<string, string>> GetRelationRepresentation(string headerPropertyName)
        {
            string propertyName = headerPropertyName;
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();

            foreach (KeyValuePair<string, Dictionary<string, string>> dict in udoinformation.RelationInformations)
            {
                IEnumerable<string> keys = dict.Value.Where(p => p.Value == propertyName).Select(p => p.Key);

                foreach (string key in keys)
                {
                    results.Add(new KeyValuePair<string, string>(dict.Key, key));
                }
            }
            return results;
        }

        /// <summary>
        /// Properties not in RelationHeaderPrpertyList are ignored. For each pair, ChildDictionary
        /// turns the relation key into the index of the collection in Childs.
        /// </summary>
        protected void RelationHandling(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (RelationHeaderPrpertyList.Contains(eventArgs.PropertyName))
            {
                List<KeyValuePair<string, string>> representationList = GetRelationRepresentation(eventArgs.PropertyName);
                foreach (KeyValuePair<string, string> dict in representationList)
                {
                    ChildBeans childBean = Childs[ChildDictionary[dict.Key]];
                    for (int i = 0; i < childBean.Count; i++)
                    {
                        // Every line is visited, so the cursor is left on the last line. An empty
                        // collection gets no writes.
                        childBean.SetCurrentLine(i);
                        ((object)childBean.CurrentChild as ChildBeans).FieldDictionary[dict.Value].Value = eventArgs.Field.Value;
                    }
                }
            }
        }

        #endregion headerLinkProperty

        #region Transactions

        /// <summary>
        /// The handlers stay subscribed until the failure or before-commit callbacks remove them.
        /// </summary>
        internal bool RegisterTransaction()
        {
            if (ConnectionHolder.InTransaction(Token))
            {
                TransactiionContext transactionContext = TransactionManager.GetTransactionContext(Token);
                transactionContext.BeforeCommitTransaction +=
                    new TransactionNotifyDelegate(ConnectionHolder_BeforeCommitTransaction);
                transactionContext.TransactionClosed +=
                    new TransactionNotifyDelegate(ConnectionHolder_TransactionClosed);
                transactionContext.NotifyOnFailTransaction +=
                    new TransactionNotifyDelegate(ConnectionHolder_NotifyOnFailTransaction);
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure all three subscriptions are dropped. Removing a new delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        private void ConnectionHolder_NotifyOnFailTransaction(string Token,
            TransactionNotifyEventArgs eventargs)
        {
            TransactiionContext transactionContext = TransactionManager.GetTransactionContext(Token);
            transactionContext.BeforeCommitTransaction -=
                new TransactionNotifyDelegate(ConnectionHolder_BeforeCommitTransaction);
            transactionContext.TransactionClosed -=
                new TransactionNotifyDelegate(ConnectionHolder_TransactionClosed);
            transactionContext.NotifyOnFailTransaction -=
                new TransactionNotifyDelegate(ConnectionHolder_NotifyOnFailTransaction);
        }

        private void ConnectionHolder_BeforeCommitTransaction(string token,
            TransactionNotifyEventArgs eventargs)
        {
            // Notifications for other tokens are ignored and leave the subscription in place.
            if (Token != token)
                return;
            try
            {
                OnBeforeCommitTransaction(eventargs);
            }
            finally
            {
                // This runs in finally, so the subscription is removed even if
                // OnBeforeCommitTransaction throws.
                TransactiionContext transactionContext = TransactionManager.GetTransactionContext(Token);
                transactionContext.BeforeCommitTransaction -=
                    new TransactionNotifyDelegate(ConnectionHolder_BeforeCommitTransaction);
            }
        }
        #endregion
    }
}
