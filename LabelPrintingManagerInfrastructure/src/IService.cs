using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The data access both the service database's service (095) and the SAP company's service (022) give:
    /// business models of a table read and written through the service's own IDbService.
    /// </summary>
    public interface IService
    {
        IDbService PassDbService();
        T GetItem<T, K>(IParameterList pars) where T : BaseModel<K> where K : BaseTR;
        IEnumerable<T> GetItems<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR;
        IEnumerable<T> GetItemsRs<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR;
        IAsyncResult BeginGetItems<T, K>(AsyncCallback callback, object userState = null) where T : BaseModel<K> where K : BaseTR;
        IAsyncResult BeginGetRawItems<T, K>(AsyncCallback callback, object userState = null) where T : BaseModel<K> where K : BaseTR;
        IEnumerable<T> EndGetItems<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR;
        IAsyncResult BeginOperation<T, K>(TransactionType type, T bmodel, AsyncCallback callback, object userState = null) where T : BaseModel<K> where K : BaseTR;
        T EndOperation<T, K>(IAsyncResult asyncResult) where T : BaseModel<K> where K : BaseTR;
        bool BeginRawOperation<T, K>(TransactionType type, T bmodel) where T : BaseModel<K> where K : BaseTR;
    }

    /// <summary>
    /// The service database's data (095's DatabaseService): cached business models of its tables.
    /// </summary>
    public interface IDatabaseService : IService
    {
        IAsyncResult BeginGetItemsWithParameters<T, K>(IParameterList parameters, AsyncCallback callback, object userState = null) where T : BaseModel<K> where K : BaseTR;
        IAsyncResult BeginGetOperation<T, K>(IParameterList pars, AsyncCallback callback, object userState = null) where T : BaseModel<K> where K : BaseTR;
        IEnumerable<T> GetRawItems<T, K>() where T : BaseModel<K> where K : BaseTR;
        IDbService CloneDbService();
    }
}
