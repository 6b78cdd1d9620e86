/*
 * Two controller bases: one resolves the caller's session from the OWIN session id, the other
 * routes reads and writes through IBatchObjectHandler inside an OData change set. Outside a change
 * set operations run at once, and subclasses supply the create, load, key, add, update and delete
 * hooks.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Http;
    using System;
    using System.Net.Http;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Batch;
    using CylaLia.AppEngine.Base.Infrastructure.IoC;
    using CylaLia.AppEngine.Base.Infrastructure.Security;

    [Authorize(Roles = "SAP")]
    public abstract class AppEngineODataSecureController<T> : AppEngineODataController<T> where T : AppEngineEntity
    {
        protected Session Session
        {
            get
            {
                // The session is looked up again on every access; nothing is cached on the
                // controller.
                var sessionId = this.Request.GetOwinContext().GetSAPSessionId();
                return this.GetService<IAuthenticationManager>().GetSession(sessionId);
            }
        }

        /// <summary>
        /// Company is null when no session is found.
        /// </summary>
        protected BaseLayer.DI.Company Company => Session?.Company;
    }

    public abstract class AppEngineODataBatchController<T, TU, TK> : AppEngineODataSecureController<T> where T : AppEngineEntity
    {
        protected abstract TU CreateEntity();

        protected abstract TU GetEntityByKey(TK key);


        protected abstract TK GetKey(TU entityInstance);
        protected abstract void UpdateEntity(TU entityInstance);
        protected abstract void AddEntity(TU entityInstance);
        protected abstract void DeleteEntity(TU entityInstance);
        protected IBatchObjectHandler BatchObjectHandle => GetService<IBatchObjectHandler>();

        protected bool InChangeSet
        {
            get
            {
                if (!Request.IsBatchRequest())
                {
                    return false;
                }

                var guid = Request.GetODataChangeSetId();

                // A request counts as in a change set only when it is a batch request and carries
                // a change-set id.
                return guid is null ? false : true;
            }
        }

        /// <summary>
        /// Both ids are Guid.Empty outside a change set.
        /// </summary>
        protected Guid BatchId => !InChangeSet ? Guid.Empty : Request.GetODataBatchId().Value;
        protected Guid ChangeSetId => !InChangeSet ? Guid.Empty : Request.GetODataChangeSetId().Value;

        protected TU GetObjectInstance(TK key)
        {

            TU result;

            // The object cache is keyed by batch id, change-set id and entity key, so the same key
            // in another change set is loaded again.
            if (InChangeSet)
            {
                result = BatchObjectHandle.GetObjectByKey<TU>(BatchId, ChangeSetId, key);
                if (result != null)
                {
                    return result;
                }
            }

            // A cache miss loads from the store, then the object is registered so later requests
            // in the change set get this same instance; if loading throws, nothing is registered.
            result = GetEntityByKey(key);


            if (InChangeSet)
            {
                BatchObjectHandle.RegisterObject(BatchId, ChangeSetId, key, result);
            }

            return result;
        }

        protected void Update(TU entity)
        {
            if (InChangeSet)
            {
                // Inside a change set the object is registered with its operation and a callback
                // that performs UpdateEntity, and nothing is saved here; the handler decides when
                // the callback runs.
                BatchObjectHandle.RegisterObject(BatchId, ChangeSetId, GetKey(entity), entity, eOperationType.Update,
                    (o) =>
                    {
                        UpdateEntity((TU)o);
                    });

                return;
            }

            UpdateEntity(entity);
        }
        protected void Add(TU entity)
        {
            if (InChangeSet)
            {
                BatchObjectHandle.RegisterObject(BatchId, ChangeSetId, GetKey(entity), entity, eOperationType.Add,
                    (o) =>
                    {
                        AddEntity((TU)o);
                    });

                return;
            }

            AddEntity(entity);
        }

        protected void Delete(TU entity)
        {
            if (InChangeSet)
            {
                BatchObjectHandle.RegisterObject(BatchId, ChangeSetId, GetKey(entity), entity, eOperationType.Delete,
                    (o) =>
                    {
                        DeleteEntity((TU)o);
                    });

                return;
            }

            DeleteEntity(entity);
        }
    }
}
