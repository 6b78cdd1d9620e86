/*
 * Declares an abstract serializer base limited to child-row UDO beans; the row helpers in
 * ProcessForceUdoSerializerBase take serializers of this type to write collection rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers
{
    public abstract class ProcessForceUdoChildBeanSerializer<TM, TUDOBean> : ProcessForceUdoSerializerBase<TM, TUDOBean> where TM : AppEngineUdo
        where TUDOBean : IUDOChildBean
    {
    }
}
