/*
 * Builds the list of serialization template attributes for an item and revision. A rule-based
 * lookup picks the template code, the template is loaded as a bulk object, and each of its
 * attributes is copied into a plugin model. Two fields per attribute are not taken from the
 * template; they are read by attribute code from the @CT_SR_OSAT table. Small helpers also resolve
 * a template code from item group, item and revision, and a bin code from its absolute entry.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationTemplate;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.Tools
{
    public class SerializationTools
    {
        /// <summary>
        /// The result keeps the order of the loaded templates, then each template's own attribute
        /// order, so a template with no attributes gives an empty list.
        /// </summary>
        public List<SerializationTemplateAttribute> GetSerializationTemplateAttributes(string token, string itemCode, string revisionCode)
        {
            var result = new List<SerializationTemplateAttribute>();
            var templateCode = GetTemplateCodeForItemCodeAndRevistion(token, itemCode, revisionCode);

            // A missing template code is treated as an error, not as an empty result, so callers
            // never get a list for an item and revision that have no template.
            if (templateCode == null)
                throw new Exception("Template not exist for Item " + itemCode + " and Revision " + revisionCode + " ");

            // Only one template code is requested, and every template the converter returns is
            // flattened into the same result list.
            var templates = CylaLia.Core2.Beans.Tools.BulkUdoConverter.GetBulkObjects<string, ISerializationTemplate>(token, "CT_SR_Template", new[] { templateCode }, true);
            templates.ForEach(udo =>
            {
                foreach (var attribute in udo.Attributes)
                {

                    SerializationTemplateAttribute templateAttribute = new SerializationTemplateAttribute();
                    templateAttribute.Code = attribute.Code;
                    templateAttribute.U_SNField = attribute.U_SNField;
                    templateAttribute.U_DbField = attribute.U_DbField;
                    templateAttribute.U_AttributeCode = attribute.U_AttributeCode;
                    templateAttribute.U_DataType = attribute.U_DataType;
                    templateAttribute.U_Length = attribute.U_Length;
                    templateAttribute.U_GS1Dsc = attribute.U_GS1Dsc;
                    templateAttribute.U_DataSource = attribute.U_DataSource;
                    templateAttribute.U_SourceField = attribute.U_SourceField;
                    templateAttribute.U_TrimFrom = attribute.U_TrimFrom;
                    templateAttribute.U_TrimTo = attribute.U_TrimTo;
                    templateAttribute.U_ClusteringID = attribute.U_ClusteringID;
                    templateAttribute.U_MGRPO = attribute.U_MGRPO;
                    templateAttribute.U_MGRMOR = attribute.U_MGRMOR;
                    templateAttribute.U_DisplayInWMS = attribute.U_DisplayInWMS;
                    templateAttribute.U_CommonWMS = attribute.U_CommonWMS;
                    templateAttribute.U_LineNum = attribute.U_LineNum;
                    templateAttribute.U_DescriptionWMS = attribute.U_DescriptionWMS;
                    templateAttribute.U_DefaultValue = attribute.U_DefaultValue;
                    // These two values are read from @CT_SR_OSAT by the attribute code, so each
                    // attribute costs two extra queries. For example, a template with 3 attributes
                    // issues 6 queries.
                    templateAttribute.U_UseSQLQuery = UseSQLQuery(token, attribute.U_AttributeCode);
                    templateAttribute.U_SQLQuery = GetSQLQuery(token, attribute.U_AttributeCode);
                    templateAttribute.U_UNPSequence = attribute.U_UNPSequence;
                    result.Add(templateAttribute);
                }
            });
            return result;
        }

        /// <summary>
        /// Passes the call to the shared rule-based resolver, so its result decides whether the
        /// public method above throws.
        /// </summary>
        private string GetTemplateCodeForItemCodeAndRevistion(string token, string itemCode, string revisionCode)
        {
            return CylaLia.Serialization.Tools.Tools.SerializationTools.GetTemplateCodeBaseOnRule(token, itemCode, revisionCode);
        }

        /// <summary>
        /// Uses the same rule-based resolver as the private lookup, but also passes the item group.
        /// </summary>
        public string GetTemplateCodeForItemGroupAndItemCodeAndRevision(string token, int itemGroup, string itemCode, string revisionCode)
        {
            return CylaLia.Serialization.Tools.Tools.SerializationTools.GetTemplateCodeBaseOnRule(token, itemGroup, itemCode, revisionCode);
        }

        public string GetBinCode(string token, int binAbs)
        {
            // Reads BinCode from the OBIN row whose AbsEntry equals binAbs.
            return QueryManager.ExecuteSimpleQuery<string>(token, "OBIN", "BinCode", "AbsEntry", binAbs);

        }

        private string UseSQLQuery(string token, string attributeCode)
        {
            // The flag comes back as a string and is copied unchanged into U_UseSQLQuery; it is
            // not interpreted here.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSAT", "U_UseSQLQuery", "Code", attributeCode);
        }

        private string GetSQLQuery(string token, string attributeCode)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSAT", "U_SQLQuery", "Code", attributeCode);
        }

    }
}
