/*
 * Looks up an account's name or format code in the OACT table by account code, and exposes a Code
 * property whose changes notify CodeChanged subscribers. A null or empty code returns an empty
 * string without querying.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting

{
    internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {        
        private string GetAccountName(dynamic accountCode)
        {
            return string.IsNullOrEmpty(accountCode) ? string.Empty : QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "AcctName", "AcctCode", accountCode.ToString());
        }

        private string GetFormatCode(dynamic accountCode)
        {
            return string.IsNullOrEmpty(accountCode) ? string.Empty : QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "FormatCode", "AcctCode", accountCode.ToString());
        }
        public event EventHandler CodeChanged
        {
            add
            {
                // Subscribes without a lock: combine onto a snapshot and swap only if agcl still
                // holds that snapshot, otherwise retry with the newer value another thread stored.
                EventHandler current = agcl;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref agcl, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                // Same retry loop as add, so concurrent subscribes and unsubscribes are not lost.
                EventHandler current = agcl;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref agcl, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }
        public string Code {
            get
            {
                return _code;
            }
            set
            {
                // Handlers fire only on a real change and only while RaiseEvents is set;
                // reassigning the same value does nothing.
                if(_code != value)
                {
                    _code = value;
                    if (agcl != null && RaiseEvents)
                    {
                        agcl.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
