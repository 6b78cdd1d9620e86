namespace CylaLia.AppEngine.Base.Infrastructure.Exceptions
{
    /// <summary>
    /// The entity with the given key does not exist; the host answers it with 404.
    /// </summary>
    public class NotFoundException : AppEngineException
    {
        public NotFoundException(string entity, string key) : base(nameof(NotFoundException), entity, key)
        {
            Entity = entity;
            Key = key;
        }

        public string Entity { get; }

        public string Key { get; }
    }
}
