/*
 * Declares an empty public class with no members or behavior.
 */
namespace CylaLia.WMS.AppEngine.Plugin.Serializers
{
    public class PluginSerializers
    {
    }
}
