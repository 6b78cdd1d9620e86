/*
 * Holds one bulk step's type, execution mode, timing and scope, plus the handler called with a
 * bean, the entities, a database connection and a flag.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    internal class BulkTransactionAction
    {
        public string Type;
        public ExecuteAtionType ExecutionMode { get; set; }
        public MomentOfExecution ExecuteWhen { get; set; }
        public ScopeofChangeType ChangeType { get; set; }
        internal Action<IUDOBean, IEnumerable<BulkEntity>, DbConnection, bool> Handle { get; set; }
    }
}
