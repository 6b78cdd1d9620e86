/*
 * Declares the database access contract used by the checkers: connection and transaction control,
 * add, update and delete, and reads that return single rows, row lists or model wrappers around
 * rows, all filtered by an IParameterList. It extends ICloneable, so an implementation can be
 * copied.
 */
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.API.Models;

namespace CylaLia.LabelPrinting.API.Services.DbServices
{
    public interface IDbService : ICloneable
    {
        IDataMapper Transformer { get; set; }

        IConnection Connection { get; set; }

        void Connect();

        void Disconnect();

        bool IsConnected();

        void BeginTransaction();

        bool InTransaction();

        void Commit();

        void Rollback();

        void Add<T>(T tr) where T : BaseTR;

        void Update<T>(T tr) where T : BaseTR;

        void Update<T>(T tr, string columns) where T : BaseTR;

        void Delete<T>(T tr) where T : BaseTR;

        T GetObject<T>(IParameterList parameters) where T : BaseTR;

        IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR;

        /// <summary>
        /// T wraps rows of type K; callers such as Template2UpgradedChecker unwrap each result's
        /// TDT row.
        /// </summary>
        IList<T> GetObjectModels<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR;

        T GetObjectModel<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR;
    }
}
