/*
 * Contract with two object-typed conversions between an entity and a model.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization
{
    public interface IExtendedEntitySerializer
    {
        object ToModelExtended(object entity);
        object FillNewExtended(object entity, object model);
    }
}
