using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers
{
    /// <summary>
    /// A model of a UDO: besides its own fields it carries the object's user-defined fields by name.
    /// </summary>
    public abstract class AppEngineUdo : AppEngineEntity
    {
        public Dictionary<string, object> UDFs { get; set; } = new Dictionary<string, object>();

        /// <summary>When set, a new object takes the defaults of the fields the model leaves empty.</summary>
        public bool? WithDefauls { get; set; }
    }
}
