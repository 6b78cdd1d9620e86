/*
 * Declares the pool child-bean contract: a settable U_PoolCode and a read-only DS_PoolName, each
 * marked by AppEngine annotation attributes.
 */
namespace CylaLia.Serialization.Objects.SerializationTemplate
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;
    using System.Collections.Generic;

    [AppEngineUDOChildBeanAttribute]
    public interface ISerializationTemplatePool : IUDOChildBean, IEnumerable<ISerializationTemplatePool>
    {
        string U_PoolCode { get; set; }

        [AppEnginePropertyReadOnly]
        string DS_PoolName { get; }
    }
}
