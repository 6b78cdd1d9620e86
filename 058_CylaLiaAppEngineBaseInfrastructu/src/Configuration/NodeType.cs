/*
 * Lists the kinds of node in a settings tree: section, collection, collection item and value.
 * SettingNode.Type holds one of these.
 */
using CylaLia.AppEngine.Base.Infrastructure.Utils.Json;
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using System.Configuration;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public enum NodeType
    {
        Section,
        Collection,
        Value,
        CollectionItem
    }
}
