/*
 * Runs entity operations for models through an IDataMapper and the IConnection it provides,
 * opening the connection on demand. Add, Update and Delete first connect, then check the entity's
 * ObjectState and that it is a DataEntity before handing it to the mapper: Add needs NewInstance,
 * while Update and Delete need ReaderFromSource. Reads go straight to the mapper, and the model
 * variants wrap each result in a BaseModel subclass built by reflection around this service.
 * AssignTransformer must be called first, because Connection is taken from the mapper.
 */
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Services.Mappers;

namespace CylaLia.LabelPrinting.API.Services.DbServices
{
    public class BaseDBService : IDbService, ICloneable
    {
        public IDataMapper Transformer { get; set; }

        public IConnection Connection { get; set; }

        /// <summary>
        /// Sets both properties together so Connection comes from the current mapper; assigning
        /// Transformer directly leaves Connection unchanged.
        /// </summary>
        public void AssignTransformer(IDataMapper transformer)
        {
            Transformer = transformer;
            Connection = Transformer.GetConnection();
        }

        /// <summary>
        /// Connects only when not already connected, so every operation can call it without
        /// reconnecting an open connection.
        /// </summary>
        public void Connect()
        {
            if (!IsConnected())
                Connection.Connect();
        }

        public void Disconnect()
        {
            if (IsConnected())
                Connection.Disconnect();
        }

        private void TransformerDisconnect()
        {
            if (Transformer.AutoDisconnect)
                Disconnect();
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

        public virtual void Add<T>(T tr) where T : BaseTR
        {
            // Connect runs before the checks, so the connection is opened even when the entity is
            // then rejected.
            Connect();
            // Only entities in the NewInstance state may be added; BaseModel.DataAdded moves them
            // to ReaderFromSource afterwards.
            if (tr.ObjectState != TRStateEnumeration.NewInstance)
            {
                throw new DataCannotBeAddedException();
            }

            if (tr.TypeOfEntity != Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity)
            {
                throw new NotEntityObjectException("You cannot Add data witch is not an Entity object");
            }

            Transformer.Add(tr);
        }

        public virtual void Update<T>(T tr) where T : BaseTR
        {
            Connect();
            if (tr.ObjectState != TRStateEnumeration.ReaderFromSource)
            {
                throw new DataCannotBeAddedException();
            }

            if (tr.TypeOfEntity != Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity)
            {
                throw new NotEntityObjectException("You cannot Update data witch is not an Entity object");
            }

            Transformer.Update(tr);
        }

        public virtual void Delete<T>(T tr) where T : BaseTR
        {
            Connect();
            if (tr.ObjectState != TRStateEnumeration.ReaderFromSource)
            {
                throw new DataCannotBeDeletedException();
            }

            if (tr.TypeOfEntity != Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity)
            {
                throw new NotEntityObjectException("You cannot Delete data witch is not an Entity object");
            }

            Transformer.Delete(tr);
        }

        public virtual T GetObject<T>(IParameterList parameters) where T : BaseTR
        {
            Connect();
            return Transformer.GetObject<T>(parameters);
        }

        public virtual IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR
        {
            Connect();
            return Transformer.GetObjects<T>(parameters);
        }

        public virtual T GetObjectModel<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            Connect();
            var baseTR = Transformer.GetObject<K>(parameters);
            // The fetched entity is stamped with the DatabaseName from the parameters; a null
            // result from the mapper makes this line throw NullReferenceException.
            baseTR.DatabaseName = parameters.DatabaseName;
            // Activator needs T to have a public constructor taking this service and the entity,
            // as EmailAccountBM(IDbService, EmailAccountTR) does; that constructor also runs
            // DataLoaded.
            return (T)Activator.CreateInstance(typeof(T), this, baseTR);
        }

        public virtual IList<T> GetObjectModels<T, K>(IParameterList parameters) where T : BaseModel<K> where K : BaseTR
        {
            var models = new List<T>();
            Connect();
            var baseTrs = Transformer.GetObjects<K>(parameters);
            // Each entity gets the same DatabaseName and its own model instance sharing this
            // service; an empty mapper result gives an empty list.
            foreach (var baseTR in baseTrs)
            {
                baseTR.DatabaseName = parameters.DatabaseName;
                models.Add((T)Activator.CreateInstance(typeof(T), this, baseTR));
            }

            return models;
        }

        public object Clone()
        {
            // MemberwiseClone copies the references; the next two lines replace Connection with
            // Connection.Clone() and Transformer with a mapper created from that cloned
            // connection, so the copy does not keep the original's Connection and Transformer
            // objects.
            var tmp = (BaseDBService)MemberwiseClone();
            tmp.Connection = (IConnection)Connection.Clone();
            tmp.Transformer = tmp.Connection.CreateMaper();
            return tmp;
        }

        /// <summary>
        /// Makes the same state and entity checks as Update, but passes the columns string to the
        /// mapper's overload. It is not virtual, so subclasses keep this behaviour.
        /// </summary>
        public void Update<T>(T tr, string columns) where T : BaseTR
        {
            Connect();
            if (tr.ObjectState != TRStateEnumeration.ReaderFromSource)
            {
                throw new DataCannotBeAddedException();
            }

            if (tr.TypeOfEntity != Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity)
            {
                throw new NotEntityObjectException("You cannot Update data witch is not an Entity object");
            }

            Transformer.Update(tr,columns);
        }
    }
}
