/*
 * Builds a catalog of ProcessForce object types in the constructor by reflecting over the assembly
 * that contains IBillOfMaterial. It keeps only IUDOBean types whose AppEngineUDOBeanAttribute sets
 * both ObjectCode and ObjectType. Each entry gets a key "PFObjectTypes_<code>" and a
 * default-language name. The getters then fill in TranslatedObjectName for the requested language.
 * They change the cached models in place, so a later call in another language overwrites names on
 * objects already returned.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PFObjectType;
using StructureMap;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    internal class PFObjectTypeService : BaseSecureService
    {
        /// <summary>
        /// Keyed by ObjectCode. It is filled once per service instance and is never rebuilt.
        /// </summary>
        private Dictionary<string, PFObjectTypeModel> _pfObjectTypes;
        public PFObjectTypeService(Session session, IContainer container) : base(session, container)
        {
            _pfObjectTypes = new Dictionary<string, PFObjectTypeModel>();

            // IsAssignableFrom also matches IUDOBean itself and any interfaces or abstract types
            // that implement it. Those are included only if they carry the attribute.
            var pfTypes = Assembly.GetAssembly(typeof(IBillOfMaterial)).GetTypes().Where(i => typeof(API.Core.IUDOBean).IsAssignableFrom(i)).ToList();
            foreach (var pfType in pfTypes)
            {
                // Passing false means the attribute must be declared on the type itself, because
                // one inherited from a base class is ignored.
                var UDOAttribute = pfType.GetCustomAttribute<AppEngineUDOBeanAttribute>(false);

                // When several types share an ObjectCode, only the first one enumerated is kept
                // and the rest are skipped instead of throwing on Add.
                if (UDOAttribute != null && UDOAttribute.ObjectCode != null && UDOAttribute.ObjectType != null && !_pfObjectTypes.ContainsKey(UDOAttribute.ObjectCode))
                {
                    var operationsModel = new PFObjectTypeModel
                    {
                        TranslationKey = $"PFObjectTypes_{UDOAttribute.ObjectCode}"
                    };
                    // ObjectName always uses the fixed "ln_Default" language, while
                    // TranslatedObjectName varies per request.
                    operationsModel.ObjectName = TranslationManager.GetTranslatedMessage("types","ln_Default", operationsModel.TranslationKey);
                    _pfObjectTypes.Add(UDOAttribute.ObjectCode, operationsModel);

                }
            }
        }
        public Dictionary<string, PFObjectTypeModel> GetAllObjectTypes(string language)
        {
            foreach (var el in _pfObjectTypes)
            {
                el.Value.TranslatedObjectName = TranslationManager.GetTranslatedMessage("types", language, el.Value.TranslationKey);
            }

            // The internal dictionary itself is returned, so a caller that changes it also changes
            // the cache.
            return _pfObjectTypes;
        }
        public PFObjectTypeModel GetObjectType(string language, string id)
        {
            if (_pfObjectTypes.TryGetValue(id, out var typeModel))
            {
                typeModel.TranslatedObjectName = TranslationManager.GetTranslatedMessage("types", language, typeModel.TranslationKey);
                return typeModel;
            }
            // An id that is not in the catalog raises an AppEngineException rather than returning
            // null.
            throw new AppEngineException("GetObjectTypeException", "Can't find BoObjectType of given id");
        }
        public Dictionary<string, PFObjectTypeModel> GetObjectTypes(string language, List<string> ids)
        {
            Dictionary<string, PFObjectTypeModel> result = new Dictionary<string, PFObjectTypeModel>();

            foreach (var id in ids)
            {
                if (_pfObjectTypes.TryGetValue(id, out var typeModel))
                {
                    typeModel.TranslatedObjectName = TranslationManager.GetTranslatedMessage("types", language, typeModel.TranslationKey);
                    result.Add(id, typeModel);
                    continue;
                }
                
                // One unknown id aborts the whole call with no partial result. A duplicate id in
                // the list makes result.Add throw as well.
                throw new AppEngineException("GetObjectTypeException", "Can't find BoObjectType of given id");
            }

            return result;
        }
    }
}
