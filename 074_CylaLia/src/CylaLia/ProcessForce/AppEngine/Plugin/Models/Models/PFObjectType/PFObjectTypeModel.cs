/*
 * Plain holder pairing an object name with its translation key and translated text.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PFObjectType
{
    public class PFObjectTypeModel
    {
        public string ObjectName { get; set; }
        public string TranslationKey { get; set; }
        public string TranslatedObjectName { get; set; }
    }
}
