/*
 * Abstract read side of a string-keyed store of runtime configuration entries: a subclass fills
 * Entities in RebuildConfiguration, and both read methods hold the read lock of lockSlim,
 * releasing it in finally.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace CylaLia.AppEngine.Base.Infrastructure
{
	public abstract class BaseRuntimeConfiguation<T> : IRuntimeConfigurationRepository<T>
	{
		protected ReaderWriterLockSlim lockSlim;
		protected ConcurrentDictionary<string, T> Entities { get; private set; }

		public abstract void RebuildConfiguration();

		public BaseRuntimeConfiguation()
		{
			this.Entities = new ConcurrentDictionary<string, T>();
			this.lockSlim = new ReaderWriterLockSlim();
		}

		public IEnumerable<T> Get()
		{
			try
			{
				this.lockSlim.EnterReadLock();
				return this.Entities.Values;
			}
			finally
			{
				this.lockSlim.ExitReadLock();
			}
		}

		public T GetConfigurationById(string id)
		{
			T obj;
			try
			{
				this.lockSlim.EnterReadLock();
				// An unknown id leaves obj at default(T), which is null for reference types,
				// instead of throwing.
				this.Entities.TryGetValue(id, out obj);
			}
			finally
			{
				this.lockSlim.ExitReadLock();
			}
			return obj;
		}
	}
}
