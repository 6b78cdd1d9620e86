/*
 * Implements IDbService for SAP by passing entity writes and single reads straight to the injected
 * SAPDataMapper. Unlike BaseDBService, it does not connect on demand and checks neither
 * ObjectState nor entity type before Add, Update or Delete. List reads, model reads and column
 * updates throw NotSupportedException, so callers of GetObjectModel or GetObjectModels must use
 * another service.
 */
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Services.Mappers.SAP;

namespace CylaLia.LabelPrinting.API.Services.DbServices
{
    public class SAPDbService : IDbService, ICloneable
    {
        public IDataMapper Transformer { get; set; }

        public IConnection Connection { get; set; }

        /// <summary>
        /// Only the mapper is set here; Connection must be assigned through its property before
        /// Connect, IsConnected or any transaction method, since they all dereference it.
        /// </summary>
        public SAPDbService(SAPDataMapper sapDataMapper)
        {
            Transformer = sapDataMapper;
        }

        /// <summary>
        /// Calls Connection.Connect every time, with no IsConnected check like the one
        /// BaseDBService makes.
        /// </summary>
        public void Connect()
        {
            Connection.Connect();
        }

        public void Disconnect()
        {
            Connection.Disconnect();
        }

        public bool IsConnected()
        {
            return Connection.IsConnected();
        }

        public void BeginTransaction()
        {
            Connection.StartTransaction();
        }

        public bool InTransaction()
        {
            return Connection.InTransaction();
        }

        public void Commit()
        {
            Connection.CommitTransaction();
        }

        public void Rollback()
        {
            Connection.Rollback();
        }

        /// <summary>
        /// No ObjectState or entity type check happens here; the mapper receives the entity as
        /// given.
        /// </summary>
        public void Add<T>(T tr) where T : BaseTR
        {
            Transformer.Add(tr);
        }

        public void Update<T>(T tr) where T :BaseTR
        {
            Transformer.Update(tr);
        }

        public void Delete<T>(T tr) where T : BaseTR
        {
            Transformer.Delete(tr);
        }

        public T GetObject<T>(IParameterList parameters) where T : BaseTR
        {
            return Transformer.GetObject<T>(parameters);
        }

        public IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR
        {
            throw new NotSupportedException("GetObjects is not supported by the SAP service.");
        }

        public IList<T> GetObjectModels<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            throw new NotSupportedException("GetObjectModels is not supported by the SAP service.");
        }

        public T GetObjectModel<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            throw new NotSupportedException("GetObjectModel is not supported by the SAP service.");
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same Transformer and Connection
        /// objects with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public void Update<T>(T tr, string columns) where T : BaseTR
        {
            throw new NotSupportedException("Column update is not supported by the SAP service.");
        }
    }
}
