using Newtonsoft.Json;
using System;
using System.Dynamic;

namespace CylaLia.AppEngine.Base.Infrastructure.Http
{
    /// <summary>
    /// Kind of change recorded for an object within a batch.
    /// </summary>
    public enum eOperationType
	{
		Update,
		Add,
		Delete
	}
	public delegate void BatchOperationDelegate(Object obj);
}
