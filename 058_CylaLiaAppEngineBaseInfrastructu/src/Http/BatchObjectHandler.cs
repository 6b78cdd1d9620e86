/*
 * Keeps per-change-set state for OData batches. Each batch id and change-set id pair gets a
 * ChangeSet on first use, holding objects registered by key and a queue of deferred delegates.
 * Access to one set is serialized by locking that ChangeSet. ExecuteOperations snapshots and
 * clears the queue under the lock, then runs the delegates outside it, so a delegate may queue new
 * work, which runs only on a later ExecuteOperations call. A set lives until ClearChangeSet
 * removes it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;

namespace CylaLia.AppEngine.Base.Infrastructure.Http
{
    public enum eOperationType
	{
		Update,
		Add,
		Delete
	}
	public delegate void BatchOperationDelegate(Object obj);

	/// <summary>
	/// The objects of each change set of an OData batch, by key, and the writes deferred to the end of the
	/// change set, run in the order they were registered.
	/// </summary>
	internal class BatchObjectHandler : IBatchObjectHandler
	{
		private readonly ConcurrentDictionary<Tuple<Guid, Guid>, ChangeSet> _changeSets = new ConcurrentDictionary<Tuple<Guid, Guid>, ChangeSet>();

		private class ChangeSet
		{
			public readonly Dictionary<object, object> Objects = new Dictionary<object, object>();
			public readonly List<Tuple<object, BatchOperationDelegate>> Operations = new List<Tuple<object, BatchOperationDelegate>>();
		}

		/// <summary>
		/// GetOrAdd creates the set on any access, including a read through GetObjectByKey.
		/// </summary>
		private ChangeSet Get(Guid batchId, Guid changeSetId) => _changeSets.GetOrAdd(Tuple.Create(batchId, changeSetId), _ => new ChangeSet());

		public T GetObjectByKey<T>(Guid batchId, Guid changeSetId, Object key)
		{
			var changeSet = Get(batchId, changeSetId);
			// Returns default(T) when key is null, absent, or mapped to an object that is not a T.
			lock (changeSet)
				return key != null && changeSet.Objects.TryGetValue(key, out var obj) && obj is T typed ? typed : default(T);
		}

		public void RegisterObject<T>(Guid batchId, Guid changeSetId, Object key, T obj)
		{
			var changeSet = Get(batchId, changeSetId);
			lock (changeSet)
				if (key != null) changeSet.Objects[key] = obj;
		}

		public void RegisterObject<T>(Guid batchId, Guid changeSetId, Object key, T obj, eOperationType operationType, BatchOperationDelegate operationDelegate)
		{
			// The object is stored by key, and the delegate is queued even when key is null.
			RegisterObject(batchId, changeSetId, key, obj);
			var changeSet = Get(batchId, changeSetId);
			lock (changeSet)
				changeSet.Operations.Add(Tuple.Create((object)obj, operationDelegate));
		}

		public void ClearChangeSet(Guid batchId, Guid changeSetId) => _changeSets.TryRemove(Tuple.Create(batchId, changeSetId), out _);

		public void ExecuteOperations(Guid batchId, Guid changeSetId)
		{
			// Unlike Get, this does not create a missing set; it just returns.
			if (!_changeSets.TryGetValue(Tuple.Create(batchId, changeSetId), out var changeSet)) return;
			List<Tuple<object, BatchOperationDelegate>> operations;
			lock (changeSet)
			{
				operations = new List<Tuple<object, BatchOperationDelegate>>(changeSet.Operations);
				changeSet.Operations.Clear();
			}
			foreach (var operation in operations)
				operation.Item2?.Invoke(operation.Item1);
		}
	}
}
