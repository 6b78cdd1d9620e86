/*
 * Gives each ProcessForce OData controller full create, read, update and delete behaviour, with
 * derived classes supplying only the table, key column, object type name and UDO version. Reads of
 * the entity set turn the OData query into SQL that selects key values, load the matching business
 * objects in bulk or one by one, and serialize them to models. Single-entity requests load the
 * object by key and let the serializer move data between model and object. They save through the
 * object's own Add, Update or Delete, which return 0 on success.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;
    using CylaLia.ProcessForce.API;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Tools;
    using StructureMap.Pipeline;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

    /// <summary>
    /// T is the OData model, TU the business object interface it is serialized from and to, and TK
    /// the type of the key.
    /// </summary>
    public abstract class ProcessForceODataController<T, TU, TK> : AppEngineODataBatchController<T, TU, TK>
        where T : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo
        where TU : API.Core.IUDOBean
    {
        protected abstract string TableName { get; }
        protected abstract string KeyName { get; }
        protected abstract string ObjectType { get; }
        protected abstract eUDOVersion UDOVersion { get; }

        protected API.IProcessForceCompany Company => Session.GetCompany<API.IProcessForceCompany>();

        /// <summary>
        /// Looked up on every access, and it hides the base Serializer; the handler must return a
        /// ProcessForceUdoBeanSerializer&lt;T, TU&gt; for TU, since otherwise the as cast yields
        /// null and every method using Serializer throws.
        /// </summary>
        protected new CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoBeanSerializer<T, TU> Serializer => GetService<ISerializerHandler>().Get(typeof(TU)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoBeanSerializer<T, TU>;

        /// <summary>
        /// Parses ObjectType case-insensitively on each access, so "actionfact" would match a
        /// member named ActionFact; a name with no ObjectTypes member makes Enum.Parse throw
        /// ArgumentException.
        /// </summary>
        protected API.Core.ObjectTypes PFObjectType => (ObjectTypes)Enum.Parse(typeof(ObjectTypes), ObjectType, true);

        protected override TU CreateEntity()
        {
            // Creates a new object through the session's company; the cast throws
            // InvalidCastException if that object does not implement TU.
            return (TU)Company.CreatePFObject(PFObjectType);
        }

        protected override TU GetEntityByKey(TK key)
        {
            TU instance;

            instance = CreateEntity();
            // GetByKey signals success with 0; any other return is reported as not found, as is the DI API's
            // "no matching records" (-2028), which its general service throws for a key that is missing.
            int found;
            try { found = instance.GetByKey(key.ToString()); }
            catch (System.Runtime.InteropServices.COMException e) when (e.ErrorCode == -2028) { found = -2028; }
            if (found != 0)
            {
                throw new NotFoundException(typeof(T).Name, key.ToString());
            }

            return instance;
        }

        protected override void DeleteEntity(TU entityInstance)
        {
            // A non-zero return means failure, and the object's ErrorDescription text goes into
            // the exception message so the caller sees the reason.
            if (entityInstance.Delete() != 0)
            {
                var error = entityInstance.ErrorDescription;

                throw new Exception(string.Format("Cannot Delete {0}: {1}", typeof(T).Name, error));
            }
        }

        protected override void UpdateEntity(TU entityInstance)
        {
            if (entityInstance.Update() != 0)
            {
                var error = entityInstance.ErrorDescription;

                throw new Exception("Cannot Update " + typeof(T).Name + ": " + error);
            }
        }

        protected override void AddEntity(TU entityInstance)
        {
            if (entityInstance.Add() != 0)
            {
                string error = entityInstance.ErrorDescription;

                throw new Exception("Cannot Add TU: " + error);
            }

            // Reached only when Add returned 0, so a failed add never has its header data
            // refreshed.
            entityInstance.RefreshHeaderData();
        }

        protected override TK GetKey(TU entityInstance)
        {
            // Reads the key by reflection from the object's runtime type: KeyName must name a
            // public property there, or GetProperty returns null and the call throws. With KeyName
            // "Code" and TK string, it returns the object's Code value.
            return (TK)entityInstance.GetType().GetProperty(KeyName).GetValue(entityInstance, null);
        }

        /// <summary>
        /// The entity set: $filter, $orderby, $top and $skip become SQL on the table (GetUdoByKeys), whose keys' objects
        /// are read and serialized; the rest of the query applies to them.
        /// </summary>
        [AppEngineQuery(MaxExpansionDepth = 10)]
        public virtual IQueryable<T> Get(ODataQueryOptions<T> oDataQueryOptions)
        {
            return GetUdoByKeys(oDataQueryOptions).Select(udo => Serializer.ToModel(udo)).ToList().AsQueryable();
        }

        [EnableQuery(MaxExpansionDepth = 10)]
        public virtual SingleResult<T> Get([FromODataUri] TK key)
        {
            TU instance;
            T value;

            instance = GetObjectInstance(key);
            value = Serializer.ToModel(instance);

            // Wrapped in SingleResult so that EnableQuery can still apply $select and $expand to
            // the one loaded entity.
            return SingleResult.Create(new List<T>(new[] { value }).AsQueryable());
        }

        [HttpPost]
        public virtual IHttpActionResult Post(T model)
        {
            TU instance;

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            instance = CreateEntity();
            // Post saves with Add directly rather than AddEntity, so it calls RefreshHeaderData
            // after Add itself, to return the header fields filled in while saving.
            Serializer.FillNew(instance, model);
            T value;
            if (instance.Add() != 0)
            {
                var error = instance.ErrorDescription;

                throw new Exception(string.Format("Cannot Add {0}: {1}", typeof(T).Name, error));
            }
            instance.RefreshHeaderData();
            value = Serializer.ToModel(instance);
            // The key written into the returned model comes from GetLastObjectCode, cast to TK,
            // and overwrites whatever the serializer put there.
            value.GetType().GetProperty(KeyName).SetValue(value, (TK)instance.GetLastObjectCode());

            return Ok(value);
        }

        [HttpPut]
        public virtual IHttpActionResult Put(TK key, T model)
        {
            TU instance;

            instance = GetObjectInstance(key);
            Serializer.Update(instance, model);
            Update(instance);
            T value = Serializer.ToModel(instance);

            return Ok(value);
        }

        [HttpPatch]
        public virtual IHttpActionResult Patch(TK key, DeepDelta<T> model)
        {
            TU instance;

            instance = GetObjectInstance(key);
            // The delta is applied to a model built from the stored object, so properties absent
            // from the request keep their stored values when the whole model is written back.
            T value = Serializer.ToModel(instance);

            model.Patch(value);

            Serializer.Update(instance, value);
            Update(instance);

            T result = Serializer.ToModel(instance);
            return Ok(result);
        }

        [HttpDelete]
        public virtual IHttpActionResult Delete(TK key)
        {
            Delete(GetObjectInstance(key));

            return Ok();
        }

        protected virtual List<TU> GetUdoByKeys(ODataQueryOptions<T> oDataQueryOptions)
        {
            int TotalCount;

            return GetUdoByKeysWithTotalCount(oDataQueryOptions, out TotalCount);
        }

        protected virtual List<TU> GetUdoByKeysWithTotalCount(ODataQueryOptions<T> oDataQueryOptions, out int TotalCount)
        {
            // -1 means no $count was requested; it is replaced only when the count query runs.
            TotalCount = -1;
            var buildToSqlTranslator = new ODataToSqlTranslator(new SqlQueryFormatter(Session.Company));

            // The generated SQL reads only the KeyName column of TableName, so the loop below sees
            // one column per row.
            string sql = buildToSqlTranslator.Translate(oDataQueryOptions, TableName, typeof(TU), new List<string>
            {
                KeyName
            });

            QueryManager queryManager = new QueryManager { CommandText = sql };

            List<TK> udoKeys = new List<TK>();
            using (CTRecordset rs = queryManager.Execute(Session.Token))
            {
                // Keys are collected in the order the recordset returns them.
                while (!rs.EoF)
                {
                    udoKeys.Add((TK)rs.Fields.Item(KeyName).Value);
                    rs.MoveNext();
                }
            }
            // A second query counts matching rows only when the client asked for $count=true, and
            // the first column of its first row becomes TotalCount.
            if (oDataQueryOptions?.Count?.Value == true)
            {
                var totalCountSql = buildToSqlTranslator.TranslateForTotalCount(oDataQueryOptions, TableName, typeof(TU), new List<string> { KeyName });

                queryManager.CommandText = totalCountSql;
                using (CTRecordset totalCountRs = queryManager.Execute(Session.Token))
                {
                    TotalCount = (int)totalCountRs.Fields.Item(0).Value;
                }
            }


            // NEW-version objects for all keys are loaded in one BulkUdoConverter call. Other
            // versions load each key separately with GetEntityByKey, so three keys mean three
            // GetByKey calls, and a key that no longer exists throws NotFoundException.
            if (UDOVersion == eUDOVersion.NEW)
                return BulkUdoConverter.GetBulkObjects<TK, TU>(Session.Token, PFObjectType, udoKeys);
            else
            {
                List<TU> udos = new List<TU>();

                udoKeys.ForEach(key =>
                {
                    TU udo = GetEntityByKey(key);
                    udos.Add(udo);
                });

                return udos;
            }
        }
    }
}
