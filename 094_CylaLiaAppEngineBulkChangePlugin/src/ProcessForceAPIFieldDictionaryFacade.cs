/*
 * Static helpers that cast ProcessForce bean interfaces to their concrete ChildBeans or UDOBean
 * classes to check for a field key, read its change flag, or ask whether a child row is filled.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.AppEngine.BulkChangePlugin.Helper
{
   public class ProcessForceAPIFieldDictionaryFacade
    {
        public static bool ContainsKey(IUDOChildBean UDOChildBean, string Key)
        {
            // The explicit cast throws InvalidCastException if the bean is not a ChildBeans
            // instance.
            return ((ChildBeans)UDOChildBean).FieldDictionary.ContainsKey(Key);
        }

        /// <summary>
        /// ContainsKey with the same bean and key can be called first to confirm the key exists
        /// before this indexer lookup.
        /// </summary>
        public static bool IsValueChanged(IUDOChildBean UDOChildBean, string Key)
        {            
            return ((ChildBeans)UDOChildBean).FieldDictionary[Key].IsValueChanged;
        }

        public static bool IsValueChanged(IUDOBean UDOBean, string Key)
        {
            return ((CylaLia.ProcessForce.API.Core.UDOBean)UDOBean).FieldDictionary[Key].IsValueChanged;
        }

        public static bool IsRowFilled(IUDOChildBean UDOChildBean)
        {
            return ((ChildBeans)UDOChildBean).IsRowFilled();
        }
    }


}
