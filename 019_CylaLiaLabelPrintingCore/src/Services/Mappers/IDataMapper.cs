/*
 * Adds, updates (all columns or named ones), deletes and loads BaseTR entities, fetching one or
 * many through an IParameterList. AssignAConnection sets the IConnection it works over, and
 * GetConnection returns it. Mappers are cloneable and disposable, and GetLatestId returns an id as
 * an object.
 */
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Connections;


namespace CylaLia.LabelPrinting.Core.Services.Mappers
{
    public interface IDataMapper : ICloneable, IDisposable
    {
        void Add<T>(T entity) where T:  BaseTR;
        void Update<T>(T entity) where T : BaseTR;
        void Update<T>(T entity, string columns) where T : BaseTR;
        void Delete<T>(T entity) where T : BaseTR;
        T GetObject<T>(IParameterList parameters) where T : BaseTR;
        IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR;
        IConnection GetConnection();
        bool AutoDisconnect { get; }
        object GetLatestId();
        void AssignAConnection(IConnection connection);
    }
}
