using System;
using System.Collections.Concurrent;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization
{
    /// <summary>
    /// Holds one instance of each registered serializer, found by the serializer's own type and by the
    /// business object type it maps (the TEntity of EntitySerializer), as the controllers ask for it.
    /// </summary>
    internal class SerializerHandler : ISerializerHandler
    {
        private readonly ConcurrentDictionary<Type, object> _serializers = new ConcurrentDictionary<Type, object>();

        public void Register<T>() => Register(typeof(T));

        public void Register(Type type)
        {
            var serializer = Activator.CreateInstance(type);
            _serializers[type] = serializer;
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(EntitySerializer<,>))
                    _serializers[baseType.GetGenericArguments()[1]] = serializer;
        }

        public T Get<T>() => (T)Get(typeof(T));

        public object Get(Type type) => _serializers.TryGetValue(type, out var serializer) ? serializer : null;
    }
}
