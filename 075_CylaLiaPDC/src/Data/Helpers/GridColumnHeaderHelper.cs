/*
 * Indexer that turns a resource key into its translated text using Translations.Culture.
 */
using CylaLia.PDC.UI.Resources.Translations;

namespace CylaLia.PDC.Data.Helpers
{
    public class GridColumnHeaderHelper
    {
        public object this[string index] => Translations.ResourceManager.GetString(index, Translations.Culture);
    }
}
