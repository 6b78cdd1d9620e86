namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Translations;

    /// <summary>
    /// Helper methods for maintenance order templates and class/category validation.
    /// </summary>
    internal partial class MaintenanceOrderTools {
        /// <summary>
        /// Finds if given template is in path of selected template
        /// </summary>
        /// <param name="templateInfo">Given template</param>
        /// <param name="moTemplates">All templates</param>
        /// <returns>Return true if template is in path, otherwise false</returns>
        internal static bool ExistsTemplateInPath(TemplateInfo templateInfo, List<TemplateInfo> moTemplates) {
            var parents = new List<TemplateInfo>();
            var findedTemplateName = templateInfo.TemplateName;
            while (templateInfo != null) {
                // The walk ends when no template with that Id exists or when the match is a
                // self-parented root, since GetParentTemplate skips Id == ParentId; a loop between
                // distinct templates would never end.
                templateInfo = GetParentTemplate(templateInfo.ParentId, moTemplates);
                if (templateInfo != null) {
                    parents.Add(templateInfo);
                }
            }

            // The starting template itself is not in the list, so true means an ancestor shares
            // its name, e.g. A -> B -> A.
            return parents.Any(x => x.TemplateName == findedTemplateName);
        }

        /// <summary>
        /// Returns template path for a selected template.
        /// It is defined as first level template with Parent as himself, ex.: Root => Child1 => Child2 => ...
        /// </summary>
        /// <param name="templateInfo">selected template</param>
        /// <param name="moTemplates">All templates</param>
        /// <returns>list containing the template name, its level and the templates
        /// ordered by level and joined in format Root->Child1->Child2..
        /// </returns>
        internal static List<string> GetTemplatePath(TemplateInfo templateInfo, List<TemplateInfo> moTemplates) {
            var returnList = new List<string>();
            // Unlike ExistsTemplateInPath, the selected template is included so the joined path
            // ends with it.
            var parents = new List<TemplateInfo> {
                templateInfo
            };
            while (templateInfo != null) {
                templateInfo = GetParentTemplate(templateInfo.ParentId, moTemplates);
                if (templateInfo != null) {
                    parents.Add(templateInfo);
                }
            }

            // Always true because the selected template was added first, so the list always holds
            // three entries.
            if (parents.Count > 0) {
                returnList.Add(parents.First().TemplateName);
                returnList.Add(parents.First().Level.ToString());
                // Blank names are dropped and ordering is by Level, not walk order, e.g. levels 1,
                // 2, 3 give Root->Child1->Child2.
                returnList.Add(string.Join("->", parents.Where(x => !string.IsNullOrWhiteSpace(x.TemplateName)).OrderBy(x => x.Level).Select(x => x.TemplateName).ToList()));
            }

            return returnList;
        }

        /// <summary>
        /// Returns parent template for given parentId
        /// </summary>
        /// <param name="parentId">Id of searched for template</param>
        /// <param name="moTemplates">All templates</param>
        /// <returns>Return finded template</returns>
        internal static TemplateInfo GetParentTemplate(int parentId, List<TemplateInfo> moTemplates) {
            // Copied into a local before being used in the lambda.
            var parentIdTemp = parentId;
            // Excluding Id == ParentId makes a self-parented root count as having no parent, which
            // stops the upward walks.
            return moTemplates.Where(x => x.Id == parentIdTemp && (x.Id != x.ParentId)).FirstOrDefault();
        }

        /// <summary>
        /// Check if classCode and categoryCode are correctly selected
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="categoryCode">Category Code</param>
        /// <param name="classCode">Class Code</param>
        /// <param name="translatedMessage">Translated message</param>
        internal static void CheckClassAndCategoryCode(string token, string categoryCode, string classCode, string translatedMessage) {
            // Fails only when the setting is on and a category is given without a class; a class
            // alone or neither passes.
            if (ForceClassIfCategoryIsSelected(token) && (!string.IsNullOrWhiteSpace(categoryCode) && string.IsNullOrWhiteSpace(classCode))) {
                throw new Exception(Translation.GetTranslatedMessage(translatedMessage));
            }
        }

        /// <summary>
        /// Gets value of from config to force select class if category is selected
        /// </summary>
        /// <param name="token">Token</param>
        private static bool ForceClassIfCategoryIsSelected(string token) {
            var value = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_ForceClassIfCategoryIsSelected");
            // Any value other than "Y", in any case, leaves the check off.
            return value.Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
