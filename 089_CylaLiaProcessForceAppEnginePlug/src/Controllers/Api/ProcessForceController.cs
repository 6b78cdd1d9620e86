/*
 * Maps one ProcessForce user-defined object type onto REST endpoints for listing, reading,
 * creating, replacing, patching and deleting, plus default-object and UDF-item queries. Derived
 * classes supply the table, key column, object type name and UDO version. Every action creates a
 * fresh object through the session's company and loads it by key where a key is given. It converts
 * between that object and the DTO through a serializer looked up by TU. Post, Put and Patch push
 * changes with Add or Update, throw with the object's error description on a nonzero result, then
 * refresh header data and return the serialized state.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// T is the DTO, TU the object interface the serializer handles, TK the route key type; keys
    /// reach GetByKey as key.ToString().
    /// </summary>
    public abstract class ProcessForceController<T, TU, TK>: AppEngineSecureController where T : AppEngineUdo where TU : IUDOBean
    {
        protected abstract string TableName { get; }
        protected abstract string KeyName { get; }
        protected abstract string ObjectType { get; }
        /// <summary>
        /// Chooses how Get loads the listed records: Single uses one bulk call, any other value
        /// loads per key.
        /// </summary>
        protected abstract eUDOVersion UDOVersion { get; }
        [HttpGet]
        [Route("GetDefaultUdo")]
        public T GetDefaultUdo()
        {
            // Nothing is loaded, so the response is the serialized state of a newly created
            // object.
            TU udo = (TU)Company.CreatePFObject(PFObjectType);

            return Serializer.ToModel(udo);
        }

        [HttpGet]
        [Route("GetUDFItems")]
        public IHttpActionResult GetUDFItems()
        {
            // The cast to string picks the overload with the optional parameter, so this route
            // returns the header's UDF items.
            return GetUDFItems((string)null);
        }

        [HttpGet]
        [Route("GetUDFItems/{childName?}")]
        public IHttpActionResult GetUDFItems(string childName = null)
        {
            var udfItemList = new List<IUDFItem>();

            IUDFItems udfItems;
            TU udo = (TU)Company.CreatePFObject(PFObjectType);

            if (string.IsNullOrEmpty(childName) == true)
            {
                udfItems = udo.UDFItems;
            }
            else
            {
                // The child name is matched by reflection against public instance properties; a
                // name with no such property, or a property holding null, returns NotFound.
                IUDOChildBean udoChild = (IUDOChildBean)udo.GetType().GetProperty(childName, BindingFlags.Public | BindingFlags.Instance)?.GetValue(udo);
                if (udoChild == null)
                {
                    return NotFound();
                }
                else
                {
                    udfItems = udoChild.UDFItems;
                }
            }

            // Each UDF name is resolved to its item, so the list follows the order getUDFNames
            // returns.
            udfItems.getUDFNames()
                .ToList()
                .ForEach(udfName =>
                {
                    udfItemList.Add(udfItems.Item(udfName));
                });

            return Ok(udfItemList);
        }
        protected ProcessForceUdoBeanSerializer<T, TU> Serializer
        {
            get
            {
                // Resolved on every access; if the serializer registered for TU is not this
                // generic type, the as-cast yields null.
                return GetService<ISerializerHandler>()
                    .Get(typeof(TU)) as ProcessForceUdoBeanSerializer<T, TU>;
            }
        }
        protected IProcessForceCompany Company
        {
            get
            {
                return Session.GetCompany<IProcessForceCompany>();
            }
        }
        protected ObjectTypes PFObjectType
        {
            get
            {
                // Case is ignored, so "allergen" and "Allergen" match the same member; a name with
                // no member makes Enum.Parse throw ArgumentException.
                return (ObjectTypes)Enum.Parse(typeof(ObjectTypes), ObjectType, true);
            }
        }
        /// <summary>
        /// A static field in a generic class exists once per closed type, so each controller type
        /// gets its own logger, created on first use.
        /// </summary>
        static NLog.ILogger _loger;

        private static NLog.ILogger GetLogger(StructureMap.IContainer container)
        {
            if (_loger == null)
                _loger = container.GetInstance<Logger>();
            return _loger;
        }
        #region Api methods



        [HttpGet]
        [Route("")]
        public virtual IEnumerable<T> Get()
        {
            var _log = GetLogger(Container);
            _log.Info("Request Get " + ObjectType + "performa");
            Stopwatch sw = Stopwatch.StartNew();
            try
            {

                // Identifiers are double-quoted and inserted by string.Format, e.g. "Code" and
                // "@CT_PF_OAQL" give select "Code" from "@CT_PF_OAQL".
                const string query = @"select ""{0}"" from ""{1}""";
                string commandText = string.Format(query, KeyName, TableName);
                var qm = new CylaLia.Core.DI.Database.QueryManager() {
                    CommandText = commandText
                };
                var list = new List<string>();
                using (var recordSet = qm.Execute(Session.Token)) {
                    while (!recordSet.EoF) {
                        // Each key is read as text from the first column, matching the string key
                        // list both loading paths take.
                        list.Add(recordSet.Fields.Item(0).Value.ToString());
                        recordSet.MoveNext();
                    }
                }

                List<TU> udos = new List<TU>();
                if (UDOVersion == eUDOVersion.Single)
                {
                    udos = BulkUdoConverter.GetBulkObjects<string, TU>(Session.Token, PFObjectType, list);
                }
                else
                {
                    list.ForEach(key =>
                    {
                        TU udo = (TU)Company.CreatePFObject(PFObjectType);
                        if (udo.GetByKey(key) != 0)
                        {
                            // One listed key that fails to load aborts the whole list; nameof(TU)
                            // yields the literal "TU", not the interface name.
                            throw new NotFoundException(nameof(TU), key.ToString());
                        }
                        udos.Add(udo);

                    });

                }

                // Select is deferred, so serialization runs when the caller enumerates the result,
                // after the finally block has already logged the elapsed time.
                return udos.Select(udo => Serializer.ToModel(udo));
            }
            finally
            {
                sw.Stop();
                _log.Info(string.Format("get Finised {0} ms", sw.ElapsedMilliseconds));
            }
        }
        [HttpGet]
        [Route("{key}")]
        public virtual T GetByKey(TK key)
        {
            var _log = GetLogger(Container);
            _log.Info(string.Format("Request GetByKey {0} ,Key:{1}", ObjectType, key));
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                TU udo = (TU)Company.CreatePFObject(PFObjectType);
                // GetByKey returns 0 on success; any other code is reported as not found by
                // throwing, unlike Put, Patch and Delete, which return NotFound.
                if (udo.GetByKey(key.ToString()) != 0)
                {
                    throw new NotFoundException(nameof(TU), key.ToString());
                }

                return Serializer.ToModel(udo);
            }
            finally
            {
                sw.Stop();
                _log.Info(string.Format("get Finised {0} ms", sw.ElapsedMilliseconds));
            }
        }

        [HttpPost]
        [Route("")]
        public virtual IHttpActionResult Post(T model)
        {

            var _log = GetLogger(Container);
            _log.Info("Request Post " + ObjectType + " ");
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // Validation runs before any object is created, so an invalid body never reaches
                // Add.
                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }
                TU udo = (TU)Company.CreatePFObject(PFObjectType);
                Serializer.FillNew(udo, model);

                if (udo.Add() != 0)
                {
                    string errorDescription = udo.ErrorDescription;
                    throw new Exception("Cannot Add TU: " + errorDescription);
                }
                // Refreshing after Add makes the returned model reflect the stored header rather
                // than only the submitted values.
                udo.RefreshHeaderData();
                T modelResult = Serializer.ToModel(udo);
                // The DTO property named KeyName is found by reflection and overwritten with the
                // new object's code, cast to TK.
                var key = modelResult.GetType().GetProperty(KeyName);
                key.SetValue(modelResult, (TK)udo.GetLastObjectCode());

                return Ok(modelResult);
            }
            finally
            {
                sw.Stop();
                _log.Info(string.Format("Post Finised {0} ms", sw.ElapsedMilliseconds));
            }
        }
        [HttpPut]
        [Route("{key}")]
        public virtual IHttpActionResult Put(TK key, T model)
        {

            var _log = GetLogger(Container);
            _log.Info("Request Put " + ObjectType);
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }
                TU udo = (TU)Company.CreatePFObject(PFObjectType);
                if (udo.GetByKey(key.ToString()) != 0)
                {
                    return NotFound();
                }
                // Put passes the full model to Update, so every member the serializer maps is
                // written from the request body.
                Serializer.Update(udo, model);
                if (udo.Update() != 0)
                {
                    string errorDescription = udo.ErrorDescription;
                    throw new Exception("Cannot Update TU: " + errorDescription);
                }
                udo.RefreshHeaderData();
                T modelResult = Serializer.ToModel(udo);
                return Ok(modelResult);
            }
            finally
            {
                sw.Stop();
                _log.Info(string.Format("Put Finised {0} ms", sw.ElapsedMilliseconds));
            }
        }

        [HttpPatch]
        [Route("{key}")]
        public virtual IHttpActionResult Patch(TK key, DeepDelta<T> model)
        {

            var _log = GetLogger(Container);
            _log.Info("Request Path " + ObjectType);
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                TU udo = (TU)Company.CreatePFObject(PFObjectType);
                if (udo.GetByKey(key.ToString()) != 0)
                {
                    return NotFound();
                }
                // Patch serializes the current object to a model and applies only the delta's
                // changed members to it. It then runs the same Update path as Put, so fields
                // absent from the delta keep their stored values.
                T model2edit = Serializer.ToModel(udo);
                model.Patch(model2edit);
                
                Serializer.Update(udo, model2edit);
                if (udo.Update() != 0)
                {
                    string errorDescription = udo.ErrorDescription;
                    throw new Exception("Cannot Update TU: " + errorDescription);
                }
                udo.RefreshHeaderData();
                T modelResult = Serializer.ToModel(udo);
                return Ok(modelResult);
            }
            finally
            {
                sw.Stop();
                _log.Info(string.Format("Path Finised {0} ms", sw.ElapsedMilliseconds));
            }
        }

        [HttpDelete]
        [Route("{key}")]
        public virtual IHttpActionResult Delete(TK key)
        {
            // Follows the same load-then-act order as Put, but without validation, logging or
            // timing.
            TU udo = (TU)Company.CreatePFObject(PFObjectType);
            if (udo.GetByKey(key.ToString()) != 0)
            {
                return NotFound();
            }
            if (udo.Delete() != 0)
            {
                string errorDescription = udo.ErrorDescription;
                throw new Exception("Cannot Delete TU: " + errorDescription);
            }

            return Ok();
        }

        #endregion Api methods

        
        private T ConvertToModel(TU udo)
        {
            return Serializer.ToModel(udo);
        }
    }

}
