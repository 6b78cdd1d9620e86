/*
 * Fills form-only display fields for a resource and checks the resource before it is saved.
 * FillAllUserDataSource turns bin entries into bin codes and enables each bin field only when its
 * warehouse uses bins. It also looks up the vendor, item and linked maintenance names, and names
 * each property row through maps built by GetresourcePropertiesNames and GetResourceWordNames.
 * BeforeUpdate runs a fixed chain of checks that throw on the first failure, then sets SQL
 * variables, runs the costing check and hands over to the base update.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System.Collections.Generic;
using System.Linq;
using Form = SAPbouiCOM.Form;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    partial class Resource : UDOBean, IResource
    {
        public override void FillAllUserDataSource(Form frm)
        {
            // A bin entry of 0 means no bin, so the code is cleared rather than looked up.
            if (U_BinAbs != 0)
                BinCode = ItemUtils.GetBinCode(Token, U_BinAbs);
            else
                BinCode = string.Empty;
            if (U_RBinAbs != 0)
                RBinCode = ItemUtils.GetBinCode(Token, U_RBinAbs);
            else
                RBinCode = string.Empty;
            // With no warehouse set the bin field stays disabled, so the bin lookup is only tried
            // on a real warehouse code.
            if (!string.IsNullOrEmpty(U_RWhsCode) && ItemUtils.CkeckBinEbabledWarehouse(Token, U_RWhsCode))
                frm.Items.Item("RBwhsCod").Enabled = true;
            else
                frm.Items.Item("RBwhsCod").Enabled = false;
            if (!string.IsNullOrEmpty(U_WhsCode) && ItemUtils.CkeckBinEbabledWarehouse(Token, U_WhsCode))
                frm.Items.Item("wBhsCod").Enabled = true;
            else
                frm.Items.Item("wBhsCod").Enabled = false;

            DS_RscCode = U_RscCode;
            // Names are read from the business partner and item tables by the current codes, so
            // they follow the codes rather than any stored text.
            DS_VendorName = SqlQueryManager.GetValue(Token, "OCRD", "CardName", "CardCode", U_VendorCode);
            DS_ItemName = SqlQueryManager.GetValue(Token, "OITM", "ItemName", "ItemCode", U_ItemCode);
            SetLinkedMI();

            var PropertiesNames = GetresourcePropertiesNames();

            // Each lookup indexes the dictionary directly, so a code absent from the query result
            // throws KeyNotFoundException.
            foreach (var item in Properties.Where(p => !string.IsNullOrEmpty(p.U_RscCode)))
            {
                if (string.IsNullOrEmpty(item.U_PrpCode))
                    item.PropertyName = "";
                else
                    item.PropertyName = PropertiesNames[item.U_PrpCode];
            }

            var WordsNames = GetResourceWordNames();
            foreach (var item in Properties.Where(p => !string.IsNullOrEmpty(p.U_WordCode)))
            {
                if (string.IsNullOrEmpty(item.U_WordCode))
                    item.WordName = "";
                else
                    item.WordName = WordsNames[item.U_WordCode];
            }

            ResourceGroupName = DS_RscGrpName;
        }

        private void SetLinkedMI()
        {
            // Both fields are cleared first, so a resource with no code or no linked maintenance
            // item shows blanks instead of values left from an earlier record.
            DS_MICode = "";
            DS_MIName = "";
            if (!string.IsNullOrWhiteSpace(U_RscCode))
            {
                using var rs = new PlantMaintenanceBaseQueries().GetMIForResource(Token, U_RscCode);
                // Only the first returned row is read; any further rows are ignored.
                if (rs.RecordCount > 0)
                {
                    DS_MICode = rs.Fields.Item("Code").Value;
                    DS_MIName = rs.Fields.Item("U_Description").Value;
                }
            }
        }

        private Dictionary<string, string> GetresourcePropertiesNames()
        {
            var PropertiesCodes = Properties.Where(p => !string.IsNullOrEmpty(p.U_PrpCode)).Select(k => k.U_PrpCode);
            // With no property codes the query is skipped and an empty map is returned.
            if (!PropertiesCodes.Any())
                return new Dictionary<string, string>();

            var PropertiesNames = new Dictionary<string, string>();
            using var rs = TechnologyQueries.GetResourcePropertyNames(Token, PropertiesCodes);
            var fields = rs.Fields;
            var keyColumn = fields.Item(0);
            var valueColumn = fields.Item(1);
            for (int i = 0; i < rs.RecordCount; i++)
            {
                // The map is keyed by the second column and maps to the first; a repeated value in
                // the second column makes Add throw ArgumentException.
                PropertiesNames.Add(valueColumn.Value, keyColumn.Value);
                // The cursor moves once after each row, so the loop reads each of the RecordCount
                // rows in turn.
                rs.MoveNext();
            }

            return PropertiesNames;
        }

        private Dictionary<string, string> GetResourceWordNames()
        {
            var WordCodes = Properties.Where(p => !string.IsNullOrEmpty(p.U_WordCode)).Select(k => k.U_WordCode);
            if (!WordCodes.Any())
                return new Dictionary<string, string>();

            var WordNames = new Dictionary<string, string>();
            using var rs = TechnologyQueries.GetResourceWordNames(Token, WordCodes);
            var fields = rs.Fields;
            var keyColumn = fields.Item(0);
            var valueColumn = fields.Item(1);
            for (int i = 0; i < rs.RecordCount; i++)
            {
                // Same shape as the property map: keyed by the second column, with the value taken
                // from the first.
                WordNames.Add(valueColumn.Value, keyColumn.Value);
                rs.MoveNext();
            }

            return WordNames;
        }

        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_RscCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCodeMissing"), "Resource");

            if (CheckRscCodesAgainstSpecificCharacters(U_RscCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCodeContainsForbiddenChars"), "Resource");

            if (U_ResourceCount <= 0)
                throw new NumberOfResourceslessZeroException(Translation.GetTranslatedMessage("CT_PF_ORSC_ResourceCountLessZero"));

            // The stored code is read from the @CT_PF_ORSC table by Code and kept in
            // _originalResourceCode before the comparison.
            _originalResourceCode = ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_ORSC", "U_RscCode");
            // A rename is allowed only when CanDelete accepts the old code. For example, stored
            // RSC1 edited to RSC2 is rejected when CanDelete("RSC1") is false, while an unchanged
            // code never reaches CanDelete.
            if (!U_RscCode.Equals(_originalResourceCode) && !CanDelete(_originalResourceCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ORSC_CodeChanged"), UDOCode);

            // A subcontractor resource needs both a vendor and an item; other types skip this
            // check.
            if (U_RscType == ResourceType.Subcontractor)
            {
                if (string.IsNullOrEmpty(U_VendorCode) || string.IsNullOrEmpty(U_ItemCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_SubcontractResourceVendorItemAreRequired"), "Resource");
            }

            CheckIfLinkedToolIsDifferentThanTool();
            // CheckIfToolsAreNotDuplicate returns true when a code repeats, which is the failing
            // case here.
            if (CheckIfToolsAreNotDuplicate())
                throw new UDOException("Linked tool codes must not be repeated.", "Resource");
            ValidateCyclesHasPositiveNumber();
            ValidateTimesHavePositiveValue();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            ValidateWarehouses();
            ValidateTimeRates();

            // The two inactivity checks run only when U_Activity is "U".
            if (!string.IsNullOrEmpty(U_Activity) && U_Activity == "U")
            {
                ValidateInactivityInDefaultItems();
                ValidateInactivityInAlternativeItems();
            }

            if (U_Infinite == YesNoType.Yes && U_RscType == ResourceType.Labour)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCannotBeInfiniteForLabour"), "Resource");

            // SQL variables are set only after every check above has passed, and before the
            // costing check and the base update.
            SetSqlVariables();

            ValidateNewCosting();
            return base.BeforeUpdate();
        }

        private bool CheckRscCodesAgainstSpecificCharacters(string rscCode)
        {
            // A code is rejected if it contains any one of these eleven characters; for example,
            // "RSC*1" fails on '*'.
            var SpecialCharacters = new char[] { '*', '{', '}', '!', '^', '=', '<', '>', '?', '|', '%' };
            foreach (var c in SpecialCharacters)
                if (rscCode.Contains(c)) return true;

            return false;
        }

        private bool CheckIfToolsAreNotDuplicate()
        {
            // Rows without a code are not filled rows, so they are left out and never count as a
            // repeat.
            if (LinkedTools.Select(a => a.U_LinkToolCode).Where(n => !string.IsNullOrEmpty(n)).GroupBy(n => n).Any(c => c.Count() > 1))
                return true;

            return false;
        }

        private void CheckIfLinkedToolIsDifferentThanTool()
        {
            // With no filled linked-tool rows the query is skipped entirely.
            if (LinkedTools.Where(a => !string.IsNullOrEmpty(a.U_LinkToolCode)).ToList().Count > 0)
            {
                var toolCodes = LinkedTools.Where(b => !string.IsNullOrEmpty(b.U_LinkToolCode)).Select(a => a.U_LinkToolCode).ToList();
                using var rs = TechnologyQueries.CheckIfLinkedToolsAreToolsTypes(Token, toolCodes);
                // Any returned row fails the whole save, whichever tool it names.
                if (rs.RecordCount > 0)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_LinkedToolMustBeToolType"), "Resource");
            }
        }

        private void ValidateInactivityInAlternativeItems()
        {
            using var rs = TechnologyQueries.CheckIfThereIsResourceInNotClosedMor(Token, U_RscCode);
            // This only shows a warning in the status bar, using the first column of the current
            // row in the message; it does not stop the update.
            if (rs.RecordCount > 0)
                CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_ResourceActivityShouldNotBeChanged", rs.Fields.Item(0).Value), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
        }
    }
}
