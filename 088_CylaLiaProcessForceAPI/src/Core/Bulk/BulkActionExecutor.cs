/*
 * Runs the bulk transaction handlers for one moment of execution over a batch of entities.
 * Handlers come from the first entity's Udo and are filtered by ExecuteWhen. Each handler picks
 * entities by change type and is called once for that set or once per entity, always receiving the
 * whole picked set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    internal class BulkActionExecutor
    {
        public static void Execute(MomentOfExecution when, List<BulkEntity> store, DbConnection connection, bool sucess)
        {
            if (store.Any())
            {
                // The whole batch uses its first entity's handlers; if that Udo is not a UDOBean
                // or has no handlers, nothing runs.
                var handlers = (store.First().Udo as UDOBean)?.BulkActonHanlders;
                if (handlers != null)
                {
                    var _when = when;
                    BulkTransactionAction[] actions = handlers.Where(p => p.ExecuteWhen == _when).ToArray();

                    foreach (BulkTransactionAction action in actions)
                    {
                        // All matches every entity, while Add and Update match only entities with
                        // that change type. This lazy query re-runs on each Any, First and loop.
                        IEnumerable<BulkEntity> dataToProcess = store.Where(p =>
                            (action.ChangeType == ScopeofChangeType.All) ||
                            ((p.TypeOfChange == UDOBean.SupporteMethod.Add && action.ChangeType == ScopeofChangeType.Add) ||
                            (p.TypeOfChange == UDOBean.SupporteMethod.Update && action.ChangeType == ScopeofChangeType.Update)));

                        if (dataToProcess.Any())
                        {
                            if (action.ExecutionMode == ExecuteAtionType.Once)
                            {
                                action.Handle(dataToProcess.First().Udo, dataToProcess, connection, sucess);
                            }
                            else
                            {
                                // Each call still gets the full filtered set, not just this
                                // entity.
                                foreach (var entity in dataToProcess)
                                    action.Handle(entity.Udo, dataToProcess, connection, sucess);
                            }
                        }
                    }
                }
            }
        }
    }
}
