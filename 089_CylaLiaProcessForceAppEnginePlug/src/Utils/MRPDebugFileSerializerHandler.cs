/*
 * Maps serializer types to the model type each one handles and creates serializers lazily.
 * Registration stores a null instance, and Get by serializer type or by model type finds the
 * entry, creating the instance through its parameterless constructor when the entry is still null.
 * Unregistered types raise NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using System;
using System.Linq;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    class MRPDebugFileSerializerHandler : ISerializerHandler
    {
        private readonly MultiKeyDictionary<Type, Type, object> _serializerMap;

        public MRPDebugFileSerializerHandler()
        {
            this._serializerMap = new MultiKeyDictionary<Type, Type, object>();
        }

        public void Register<T>()
        {
            var concreteType = typeof(T);
            // The model type is the last generic argument of the serializer's base class, so a
            // serializer deriving from Base<X, Order> registers under Order; a non-generic base
            // yields an empty array and Last throws.
            var modelType = concreteType.BaseType.GetGenericArguments().Last();
            // Duplicate registration of the same serializer type is skipped.
            if (!this._serializerMap.ContainsKey(concreteType))
            {
                this._serializerMap.Add(concreteType, modelType, null);
            }
        }

        public void Register(Type type)
        {
            var modelType = type.BaseType.GetGenericArguments().Last();
            if (!this._serializerMap.ContainsKey(type, modelType))
            {
                this._serializerMap.Add(type, modelType, null);
            }
        }

        public T Get<T>()
        {
            var itemInList = this._serializerMap.ToList().FirstOrDefault(dictionaryItem => dictionaryItem.Key1 == typeof(T));
            if (itemInList == null)
            {
                throw new NotFoundException("serializer", typeof(T).FullName);
            }

            if (itemInList.Value == null)
            {
                itemInList.Value = Activator.CreateInstance(typeof(T));
            }

            return (T)itemInList.Value;
        }

        public object Get(Type entityType)
        {
            // Lookup is by model type, so when several serializers handle one model, the first
            // entry found is used.
            var itemInList = this._serializerMap.ToList().FirstOrDefault(dictionaryItem => dictionaryItem.Key2 == entityType);
            if (itemInList == null)
            {
                throw new NotFoundException("serializer", entityType.FullName);
            }

            if (itemInList.Value == null)
            {
                itemInList.Value = Activator.CreateInstance(itemInList.Key1);
            }

            return itemInList.Value;
        }
    }
}
