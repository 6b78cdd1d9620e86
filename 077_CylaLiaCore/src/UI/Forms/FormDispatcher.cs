/*
 * Keeps a static registry of form initializers and the item ids each handles. Dispatch checks the
 * licence for an id, then returns the first initializer listing it, set to view mode when the
 * logged user has only UI view rights.
 */
using CylaLia.Core.Licencing;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.Core.UI.Forms
{
    public static class FormDispatcher
    {
        /// <summary>
        /// An initializer is a key here, so it can be registered only once, but one item id may
        /// appear in several lists.
        /// </summary>
        static Dictionary<IFormInitializer, List<string>> formInitializers = new Dictionary<IFormInitializer, List<string>>();
        public static List<IFormInitializer> GetFormInitializers(string ObjectType)
        {
            // ObjectType must not be null; matching ignores case.
            var formInits = formInitializers.Where(p => ObjectType.Equals(p.Key.GetFormObjectType(), StringComparison.InvariantCultureIgnoreCase)).Select(p => p.Key).ToList();
            return formInits;
        }
        public static IFormInitializer Dispatch(string itemId)
        {
            ValidateLicence(itemId);
            var list = formInitializers.Where(x => x.Value.Contains(itemId));
            // Only the first match is returned; an unregistered id gives null.
            foreach (var formInit in list)
            {
                if (IsViewModeFromLicenseType(itemId))
                    formInit.Key.SetViewMode();
                return formInit.Key;
            }
            return null;
        }

        public static void ValidateLicence(string itemId)
        {
            PermissionsManager.ValidateLicence(itemId);
        }

        public static bool IsViewModeFromLicenseType(string itemId)
        {
            return PermissionsManager.IsCurrentlyLoggedUserUIOnlyView(itemId);
        }

        public static void Register(IFormInitializer formInitializer, List<string> itemIds)
        {

            // Dictionary.Add throws if this initializer is already registered.
            formInitializers.Add(formInitializer, itemIds);
        }

        public static List<string> GetAllUIDS()
        {
            var result = new List<string>();
            foreach (var formInit in formInitializers)
            {
                // Ids listed under several initializers appear more than once.
                result.AddRange(formInit.Value);
            }
            return result;
        }

    }
}
