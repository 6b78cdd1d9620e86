/*
 * Translates item titles in place: for every form, or every step of a workflow, each item's
 * Specyfic.Title is replaced by its translation. Items without a Specyfic part or with an empty
 * title are skipped. Translate(key, language) builds a new translator on each call but uses the
 * shared per-language cache.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;

namespace CylaLia.Tools.Translations
{
    public class WorkflowTranslator
    {   
        public static void TranslateForms(FormDescription[] forms, Translator t) {
            foreach (var f in forms)
            {
                foreach (var item in f.Items)
                    TranslateItem(t, item);
            }            
        }

        private static void TranslateItem(Translator t, Item item) {
            if (item.Specyfic != null && !string.IsNullOrEmpty(item.Specyfic.Title))
                item.Specyfic.Title = t.Translate(item.Specyfic.Title);
        }

        public static void TranslateWorkflow(Workflow w, Translator t)
        {
            foreach (var st in w.Steps)
            {
                foreach (var item in st.Items)
                    TranslateItem(t, item);
            }
        }

        public static string Translate(string key, string language)
        {
            var t = TranslatorFactory.GetTranslator(language);
            return t.Translate(key);
        }

    }
}
