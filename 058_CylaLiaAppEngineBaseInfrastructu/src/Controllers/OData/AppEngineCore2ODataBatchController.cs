/*
 * Exposes business objects loaded through CoreManager as OData entity sets of model type T, with
 * TU as the stored object and TK as its key. A collection Get turns the OData options into SQL
 * over TableName, reads the KeyName column, bulk-loads the matching objects and converts each one
 * to a model with the serializer from ISerializerHandler. Single-key Get, Put, Patch and Delete
 * load through GetObjectInstance, and writes go through the base Add, Update and Delete, so inside
 * a change set objects are shared and writes are deferred. The hooks treat a nonzero return code
 * as failure and report ErrorDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.DI.Database;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    public abstract class AppEngineCore2ODataBatchController<T, TU, TK> :
        AppEngineODataBatchController<T, TU, TK> where T : AppEngineUdo
        where TU : IUDOBean

    {
        protected abstract string TableName { get; }
        protected abstract string KeyName { get; }

        protected abstract string ObjectType { get; }

        protected virtual eUDOVersion UDOVersion => eUDOVersion.UDO_20;


        /// <summary>
        /// The serializer is looked up in the request scope on every access; the `as` cast yields
        /// null if the registered serializer for TU is not a UdoBeanSerializer&lt;T, TU&gt;.
        /// </summary>
        protected UdoBeanSerializer<T, TU> Serializer => this.GetService<ISerializerHandler>().Get(typeof(TU)) as UdoBeanSerializer<T, TU>;

        protected override TU CreateEntity()
        {
            // Gives an empty object of ObjectType bound to the session token; Post fills it as a
            // new record and GetEntityByKey loads into it.
            return (TU)CoreManager.GetUDO(Session.Token, ObjectType);
        }

        protected override TU GetEntityByKey(TK key)
        {
            TU udoInstance = CreateEntity();
            // GetByKey returns 0 on success, and any other code is reported as not found with the
            // key's text.
            if (udoInstance.GetByKey(key.ToString()) != 0)
            {
                throw new NotFoundException(nameof(TU), key.ToString());
            }
            return udoInstance;
        }

        protected override void DeleteEntity(TU entityInstance)
        {
            // Same return-code rule as Add and Update: nonzero fails, and the object's
            // ErrorDescription becomes the exception message.
            if (entityInstance.Delete() != 0)
            {
                var mess = entityInstance.ErrorDescription;
                throw new AppEngineException("DeleteEntityException", nameof(TU), mess);
            }
        }

        protected override void UpdateEntity(TU entityInstance)
        {
            if (entityInstance.Update() != 0)
            {
                var mess = entityInstance.ErrorDescription;
                throw new AppEngineException("UpdateEntityException", nameof(TU), mess);
            }
            // Runs only after a successful update, so a following ToModel reads refreshed header
            // values.
            entityInstance.RefreshHeaderData();
        }

        protected override void AddEntity(TU entityInstance)
        {
            if (entityInstance.Add() != 0)
            {
                var mess = entityInstance.ErrorDescription;
                throw new AppEngineException("AddEntityException", nameof(TU), mess);
            }
            entityInstance.RefreshHeaderData();
        }

        protected override TK GetKey(TU entityInstance)
        {
            // The key is read by reflection from the property named KeyName; if no such property
            // exists the null-conditional yields null before the cast.
            return (TK)entityInstance.GetType().GetProperty(KeyName)?.GetValue(entityInstance, null);
        }

        /// <summary>
        /// AppEngineQuery applies the request's query options but ignores $top and $skip; any/all
        /// expressions may nest at most 10 deep.
        /// </summary>
        [AppEngineQuery(MaxAnyAllExpressionDepth = 10)]

        public virtual IQueryable<T> Get(ODataQueryOptions<T> oDataQueryOptions)
        {
            List<T> items = new List<T>();

            // Filtering has already been done in SQL by GetUdoByKeys; each loaded object is only
            // converted here.
            GetUdoByKeys(oDataQueryOptions).ForEach(udo =>
            {
                T restUdo = this.Serializer.ToModel(udo);

                items.Add(restUdo);
            });

            IQueryable<T> queryResult = items.AsQueryable();

            var finalResult = new List<T>();

            // Non-null models are copied into the result list as they are.
            foreach (var item in queryResult)
            {
                if (item != null)
                {
                    finalResult.Add(item);
                    continue;
                }
                switch (item.GetType().Name)
                {
                    case "SelectAllAndExpand`1":
                        var typeobject = item.GetType();
                        var instance = typeobject.GetProperty("Instance");
                        if (instance != null)
                            finalResult.Add(instance.GetValue(item) as T);
                        break;
                    case "SelectSome`1":
                        var json = JsonConvert.SerializeObject(((ISelectExpandWrapper)item).ToDictionary(), Newtonsoft.Json.Formatting.Indented);
                        var udoJson = JsonConvert.DeserializeObject<T>(json);
                        finalResult.Add(udoJson);
                        break;
                    default:
                        continue;
                }
            }


            return finalResult.AsQueryable();



        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public virtual SingleResult<T> Get(TK key)
        {
            // Inside a change set this reuses an object an earlier request in the same change set
            // already loaded.
            TU udo = GetObjectInstance(key);

            T model = Serializer.ToModel(udo);

            return SingleResult.Create(new List<T> { model }.AsQueryable());
        }

        [HttpPost]
        public virtual IHttpActionResult Post(T model)
        {
            TU udo = CreateEntity();

            Serializer.FillNew(udo, model);

            // Inside a change set Add only registers the object, so the model returned below
            // reflects the filled but not yet saved object.
            Add(udo);

            T result = Serializer.ToModel(udo);

            return Ok(result);
        }

        [HttpPut]
        public virtual IHttpActionResult Put(TK key, T model)
        {
            TU udo = GetObjectInstance(key);

            Serializer.Update(udo, model);

            Update(udo);

            var result = Serializer.ToModel(udo);

            return Ok(result);
        }

        [HttpPatch]
        public virtual IHttpActionResult Patch(TK key, DeepDelta<T> model)
        {
            TU udo = GetObjectInstance(key);

            // The delta is applied to a model built from the current state, so properties absent
            // from the request keep their loaded values when written back.
            T udoModel = Serializer.ToModel(udo);

            model.Patch(udoModel);

            Serializer.Update(udo, udoModel);

            Update(udo);

            T updatedUdoModel = Serializer.ToModel(udo);

            return Ok(updatedUdoModel);
        }

        [HttpDelete]
        public virtual IHttpActionResult Delete(TK key)
        {
            Delete(GetObjectInstance(key));
            return Ok();
        }


        protected List<TU> GetUdoByKeys(ODataQueryOptions<T> oDataQueryOptions)
        {


            // The translator builds a SELECT over TableName that returns only the KeyName column,
            // with the OData filter expressed in SQL.
            string query = new ODataToSqlTranslator(new SqlQueryFormatter(Session.Company)).Translate(oDataQueryOptions, TableName,
                typeof(TU), new List<string> { KeyName }, TranslateOptions.ALL, null, null, ParamType.Custom);


            var queryManager = new QueryManager
            {
                CommandText = query
            };


            var keys = new List<TK>();



            // The record set is disposed once every row has been read.
            using (var recordSet = queryManager.Execute(Session.Token))
            {
                while (!recordSet.EoF)
                {
                    // Each key is converted to the controller's key type.
                    keys.Add((TK)Convert.ChangeType(recordSet.Fields.Item(KeyName).Value, typeof(TK)));
                    recordSet.MoveNext();
                }
            }



            // The keys gathered above are loaded in one call; an empty key list comes from a query
            // with no matching rows.
            List<TU> udos = BulkUdoConverter.GetBulkObjects<TK, TU>(Session.Token, ObjectType, keys, false);

            return udos;
        }


    }
}
