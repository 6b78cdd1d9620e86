/*
 * Fills the display-only DS_ fields of a test protocol and its line collections from database
 * lookups so a form can show names, units and dates that are not stored on the protocol itself.
 * The header comes from one recordset keyed on U_TestPrclCode, followed by the used count. Then
 * Properties, ItemProperties, Items, Resources, FrequencyRules and QualityPlans are walked in
 * turn. For each line, SetCurrentLine selects the line, its U_LineNum or code is read, and the
 * matching lookup values are copied in. Each lookup is fetched once per group, and lines with no
 * match keep whatever DS_ values they already had.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using System;
using System.Collections.Generic;
using SAPbobsCOM;
using CylaLia.Core;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    internal partial class TestProtocol : UDOBean, ITestProtocol
    {
        /// <summary>
        /// Runs entirely against the protocol's own state and Token; each section below is
        /// independent and only touches the DS_ fields of its own collection.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            // The recordset is disposed when the using block ends, so every header field must be
            // read inside it.
            using (CTRecordset rs = new QualityControlBaseQueries().GetTestProtocolHeaderUserDataSources(Token, U_TestPrclCode))
            {
                // With no header row, every header DS_ field is set to an empty string rather than
                // keeping values from a previously loaded protocol.
                if (rs.RecordCount == 0)
                {
                    {
                        DS_GroupTableCode = "";
                        DS_GroupName = "";
                        DS_TransactionOperationTableCode = "";
                        DS_ItemName = "";
                        DS_ItemUnitOfMeasure = "";
                        DS_RevisionName = "";
                        DS_WarehouseName = "";
                        DS_TestProtocolTemplateTableCode = "";
                        DS_TestProtocolTemplateName ="";
                    }
                }
                else
                {
                    // The names passed to Fields.Item must match the column aliases returned by
                    // the header query, and each value is turned into text with ToString.
                    DS_GroupTableCode = (rs.Fields.Item("GroupTableCode").Value).ToString();
                    DS_GroupName = (rs.Fields.Item("GroupName").Value).ToString();
                    DS_TransactionOperationTableCode = (rs.Fields.Item("TransactionOperationTableCode").Value).ToString();
                    DS_ItemName = (rs.Fields.Item("ItemName").Value).ToString();
                    DS_ItemUnitOfMeasure = (rs.Fields.Item("ItemUoM").Value).ToString();
                    DS_RevisionName = (rs.Fields.Item("RevisionName").Value).ToString();
                    DS_WarehouseName = (rs.Fields.Item("WarehouseName").Value).ToString();
                    DS_TestProtocolTemplateTableCode = (rs.Fields.Item("TemplateTableCode").Value).ToString();
                    DS_TestProtocolTemplateName= (rs.Fields.Item("TemplateName").Value).ToString();
                }
            }
            // The count is computed for this protocol's code under the TestProtocol object type
            // and kept as a string in DS_UsedCount.
            int usedCount = QualityControlTools.GetUsedCount(Token, ObjectTypes.TestProtocol,U_TestPrclCode); 
            DS_UsedCount = usedCount.ToString();
            // The outer key picks the collection ("TP" for Properties, "IP" for ItemProperties),
            // the middle key is a line number, and the inner key is a column name.
            Dictionary<string, Dictionary<int, Dictionary<string, string>>> pUserDataSource = GetPropertiesUserDataSources();
            int linesCount = Properties.Count;
            // Skipped when there are no lines or the lookup is empty; once the lookup is
            // non-empty, the "TP" key is indexed directly, so it is expected to be present.
            if (linesCount > 0 && pUserDataSource.Count > 0)
            {
                for (int index = 0; index < linesCount; index++)
                {
                    // The U_LineNum and DS_ accessors below work on the line selected here, so
                    // this call must come first on each pass.
                    Properties.SetCurrentLine(index);
                    var lineNum = Properties.U_LineNum;
                    // Lines are matched by U_LineNum, not by position. For example, the line at
                    // index 0 with U_LineNum 3 takes the entry stored under 3, and a line number
                    // missing from the lookup is left untouched.
                    if (pUserDataSource["TP"].ContainsKey(lineNum))
                    {
                        Properties.DS_PropertyTableCode = pUserDataSource["TP"][lineNum]["PropertyTableCode"];
                        Properties.DS_PropertyName = pUserDataSource["TP"][lineNum]["PropertyName"];
                        Properties.DS_ReferenceTableCode = pUserDataSource["TP"][lineNum]["ReferenceTableCode"];
                        Properties.DS_ReferenceName = pUserDataSource["TP"][lineNum]["ReferenceName"];
                        Properties.DS_CreateDate = pUserDataSource["TP"][lineNum]["PropertyCreateDate"];
                        Properties.DS_UpdateDate = pUserDataSource["TP"][lineNum]["PropertyUpdateDate"];
                    }
                }
            }
            // Same matching for item properties under the "IP" key, which also supplies a unit of
            // measure.
            linesCount = ItemProperties.Count;
            if (linesCount > 0 && pUserDataSource.Count > 0)
            {
                for (int index = 0; index < linesCount; index++)
                {
                    ItemProperties.SetCurrentLine(index);
                    var lineNum = ItemProperties.U_LineNum;
                    if (pUserDataSource["IP"].ContainsKey(lineNum))
                    {
                        ItemProperties.DS_PropertyTableCode = pUserDataSource["IP"][lineNum]["PropertyTableCode"];
                        ItemProperties.DS_PropertyName = pUserDataSource["IP"][lineNum]["PropertyName"];
                        ItemProperties.DS_ReferenceTableCode = pUserDataSource["IP"][lineNum]["ReferenceTableCode"];
                        ItemProperties.DS_ReferenceName = pUserDataSource["IP"][lineNum]["ReferenceName"];
                        ItemProperties.DS_CreateDate = pUserDataSource["IP"][lineNum]["PropertyCreateDate"];
                        ItemProperties.DS_UpdateDate = pUserDataSource["IP"][lineNum]["PropertyUpdateDate"];
                        ItemProperties.DS_UnitOfMeasure = pUserDataSource["IP"][lineNum]["UnitOfMeasure"];
                    }
                }
            }
            // A second lookup holds items under "ITM" and resources under "RSC", with the same
            // line-number and column-name nesting.
            Dictionary<string, Dictionary<int, Dictionary<string, string>>> rUserDataSource = GetItemsAndResourcesUserDataSources();
            linesCount = Items.Count;
            if (linesCount > 0 && rUserDataSource.Count > 0)
            {
                for (int index = 0; index < linesCount; index++)
                {
                    Items.SetCurrentLine(index);
                    var lineNum = Items.U_LineNum;
                    if (rUserDataSource["ITM"].ContainsKey(lineNum))
                    {
                        Items.DS_ItemName = rUserDataSource["ITM"][lineNum]["Name"];
                        Items.DS_ItemUnitOfMeasure = rUserDataSource["ITM"][lineNum]["UnitOfMeasure"];
                        Items.DS_CreateDate = rUserDataSource["ITM"][lineNum]["CreateDate"];
                        Items.DS_UpdateDate = rUserDataSource["ITM"][lineNum]["UpdateDate"];
                    }
                }
            }
            // Resources reuse the lookup fetched for items, so both depend on the single call
            // above.
            linesCount = Resources.Count;
            if (linesCount > 0 && rUserDataSource.Count > 0)
            {
                for (int index = 0; index < linesCount; index++)
                {
                    Resources.SetCurrentLine(index);
                    var lineNum = Resources.U_LineNum;
                    if (rUserDataSource["RSC"].ContainsKey(lineNum))
                    {
                        Resources.DS_ResourceName = rUserDataSource["RSC"][lineNum]["Name"];
                        Resources.DS_ResourceUnitOfMeasure = rUserDataSource["RSC"][lineNum]["UnitOfMeasure"];
                        Resources.DS_CreateDate = rUserDataSource["RSC"][lineNum]["CreateDate"];
                        Resources.DS_UpdateDate = rUserDataSource["RSC"][lineNum]["UpdateDate"];
                    }
                }
            }
            // The counter-scheme lookup is only fetched when there is at least one frequency rule.
            if (FrequencyRules.Count > 0)
            {
                // Keyed by counter scheme code; each entry carries the name, counter type,
                // transaction type and UoM type.
                Dictionary<string, CounterSchemeData> csUDS = GetCounterScheme();
                if (csUDS.Count > 0)
                {
                    int linesCount1 = FrequencyRules.Count;
                    for (int index = 0; index < linesCount1; index++)
                    {
                        FrequencyRules.SetCurrentLine(index);
                        string csCode = FrequencyRules.U_CounterSchemeCode;
                        // Rules with an empty code or a code absent from the lookup keep their
                        // current DS_ values.
                        if (!string.IsNullOrEmpty(csCode) && csUDS.ContainsKey(csCode))
                        {
                            FrequencyRules.DS_CounterSchemeName = csUDS[csCode].Name;
                            FrequencyRules.DS_CounterType = csUDS[csCode].Type;
                            FrequencyRules.DS_TransactionType = csUDS[csCode].TransactionType;
                            FrequencyRules.DS_UoMType = csUDS[csCode].UoMType;
                        }
                    }
                }
            }
            if (QualityPlans.Count > 0)
            {
                // Maps each quality plan code to its name; fetched only when plan lines exist.
                Dictionary<string, string> qpUDS = GetQualityPlans();
                if (qpUDS.Count > 0)
                {
                    int linesCount1 = QualityPlans.Count;
                    for (int index = 0; index < linesCount1; index++)
                    {
                        QualityPlans.SetCurrentLine(index);
                        string qpCode = QualityPlans.U_QualityPlanCode;
                        if (!string.IsNullOrEmpty(qpCode) && qpUDS.ContainsKey(qpCode))
                        {
                            // Only the name is filled for plan lines, and unmatched or empty codes
                            // are skipped.
                            QualityPlans.DS_QualityPlanName = qpUDS[qpCode];
                        }
                    }
                }
            }
        }
    }
}
