/*
 * Exposes one user-defined object type as a REST resource. Subclasses supply the table, the key
 * column and the object type. Each action gets a fresh object from CoreManager under the current
 * session token, then loads or fills it and converts it back to the model T through the serializer
 * registered for TU. Reads go through GetByKey or a bulk load, and writes go through Add, Update
 * or Delete. Any nonzero result from those calls becomes an exception, and the session is resolved
 * lazily by the base controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.API
{
    [AuthorizeAttribute(Roles = "SAP")]
    public abstract class AppEngineCore2Controller<T, TU, TK> : AppEngineSecureController where T : AppEngineUdo where TU : IUDOBean
    {
        protected abstract string TableName { get; }
        protected abstract string KeyName { get; }
        protected abstract string ObjectType { get; }

        protected virtual eUDOVersion UDOVersion => eUDOVersion.UDO_20;

        /// <summary>
        /// Looked up from the service container on every access and cast with as, so it is null
        /// when the serializer registered for TU is not a UdoBeanSerializer&lt;T, TU&gt;.
        /// </summary>
        protected UdoBeanSerializer<T, TU> Serializer => (GetService<ISerializerHandler>().Get(typeof(TU))) as UdoBeanSerializer<T, TU>;

        [HttpGet]
        public virtual IEnumerable<T> Get()
        {
            var qm = new QueryManager();
            // Selects every row of the table, but only the first column of each row is used below,
            // as a key handed to the bulk loader.
            qm.CommandText = $"select * from \"{TableName}\"";

            var res = new List<string>();
            // The using block disposes the record set once the loop reaches EoF.
            using (var rs = qm.Execute(Session.Token))
                while (!rs.EoF)
                {
                    res.Add(rs.Fields.Item(0).Value.ToString());
                    rs.MoveNext();
                }


            // The bulk loader turns the collected keys into TU objects. Select is deferred, so the
            // serializer runs while the response is being enumerated rather than here.
            return BulkUdoConverter.GetBulkObjects<string, TU>(Session.Token, ObjectType, res, false).Select(udo => Serializer.ToModel(udo));

        }

        [HttpGet, Route("{key}")]
        public virtual T GetByKey(TK key)
        {
            TU udo = (TU)CoreManager.GetUDO(Session.Token, ObjectType);

            // Any nonzero result from GetByKey is reported as not found, with the key text in the
            // exception.
            if (udo.GetByKey(key.ToString()) != 0)
                throw new NotFoundException(nameof(TU), key.ToString());

            return Serializer.ToModel(udo);
        }

        [HttpPost]
        public virtual IHttpActionResult Post(T model)
        {
            // Invalid input returns 400 before any object is created.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            TU udo = (TU)CoreManager.GetUDO(Session.Token, ObjectType);
            Serializer.FillNew(udo, model);

            if (udo.Add() != 0)
            {
                var error = udo.ErrorDescription;
                throw new AppEngineException(nameof(AppEngineException.AddEntityException), nameof(TU), error);
            }

            // The response is built from the object after Add succeeded, not from the incoming
            // model.
            var newModel = Serializer.ToModel(udo);

            return Ok(newModel);
        }


        [HttpPut, Route("{key}")]
        public virtual IHttpActionResult Put(TK key, T model)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            TU udo = (TU)CoreManager.GetUDO(Session.Token, ObjectType);
            if (udo.GetByKey(key.ToString()) != 0)
                throw new NotFoundException(nameof(TU), key.ToString());

            // The record must be loaded first so that Update changes the stored object instead of
            // an empty one.
            Serializer.Update(udo, model);

            if (udo.Update() != 0)
            {
                var error = udo.ErrorDescription;
                throw new AppEngineException(nameof(AppEngineException.UpdateEntityException), nameof(TU), error);
            }

            var newModel = Serializer.ToModel(udo);

            return Ok(newModel);
        }

        [HttpPatch, Route("{key}")]
        public virtual IHttpActionResult Patch(TK key, DeepDelta<T> model)
        {
            TU udo = (TU)CoreManager.GetUDO(Session.Token, ObjectType);
            if (udo.GetByKey(key.ToString()) != 0)
                throw new NotFoundException(nameof(TU), key.ToString());

            // The stored record is converted to T and the delta is applied to that copy. The whole
            // merged model is then written back, so any value the delta leaves alone keeps its
            // stored value.
            var entity = Serializer.ToModel(udo);
            model.Patch(entity);

            Serializer.Update(udo, entity);

            if (udo.Update() != 0)
            {
                var error = udo.ErrorDescription;
                throw new AppEngineException(nameof(AppEngineException.UpdateEntityException), nameof(TU), error);
            }

            var newModel = Serializer.ToModel(udo);

            return Ok(newModel);
        }

        [HttpDelete, Route("{key}")]
        public virtual IHttpActionResult Delete(TK key)
        {

            TU udo = (TU)CoreManager.GetUDO(Session.Token, ObjectType);
            if (udo.GetByKey(key.ToString()) != 0)
                throw new NotFoundException(nameof(TU), key.ToString());

            // Delete runs only after the lookup succeeded, so a missing key gives not found rather
            // than a delete error.
            if (udo.Delete() != 0)
            {
                var error = udo.ErrorDescription;
                throw new AppEngineException(nameof(AppEngineException.DeleteEntityException), nameof(TU), error);
            }

            return Ok();

        }
    }
}
