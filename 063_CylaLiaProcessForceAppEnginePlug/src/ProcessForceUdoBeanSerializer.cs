/*
 * Declares an abstract serializer base limited to top-level ProcessForce UDO beans. It adds
 * nothing to ProcessForceUdoSerializerBase's UDF copying and row helpers.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers
{
    public abstract class ProcessForceUdoBeanSerializer<TM, TUDOBean> : ProcessForceUdoSerializerBase<TM, TUDOBean> where TM : AppEngineUdo
        where TUDOBean : IUDOBean
    {
    }
}
