using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Tools;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Base
{
    /// <summary>
    /// Maps each registered serializer type to its model type and holds one instance per
    /// serializer, created lazily on the first Get.
    /// </summary>
    public class BaseSerializerHandlersContainer : ISerializerHandler
    {
        /// <summary>
        /// DictionaryItem(KeyPair(Ref(Serializer),Ref(Model)),KeyPair(Serializer,Model))
        /// </summary>
        private readonly MultiKeyDictionary<Type, Type, object> _serializerMap;

        public BaseSerializerHandlersContainer()
        {
            _serializerMap = new MultiKeyDictionary<Type, Type, Object>();
        }

        /// <summary>
        /// Registers a serializer in the library
        /// </summary>
        /// <typeparam name="T">Type of the Serializer to register</typeparam>
        public void Register<T>()
        {
            var serializerType = typeof(T);
            // The model type is taken as the last generic argument of the direct base class, so a
            // serializer must derive straight from a generic base whose final argument is the
            // model, as in ProcessForceUdoBeanSerializer<ActionFact, IActionFact>.
            var modelType=serializerType.BaseType.GetGenericArguments().Last();
            // Registering the same serializer twice is ignored.
            if (!_serializerMap.ContainsKey(serializerType))
            {
                _serializerMap.Add(serializerType, modelType, null);
            }
        }

        /// <summary>
        /// Registers a serializer in the library
        /// </summary>
        /// <param name="type">Type of the Serializer to register</param>
        public void Register(Type type)
        {
            var modelType = type.BaseType.GetGenericArguments().Last();
            if (!_serializerMap.ContainsKey(type, modelType))
            {
                _serializerMap.Add(type, modelType, null);
            }
        }
        /// <summary>
        /// Gets a serializer instance from Library
        /// </summary>
        /// <typeparam name="T">Type of the Serializer</typeparam>
        /// <returns>>Returns new instance of a Serializer</returns>
        public T Get<T>()
        {
            // Searches by serializer type with a linear scan; an unregistered type raises
            // NotFoundException.
            var serializerContainer = _serializerMap.ToList().FirstOrDefault(dictionaryItem => dictionaryItem.Key1 == typeof(T));
            if (serializerContainer == null)
                throw new NotFoundException("serializer", typeof(T).FullName);
            // The created instance is stored, so later calls return the same object rather than a
            // new one.
            if (serializerContainer.Value == null)
            {
                serializerContainer.Value = Activator.CreateInstance(typeof(T));
            }
            return (T)serializerContainer.Value;
        }
        
        /// <summary>
        /// Gets a serializer instance from Library
        /// </summary>
        /// <param name="entityType">Type of the Model to search</param>
        /// <returns>Returns new instance of a Serializer or null</returns>
        public dynamic Get(Type entityType)
        {
            // Searches by model type; if several serializers share a model type, the first in list
            // order wins.
            var serializerContainer = _serializerMap.ToList().FirstOrDefault(dictionaryItem => dictionaryItem.Key2 == entityType);
            if (serializerContainer == null)
                throw new NotFoundException("serializer", entityType.FullName);
            if (serializerContainer.Value == null)
            {
                // Key1 is the serializer type, so the instance is built from it, and it needs a
                // public parameterless constructor.
                serializerContainer.Value = Activator.CreateInstance(serializerContainer.Key1);
            }
            return serializerContainer.Value;
        }
    }
}
