/*
 * Contract for sharing objects among the requests of one OData batch change set and deferring
 * writes until the set is executed. All state is keyed by batch id and change-set id.
 */
using System;
using System.Dynamic;

namespace CylaLia.AppEngine.Base.Infrastructure.Http
{
    public interface IBatchObjectHandler
    {
        T GetObjectByKey<T>(Guid batchId, Guid changeSetId, Object key);
        void RegisterObject<T>(Guid batchId, Guid changeSetId, Object key, T obj);
        void RegisterObject<T>(Guid batchId, Guid changeSetId, Object key, T obj, eOperationType operationType, BatchOperationDelegate operationDelegate);
        void ClearChangeSet(Guid batchId, Guid changeSetId);
        void ExecuteOperations(Guid batchId, Guid changeSetId);
    }
}
