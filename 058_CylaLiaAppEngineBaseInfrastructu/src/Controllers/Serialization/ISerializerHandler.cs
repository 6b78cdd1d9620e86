/*
 * Registry contract: handlers are registered by type, generically or through a Type, and looked up
 * by that type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization
{
    public interface ISerializerHandler
    {
        void Register<T>();
        void Register(Type type);
        T Get<T>();
        object Get(Type type);
    }

}
