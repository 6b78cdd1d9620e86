using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization
{
    /// <summary>
    /// Maps a business object (TEntity) to its web model (TModel) and back. The host finds every concrete
    /// serializer of the plug-ins and hands it out by TEntity (ISerializerHandler).
    /// </summary>
    public abstract class EntitySerializer<TModel, TEntity> : IExtendedEntitySerializer
    {
        public abstract TModel ToModel(TEntity entity);

        public abstract TEntity FillNew(TEntity entity, TModel model);

        public abstract TEntity Update(TEntity entity, TModel model);

        /// <summary>Fills a new object; by default as FillNew.</summary>
        protected virtual TEntity FillNewExtended(TEntity entity, TModel model) => FillNew(entity, model);

        protected virtual TModel ToModelExtended(TEntity entity) => ToModel(entity);

        object IExtendedEntitySerializer.ToModelExtended(object entity) => ToModelExtended((TEntity)entity);

        object IExtendedEntitySerializer.FillNewExtended(object entity, object model) => FillNewExtended((TEntity)entity, (TModel)model);

        /// <summary>Copies the object's user-defined fields into the model's UDFs.</summary>
        protected void UDFsToModel(object udo, AppEngineUdo model)
        {
            var items = GetUDFItems(udo);
            if (items == null || model == null) return;
            if (model.UDFs == null) model.UDFs = new Dictionary<string, object>();
            foreach (var name in items.getUDFNames())
                model.UDFs[name] = items.Item(name).Value;
        }

        /// <summary>
        /// Writes the model's UDFs to the object's user-defined fields of the same name. With updateExisting the
        /// fields the model leaves out keep their values; without it they go back to their defaults.
        /// </summary>
        protected void UDFsToUdo(object udo, AppEngineUdo model, bool updateExisting = true)
        {
            var items = GetUDFItems(udo);
            if (items == null || model == null) return;
            var values = model.UDFs ?? new Dictionary<string, object>();
            foreach (var name in items.getUDFNames())
            {
                if (values.TryGetValue(name, out var value))
                    items.Item(name).Value = value;
                else if (!updateExisting)
                    items.Item(name).Value = items.Item(name).DefaultValue;
            }
        }

        private static IUDFItems GetUDFItems(object udo)
        {
            switch (udo)
            {
                case IUDOBean bean: return bean.UDFItems;
                case IUDOChildBean child: return child.UDFItems;
                default: return null;
            }
        }
    }

    public abstract class UdoBeanSerializer<TModel, TEntity> : EntitySerializer<TModel, TEntity>
        where TModel : AppEngineUdo where TEntity : IUDOBean
    {
    }

    public abstract class UdoChildBeanSerializer<TModel, TEntity> : EntitySerializer<TModel, TEntity>
        where TModel : AppEngineUdo
    {
    }
}
